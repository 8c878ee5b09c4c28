/*
 * Shows porter jobs as cards listing the task number, start and destination, with each label
 * prefix colored black, and optionally a colored status. ShouldShowStatus turns the status text
 * and arrow on or off for every row and is read at each bind. A tap on a row raises ItemClick with
 * its position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Text;
using Android.Text.Style;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using PorterTracking.Android.ItemHolders;
using PorterTracking.Core;
using Android.Graphics;

namespace PorterTracking.Android.Adapters
{
    public class StackedJobAllocationItemsAdapter : RecyclerView.Adapter
    {     
        // Event handler for item clicks:
        public event EventHandler<int> ItemClick;

        public List<PorterJob> Items { get; set;}
		
        
        /// <summary>
        /// Read during each bind, so a change shows only on rows bound after it.
        /// </summary>
        public  bool ShouldShowStatus {get; set;} 
        
        public StackedJobAllocationItemsAdapter(List<PorterJob> Items)
        {
            this.Items = Items;
        }
        
        public override int ItemCount => Items.Count;        

        // Create a new view holder to represent an item
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(
                Resource.Layout.StackedJobsAllocationCell_View, parent, false);
            
            //Create Item Holder
            return new StackedJobsAllocationItem_ItemsHolder(itemView, OnClick);
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            StackedJobsAllocationItem_ItemsHolder vholder = holder as StackedJobsAllocationItem_ItemsHolder;
            var item = Items.ElementAt(position);

            SpannableString coloredText;
            // TaskNumber is used when it has a value, otherwise pkJobTaskId. For example, no task
            // number and id 17 gives "Task#: 17". Only the six characters of "Task#:" are colored,
            // and the value keeps the view's default color.
            string itemString = $"{"Task#:"} {(item.TaskNumber.HasValue ? item.TaskNumber.ToString() : item.pkJobTaskId.ToString())}";
            coloredText = new SpannableString(itemString);
            coloredText.SetSpan(new ForegroundColorSpan(Color.Black), 0, "Task#:".Length, SpanTypes.ExclusiveExclusive);
            vholder.TaskIdTextView.SetText(coloredText, TextView.BufferType.Spannable);

            itemString = $"{"Start:"} {item.PickupFromLocation}";
            coloredText = new SpannableString(itemString);
            coloredText.SetSpan(new ForegroundColorSpan(Color.Black), 0, "Start:".Length, SpanTypes.ExclusiveExclusive);
            vholder.StartTextView.SetText(coloredText, TextView.BufferType.Spannable);

            // The label already ends with a space and the format adds another, so two spaces come
            // before the location. The span covers the 13 characters of the label.
            itemString = $"{"Destination: "} {item.DeliverToLocation}";
            coloredText = new SpannableString(itemString);
            coloredText.SetSpan(new ForegroundColorSpan(Color.Black), 0, "Destination: ".Length, SpanTypes.ExclusiveExclusive);
            vholder.DestinationTextView.SetText(coloredText, TextView.BufferType.Spannable);

            if (ShouldShowStatus)
            {
                // Completed is shown in green, Cancelled in red, In_Progress in blue and every
                // other status in black.
                string itemtext = GetStatusStringFromStatus(item.GetJobStatus());
                coloredText = new SpannableString(itemtext);
                if(item.GetJobStatus() == JobStatus.Completed)
                {
                    coloredText.SetSpan(new ForegroundColorSpan(Color.Green), 0, itemtext.Length, SpanTypes.ExclusiveExclusive);
                }
                else if (item.GetJobStatus() == JobStatus.Cancelled)
                {
                    coloredText.SetSpan(new ForegroundColorSpan(Color.Red), 0, itemtext.Length, SpanTypes.ExclusiveExclusive);
                }
                else if (item.GetJobStatus() == JobStatus.In_Progress)
                {
                    coloredText.SetSpan(new ForegroundColorSpan(Color.Blue), 0, itemtext.Length, SpanTypes.ExclusiveExclusive);
                }
                else
                {
                    coloredText.SetSpan(new ForegroundColorSpan(Color.Black), 0, itemtext.Length, SpanTypes.ExclusiveExclusive);
                }

                vholder.StatusTextView.SetText(coloredText, TextView.BufferType.Spannable);
                vholder.StatusTextView.Visibility = ViewStates.Visible;
                vholder.ArrowIndicatorImageView.Visibility = ViewStates.Visible;
            }
            else
            {
                // Both views are hidden here because a reused row may still show them from an
                // earlier bind.
                vholder.StatusTextView.Visibility = ViewStates.Gone;
                vholder.ArrowIndicatorImageView.Visibility = ViewStates.Gone;
            }

        }

     

        
        /// <summary>
        /// The four statuses with underscores get spaced text. Any other status keeps its enum name
        /// as it is.
        /// </summary>
        public string GetStatusStringFromStatus(JobStatus thestatus)
        {
            string statusString = thestatus.ToString();
            switch(thestatus)
            {
                case JobStatus.Accepted_Not_Started:
                    statusString = "Accepted Not Started";
                    break;
                case JobStatus.In_Progress:
                    statusString = "In Progress";
                    break;
                case JobStatus.On_Hold:
                    statusString = "On Hold";
                    break;
                case JobStatus.Not_Started:
                    statusString = "Not Started";
                    break;
            }
            return statusString;
        }

        // Raise an event when the item-click takes place:
        public virtual void OnClick(int position)
        {
            // Marked virtual so that a derived adapter can change what a tap does.
            ItemClick?.Invoke(this, position);
        }
    }
}
