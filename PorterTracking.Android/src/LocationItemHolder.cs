/*
 * RecyclerView view holder for a list row. It caches the row's text, icon and note views, and
 * reports a tap on the whole row to the adapter's callback as the row's current adapter position.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using System;
using Android.Support.V7.Widget;

namespace PorterTracking.Android
{
    public class LocationItemHolder : RecyclerView.ViewHolder
    {
        public TextView NameTextView
        {
            get;
            set;
        }

        public ImageView IconImageView
        {
            get;
            set;
        }


        public ImageView NotesImageView
        {
            get;
            set;
        }

        public LocationItemHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // Locate and cache view references:
            NameTextView = itemView.FindViewById<TextView>(Resource.Id.textView);
            IconImageView = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            NotesImageView = itemView.FindViewById<ImageView>(Resource.Id.imageViewNote);
            // AdapterPosition is read at tap time, so it reflects the row's current place after
            // rebinding, or -1 when it has none.
            itemView.Click += (sender, e) => listener(AdapterPosition);
        }
    }
}
