/*
 * RecyclerView adapter for a single-choice list of CheckBox_ListItem rows. Each row shows the
 * item's title, icon, text colour and weight. A tap marks that item as the only selected one,
 * redraws the list and raises ItemClick with the position. Items is the caller's own list, so
 * selection changes are written straight into it. Rows are LocationItemHolder instances, which
 * report taps back through OnClick.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using PorterTracking.Core;

using System;
using System.Collections.Generic;

namespace PorterTracking.Android
{
    public class CheckBoxItemAdapter : RecyclerView.Adapter
    {
        public List<CheckBox_ListItem> Items;
        public int ActionsCategory;

        public  bool DisableSelection = false;
        public  bool CenterText = false;

        /// <summary>
        /// When set, this layout replaces list_item2 for rows; it is read only when a view holder
        /// is created.
        /// </summary>
        public int? ResourceId;
        public int IMG_SELECTED = Resource.Drawable.img_location_selected;

        public event EventHandler<int> ItemClick;

        /// <summary>
        /// Kept so OnBindViewHolder can build a throwaway TextView to get the default text colours.
        /// </summary>
        ViewGroup parent;

        public CheckBoxItemAdapter(List<CheckBox_ListItem> items) { Items = items; }

        public override int ItemCount { get { return Items.Count; } }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_item2, parent, false);
            if (ResourceId != null)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(ResourceId.Value, parent, false);
            }

            this.parent = parent;
           
            return new LocationItemHolder(itemView, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var h = holder as LocationItemHolder;
            var item = Items[position];
            h.NameTextView.Text = item.Title;

            bool HasImage = item.Icon != null;
            // Without an icon, the image view's background shows selection: IMG_SELECTED when
            // selected, cleared otherwise.
            if(!HasImage)
            {
                if (item.Selected)
                { 
                    h.IconImageView.SetBackgroundResource(IMG_SELECTED);
                }
                else 
                    h.IconImageView.Background = null;
            }
            else 
            {
                int img = 0; 
                // Icon holds a drawable resource id as a decimal string; if it does not parse, img
                // stays 0 and SetBackgroundResource(0) removes the background.
                int.TryParse(item.Icon, out img);
                h.IconImageView.SetBackgroundResource(img);
            }

            if(!string.IsNullOrEmpty(item.TextHexColor))
            {
                h.NameTextView.SetTextColor(Color.ParseColor(item.TextHexColor));
            }
            else
            {
                // A reused row may carry an earlier item's custom colour, so the colours of a
                // fresh default TextView restore the normal look.
                TextView tv = new TextView(parent.Context);
                h.NameTextView.SetTextColor(tv.TextColors);
            }

            if (item.IsBold)
            {
                // Both branches set the typeface, so a reused row never keeps an earlier item's
                // weight.
                h.NameTextView.SetTypeface(null, TypefaceStyle.Bold);
            }
            else { h.NameTextView.SetTypeface(null, TypefaceStyle.Normal); }

            if(CenterText)
            {
                h.NameTextView.TextAlignment = TextAlignment.Center;
                h.NameTextView.Gravity = GravityFlags.Center;
                if (!HasImage)
                {
                    // CenterText hides the icon of an item without one and centres the text.
                    // Turning it off later does not undo this for rows already bound.
                    h.IconImageView.Visibility = ViewStates.Gone;
                }
                else
                {
                    // A reused row may have hidden the icon for an item without one.
                    h.IconImageView.Visibility = ViewStates.Visible;
                }
            }
        }

        public virtual void OnClick(int position)
        {

            if (DisableSelection) { return; }
            // AdapterPosition is -1 for a holder with no current position, so such taps are
            // dropped.
            if (position < 0) { return; }
            if (Items[position].Disabled) { return; }
            // Clearing every item before setting one keeps at most one selected, which
            // GetSelectedItem in ItemSelectionView relies on.
            Items.ForEach(x => { x.Selected = false; });
            Items[position].Selected = true;
            base.NotifyDataSetChanged();

            TriggerItemClick(position);
        }

        public void TriggerItemClick(int position)
        {
            ItemClick?.Invoke(this, position);
        }
    }
}
