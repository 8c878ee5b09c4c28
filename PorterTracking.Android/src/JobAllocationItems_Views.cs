/*
 * Binds a list of JobAllocationItem records to RecyclerView rows that show a title and a value.
 * Plain rows color the value by the item's TextColor. Popup rows show a blue "View" link instead;
 * its click finds the item by the position kept in the view's Tag and opens either a read-only job
 * instructions dialog or a checklist of locations parsed from XML held in the item's Name. Taps
 * elsewhere on a row are passed to ItemClick subscribers with the adapter position.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using PorterTracking.Core;
using PorterTracking.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

using Java.Lang;
using Exception = System.Exception;
using String = System.String;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace PorterTracking.Android
{
    public class JobAllocationItemsAdapter : RecyclerView.Adapter
    {
        // Event handler for item clicks:
        public event EventHandler<int> ItemClick;

        /// <summary>
        /// Set when a holder is created and used as the context for popups; popups come from row
        /// clicks, so it is set by then.
        /// </summary>
        private ViewGroup ParentViewGroup { get; set; }
        public List<JobAllocationItem> Items;

        public int  ActionsCategory = 0;

        // Provide a suitable constructor (depends on the kind of dataset)
        public JobAllocationItemsAdapter(List<JobAllocationItem> items)
        {
            // Keeps a reference to the caller's list, so later changes to it show after the
            // adapter is notified.
            Items = items;
        }

        // Return the number of items in the datasource because the adapter needs to know
        public override int ItemCount
        {
            get { return Items.Count; }
        }

        // Create a new View and return a view holder. Also include the onClick event inside the onCreateViewHolder method, providing
        // a click event listener for the itemView as well as the Click event.
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView attaches the row itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.jobs_details_items, parent, false);
            ParentViewGroup = parent;
            // OnClick becomes the holder's listener, so row taps reach ItemClick.
            return new JobAllocationItems_ItemHolder(itemView, OnClick);
        }

        // The ViewHolder object describes an item view with metadata about its place within the RecyclerView. Next we implement the
        // OnBindViewHolder method, populating the views with appropriate data from the data source.
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemHolder = holder as JobAllocationItems_ItemHolder;
            JobAllocationItem item = Items[position];

            // Rows are recycled, so the handler is removed first; otherwise a reused popup row
            // would open its popup more than once per click, and a row reused for plain text would
            // still open one.
            itemHolder.NameTextView.Click -= NameTextView_Click;
            // The colon appears only when a name follows: Title "Status" with Name "Ready" shows
            // "Status: " and "Ready", while an empty Name shows just "Status".
            itemHolder.TitleTextView.Text = String.IsNullOrEmpty(item.Name) ? item.Title : item.Title + ": ";
            itemHolder.NameTextView.Text = item.Name;

            if (item.IsPopup)
            {
                itemHolder.NameTextView.Text = "View";
                itemHolder.NameTextView.SetTextColor(new Color(6, 69, 173)); // dark blue
                // The position rides in Tag so the single shared handler can tell which item was
                // tapped.
                itemHolder.NameTextView.Tag = position;
                itemHolder.NameTextView.Click += NameTextView_Click;
            }
            else
            {
                // A TextColor value other than these three sets no color, and the row keeps
                // whatever color it had from its last binding.
                if (item.TextColor == ItemColor.Red)
                    itemHolder.NameTextView.SetTextColor(Color.Red);
                else if (item.TextColor == ItemColor.Amber)
                    itemHolder.NameTextView.SetTextColor(new Color(255, 194, 0));
                else if (item.TextColor == ItemColor.Default)
                    itemHolder.NameTextView.SetTextColor(new Color(129, 129, 129));
            }
        }

        /// <summary>
        /// Event outgoing handler
        /// </summary>
        /// <param name="position"></param>
        public virtual void OnClick(int position)
        {
            // With no subscribers the tap is ignored.
            ItemClick?.Invoke(this, position);
        }

        /// <summary>
        /// Event incoming handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NameTextView_Click(object sender, System.EventArgs e)
        {
            var nameTextView = sender as TextView;

            // Unboxes the position stored in OnBindViewHolder.
            int position = (int)nameTextView.Tag;

            JobAllocationItem item = Items[position];
            // Any other popup type does nothing.
            switch(item.PopupType)
            {
                case PopupType.JobInstructions:
                    this.ShowJobInstructionsPopup(item.Name);
                    break;
                case PopupType.CheckList:
                    this.ShowChecklistPopup(item.Name);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Here the item's Name holds checklist XML. A parse failure is logged and leaves the empty
        /// default object, and a null or empty entry list returns without showing anything.
        /// </summary>
        private void ShowChecklistPopup(string CheckListLocationsXML)
        {
            View view = LayoutInflater.From(ParentViewGroup.Context).Inflate(Resource.Layout.checkbox_list_view, null);
            ItemSelectionView input = view.FindViewById<ItemSelectionView>(Resource.Id.ItemSelectionLayout);

            if (input == null)
            {
                LoggingHelper.Log("ShowChecklistPopup inputView is empty", LoggingHelper.Type.Exception);
                return;
            }

            ChecklistLocations checklistLocations = new ChecklistLocations();

            try
            {
                // A successful parse replaces the empty default; a null result is caught by the
                // check below.
                checklistLocations = SerializationHelper.Instance.DeserializeXML<ChecklistLocations>(CheckListLocationsXML);
            }
            catch (Exception x)
            {
                LoggingHelper.Log(x, LoggingHelper.Type.Exception);
            }

            // An error occurred
            if (checklistLocations == null || checklistLocations.Entries == null ||  !checklistLocations.Entries.Any()) 
            {
                LoggingHelper.Log("ShowChecklistPopup Entries are empty", LoggingHelper.Type.Exception);
                return;
            }

            // Each location becomes a checkbox row with a long id before being handed to the view.
            var itemList = input.GetCheckboxItems<ChecklistLocation, long>(checklistLocations.Entries.ToList());

            input.SetAdapterItems(itemList, true);

            input.SetTitle("Locations");
            input.ButtonCancel.Text = "Back";
            // Only Back is visible, so the list is for viewing; the Choose handler below stays
            // attached but cannot be tapped while hidden.
            input.ButtonChoose.Visibility = ViewStates.Gone;

            var builder = new AlertDialog.Builder(ParentViewGroup.Context);
            // Back and outside taps do not close it; only the Back button does.
            builder.SetCancelable(false);
            builder.SetView(view);
            AlertDialog _dialog = builder.Create();

            input.ButtonCancel.Click += delegate
            {
                _dialog.Dismiss();
            };

            input.ButtonChoose.Click += delegate
            {
                _dialog.Dismiss();
            };

            _dialog.Show();
        }

        private void ShowJobInstructionsPopup(string Instructions)
        {
            // Reuses a comment-entry layout as a read-only viewer: Done is hidden and the text box
            // can neither take focus nor be clicked.
            View view = LayoutInflater.From(ParentViewGroup.Context).Inflate(Resource.Layout.job_instruction_popup, ParentViewGroup, false);

            TextView tvTitle = view.FindViewById<TextView>(Resource.Id.confirm_title_TXT);
            EditText CommentBox = view.FindViewById<EditText>(Resource.Id.confirm_comment_ET);
            Button DoneButton = view.FindViewById<Button>(Resource.Id.btn_done);
            Button CloseButton = view.FindViewById<Button>(Resource.Id.btn_cancel);

            tvTitle.Text = "Job Instructions";
            DoneButton.Visibility = ViewStates.Gone;
            CloseButton.Text = "Close";

            CommentBox.Text = Instructions;
            CommentBox.Clickable = false;
            CommentBox.Focusable = false;
            CommentBox.SetCursorVisible(false);

            // The cast expects the box's parent to be a LinearLayout; wrap-content height with
            // weight 1 lets long instructions fill the free space.
            var CommentBoxLayoutParams = CommentBox.LayoutParameters as LinearLayout.LayoutParams;
            CommentBoxLayoutParams.Height = ViewGroup.LayoutParams.WrapContent;
            CommentBoxLayoutParams.Weight = 1;
            CommentBox.LayoutParameters = CommentBoxLayoutParams;

            var builder = new AlertDialog.Builder(ParentViewGroup.Context);
            builder.SetCancelable(false);
            builder.SetView(view);
            AlertDialog _dialog = builder.Create();

            CloseButton.Click += delegate
            {
                _dialog.Dismiss();
            };

            // Dismisses only when the text is not blank; Done is hidden, so this runs only if the
            // button is shown again.
            DoneButton.Click += delegate
            {
                string comment = CommentBox.Text;
                if (String.IsNullOrEmpty(comment.Trim()))
                {
                    return;
                }
                else
                {
                    _dialog.Dismiss();
                }
            };

            _dialog.Show();
        }
    }

	// Implement the ViewHolder pattern: each ViewHolder holds references to the UI components (ImageView and TextView) within the CardView 
	// that is displayed in a row of the RecyclerView:
	public class JobAllocationItems_ItemHolder : RecyclerView.ViewHolder
    {
        public TextView TitleTextView { get; set; }
        public TextView NameTextView { get; set; }

        public JobAllocationItems_ItemHolder(View itemView, Action<int> listener) : base(itemView)
		{
            // Views are looked up once per holder and reused on every bind.
            TitleTextView = itemView.FindViewById<TextView>(Resource.Id.cell_actions_title);
            NameTextView = itemView.FindViewById<TextView>(Resource.Id.cell_actions_name);

            // Detect user clicks on the item view and report which item was clicked (by layout position)
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
		}
    }
}
