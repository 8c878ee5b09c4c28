/*
 * Holds the rows for the parts request screens: a recorded part with edit and discard images, an
 * add-new row, and a selectable part row. Each holder finds its views once and forwards whole-row
 * taps with the current AdapterPosition. The edit and discard images get no click handler here, so
 * any action on them must be attached by the adapter that binds the row.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace PorterTracking.Android.ItemHolders
{
    public class RequestPartsRecords_ViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout RootView { get; set; }
        public ImageView EditImage { get; set; }
        public ImageView DiscardImage { get; set; }
        public TextView Title { get; set; }
        public RequestPartsRecords_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // All three holders expect a LinearLayout with id linearlayout_root in their layout;
            // if it is missing, FindViewById returns null and RootView stays null.
            RootView = itemView.FindViewById<LinearLayout>(Resource.Id.linearlayout_root);
            EditImage = itemView.FindViewById<ImageView>(Resource.Id.bttn_editpart);
            DiscardImage = itemView.FindViewById<ImageView>(Resource.Id.bttn_discardpart);
            Title = itemView.FindViewById<TextView>(Resource.Id.text_title);

            // A row tap passes the position read at tap time, which is -1 if the row is
            // mid-layout.
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }

    public class RequestPartsAddNew_ViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout RootView { get; set; }
        public ImageView AddImage { get; set; }
        public TextView AddText { get; set; }

        public RequestPartsAddNew_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            RootView = itemView.FindViewById<LinearLayout>(Resource.Id.linearlayout_root);
            AddImage = itemView.FindViewById<ImageView>(Resource.Id.image_add);
            AddText = itemView.FindViewById<TextView>(Resource.Id.text_add);

            // The add-new row forwards taps the same way as part rows, so the listener must tell
            // them apart by position or item.
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }

    public class RequestPartsSelection_ViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout RootView { get; set; }
        public TextView ItemTitle { get; set; }
        public ImageView SelectImage { get; set; }
        public RequestPartsSelection_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            RootView = itemView.FindViewById<LinearLayout>(Resource.Id.linearlayout_root);
            ItemTitle = itemView.FindViewById<TextView>(Resource.Id.text_itemtitle);
            SelectImage = itemView.FindViewById<ImageView>(Resource.Id.image_select);

            // Taps anywhere on the row go to the listener; SelectImage has no handler of its own.
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }
}
