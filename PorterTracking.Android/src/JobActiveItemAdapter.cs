/*
 * Binds a list of JobActiveItem entries to a RecyclerView as one title and value row per item, and
 * raises ItemClick with the row's adapter position when a row is tapped. Items flagged IsPopup
 * show "View" in place of their value, and tapping that text opens a non-cancelable dialog that
 * displays the item's Name as job instructions. The dialog is inflated against the parent
 * ViewGroup remembered in OnCreateViewHolder, so it can only open after at least one holder has
 * been created.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.Support.V7.App;
using Android.Graphics;
using Android.Support.V7.Widget;

using PorterTracking.Core;

namespace PorterTracking.Android
{
    public class JobActiveItemAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Read by ItemCount, by binding and by the popup click handler, so its contents must match
        /// what the RecyclerView was last told about.
        /// </summary>
        public List<JobActiveItem> Items;
        public int ActionsCategory;

        public event EventHandler<int> ItemClick;
        private ViewGroup ParentViewGroup { get; set; }
      
        public JobActiveItemAdapter(List<JobActiveItem> items)
        {
            Items = items;      
        }
        public override int ItemCount => Items.Count;
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.iteminue_single_field, parent, false);
            // Remembered only as the context and parent for the instructions dialog; each new
            // holder overwrites it with its parent.
            ParentViewGroup = parent;    
            return new JobActiveItems_ItemHolder(itemView, OnClick);
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            JobActiveItems_ItemHolder itemHolder = holder as JobActiveItems_ItemHolder;
            JobActiveItem itemData = Items[position];
            // Holders are recycled, so the popup handler from a previous binding is removed first.
            // Without this, a row reused for a plain item would still open a popup, and a row
            // rebound as a popup would open one dialog per stacked subscription.
            itemHolder.NameTextView.Click -= NameTextView_Click;
            // The colon is added only when a value follows: Title "Status" with Name "Done" shows
            // "Status: " then "Done", while an empty Name shows just "Status".
            itemHolder.TitleTextView.Text = (string.IsNullOrEmpty(itemData.Name)) ? itemData.Title : itemData.Title + ": ";
            itemHolder.NameTextView.Text = itemData.Name;
            if (itemData.IsPopup)
            {
                // The real Name is not displayed here; the click handler reads it from Items using
                // the position stored in Tag.
                itemHolder.NameTextView.Text = "View";
                itemHolder.NameTextView.SetTextColor(new Color(6, 69, 173));
                itemHolder.NameTextView.Tag = position;
                itemHolder.NameTextView.Click += NameTextView_Click;
            }
            else
            {
                // Only Red, Amber and Default set a color; any other ItemColor value leaves
                // whatever color the reused view already had.
                if (itemData.TextColor == ItemColor.Red)
                {                 
                    itemHolder.NameTextView.SetTextColor(Color.Red);
                }
                else if (itemData.TextColor == ItemColor.Amber)
                {
                    itemHolder.NameTextView.SetTextColor(new Color(255, 194, 0));
                }
                else if (itemData.TextColor == ItemColor.Default)
                     itemHolder.NameTextView.SetTextColor(new Color(129,129,129));
            }

        }

        private void NameTextView_Click(object sender, EventArgs e)
        {
            TextView SenderView = sender as TextView;
            // Tag holds the position recorded when this row was last bound, which is used as the
            // index into Items.
            int position = (int)SenderView.Tag;
            JobActiveItem viewItem = Items[position];
            ShowJobInstructionsPopup(viewItem.Name);
        }

        private void OnClick(int position)
        {
            // Tapping a row is a no-op when nobody has subscribed to ItemClick.
            if (ItemClick != null)
                ItemClick(this, position);
        }

        private void ShowJobInstructionsPopup(string Instructions)
        {
            // Relies on ParentViewGroup having been set by OnCreateViewHolder; it is still null
            // before any holder exists.
            View dialogView = LayoutInflater.From(ParentViewGroup.Context).Inflate(Resource.Layout.joblog_popup_signature, ParentViewGroup, false);
            TextView Title = dialogView.FindViewById<TextView>(Resource.Id.edialog_signature_tvTitle);
            EditText CommentBox = dialogView.FindViewById<EditText>(Resource.Id.edialog_signature_etComments);
            Button SaveButton = dialogView.FindViewById<Button>(Resource.Id.edialog_signature_bSave);
            Button CancelButton = dialogView.FindViewById<Button>(Resource.Id.edialog_signature_bCancel);
            
            Title.Text = "Job Instructions";
            // The layout is shared with a signature and comment dialog. Hiding Save and
            // relabelling Cancel turns it into a display-only view with one Close button.
            SaveButton.Visibility = ViewStates.Gone;
            CancelButton.Text = "Close";
            CommentBox.Text = Instructions;
            // These three settings make the comment box show the instructions without accepting
            // taps, focus or a cursor.
            CommentBox.Clickable = false;
            CommentBox.Focusable = false;
            CommentBox.SetCursorVisible(false);


            // Make the textbox grow with the comments.
            LinearLayout.LayoutParams EditBoxLayout = CommentBox.LayoutParameters as LinearLayout.LayoutParams;
            // The cast assumes the comment box sits directly inside a LinearLayout; any other
            // parent yields null here. Weight 1 lets the box take the remaining space.
            EditBoxLayout.Height = LinearLayout.LayoutParams.WrapContent;
            EditBoxLayout.Weight = 1;
            CommentBox.LayoutParameters = EditBoxLayout;


            global::Android.Support.V7.App.AlertDialog.Builder builder = new global::Android.Support.V7.App.AlertDialog.Builder(ParentViewGroup.Context);
            // Back presses and outside touches do not close the dialog, so the Close button is the
            // only way out.
            builder.SetCancelable(false);
            builder.SetView(dialogView);
            global::Android.Support.V7.App.AlertDialog _dialog = builder.Create();

            CancelButton.Click += (sender, e) =>
            {
                _dialog.Dismiss();
            };

            SaveButton.Click += (sender, e) =>
            {
                string Comments = CommentBox.Text;

                if (String.IsNullOrEmpty(Comments.Trim()))
                {
                    return;
                }

                _dialog.Dismiss();
            };

            _dialog.Show();
        }
    }
    public class JobActiveItems_ItemHolder : RecyclerView.ViewHolder
    {
        public TextView TitleTextView { get; set; }
        public TextView NameTextView { get; set; }

        public JobActiveItems_ItemHolder(View itemView, Action<int> listener) : base(itemView)
        {
            TitleTextView = itemView.FindViewById<TextView>(Resource.Id.iteminformationuserentry_singlefield_tvTitle);
            NameTextView = itemView.FindViewById<TextView>(Resource.Id.iteminformationuserentry_singlefield_tvDefaultMessage);
            // AdapterPosition is read at tap time rather than captured at creation, so a recycled
            // holder reports its current row.
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }
}
