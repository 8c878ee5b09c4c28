/*
 * RecyclerView adapter that shows checklist locations. Each row has a name and a conform-state
 * icon, and once a conform value is set it also has a notes icon whose image tells whether
 * comments exist. Row taps reach ItemClick through the holder's position callback. Notes-icon taps
 * reach ItemCommentsClick through the row position stored in the icon's Tag.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using PorterTracking.Android.Helpers;
using PorterTracking.Core;
using PorterTracking.Core.Models;

namespace PorterTracking.Android
{
    public class JobActiveCheckListAdapter : RecyclerView.Adapter
    {
		public event EventHandler<int> ItemClick;
		public event EventHandler<int> ItemCommentsClick;

		public List<ChecklistLocation> Items;
		public int ActionsCategory;
		private ViewGroup ParentViewGroup { get; set; }

		private bool IsActive { get; set; }

        public JobActiveCheckListAdapter(List<ChecklistLocation> items, bool IsActive)
        {
			Items = items;
            this.IsActive = IsActive;
        }

        public override int ItemCount
        {
            get
			{
				return Items.Count;
			}
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
			View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_checkpoints_active, parent, false);
			ParentViewGroup = parent;
			return new LocationItemHolder(itemView, (int pos) => OnClick(pos));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
			LocationItemHolder vh = holder as LocationItemHolder;
			var Item = Items[position];
			


			vh.NotesImageView.Visibility = ViewStates.Gone;
			vh.NameTextView.Text = Item.CheckItemName;
			// The conform icon shows only when the adapter was built with IsActive true.
			vh.IconImageView.Visibility = IsActive ? ViewStates.Visible : ViewStates.Gone;
            // Recycled holders keep earlier subscriptions, so the handler is removed before it may
            // be added again. Otherwise one tap could raise ItemCommentsClick several times.
            vh.NotesImageView.Click -= IconImageView_Click;  
            if (!String.IsNullOrEmpty(Item.Conforms))
			{
				vh.NotesImageView.Visibility = ViewStates.Visible;
				bool HasComment = !string.IsNullOrEmpty(Item.Comments);
				if (HasComment)
				{
					vh.NotesImageView.SetBackgroundResource(Resource.Drawable.Cp_ChatBeside_Colored);
				} else
                {
					vh.NotesImageView.SetBackgroundResource(Resource.Drawable.Cp_ChatBeside_Colorless);
				}
				// The shared click handler reads this position back to know which row was tapped.
				vh.NotesImageView.Tag = position;
				vh.NotesImageView.Click += IconImageView_Click;

			}


			// "0" shows the not-OK icon, "1" the OK icon, and any other value, null included, the
			// colorless one.
			switch (Item.Conforms)
			{
				case "0":
					vh.IconImageView.SetBackgroundResource(Resource.Drawable.Cp_NOK);
					break;
				case "1":
					vh.IconImageView.SetBackgroundResource(Resource.Drawable.Cp_Ok);
					break;
				default:
					vh.IconImageView.SetBackgroundResource(Resource.Drawable.Cp_Colorless); 
					break;

			}

		}

		void IconImageView_Click(object sender, EventArgs e)
		{
			ImageView image = sender as ImageView;
			int Position = (int)image.Tag;
			if (ItemCommentsClick != null)
				ItemCommentsClick(this, Position);
		}


		void OnClick(int position)
		{
			if (ItemClick != null)
				ItemClick(this, position);
		}
	}
}
