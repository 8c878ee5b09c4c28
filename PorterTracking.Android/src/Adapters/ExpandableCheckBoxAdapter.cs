/*
 * Shows a hierarchy of check-box items as a flat list where only items with no fkParentId are
 * visible at first. AllItems holds every item, while the inherited Items holds the visible rows;
 * both lists share the same item objects, matched by pkItemId against fkParentId. Tapping a row
 * that has children shows or hides them just below it. Tapping a row without children makes it the
 * single selected row and raises the item click. Whether a parent is expanded is not stored
 * anywhere: it is worked out each time from whether any of its children are currently in Items.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using PorterTracking.Android.ItemHolders;
using PorterTracking.Android.Views;
using PorterTracking.Core;

namespace PorterTracking.Android.Adapters
{
    public class ExpandableCheckBoxAdapter : CheckBoxItemAdapter
    {
        /// <summary>
        /// Full item set used to find children; the empty list given here is replaced in the
        /// constructor.
        /// </summary>
        private List<CheckBox_ListItem> AllItems = new List<CheckBox_ListItem>();

        public ExpandableCheckBoxAdapter(List<CheckBox_ListItem> items) : base(items)
        {
            AllItems = items;
            // ToList makes Items a separate list, so later inserts and removals change only the
            // visible rows, never AllItems or the caller's list.
            Items = items.Where(x => !x.fkParentId.HasValue).ToList();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            var model = Items[position];
            // For example, a row with pkItemId 5 gets an arrow only if some item in AllItems has
            // fkParentId 5, even when those children are hidden.
            bool hasAnySubModel = AllItems.Any(x => x.fkParentId == model.pkItemId);
            bool ShouldDisplayIndicator = hasAnySubModel;


            // Rows without children skip this block, so this method leaves their icon untouched.
            if (ShouldDisplayIndicator)
            {
                var cell = holder as LocationItemHolder;
                // Expanded means at least one child of this row is currently visible; the arrow
                // then points up.
                bool IsExpanded = Items.Any(x => x.fkParentId == model.pkItemId);
                if (IsExpanded)
                {
                    cell.IconImageView.SetBackgroundResource(Resource.Drawable.arrow_expand_up);
                }
                else
                {
                    cell.IconImageView.SetBackgroundResource(Resource.Drawable.arrow_expand_down);
                }
            }
        }

        public override void OnClick(int position)
        {
            if (DisableSelection)
                return;

            // Negative positions, such as RecyclerView's -1 for no position, are ignored.
            if (position < 0) // no selection
                return;

            var model = Items[position];
            if (model.Disabled) return;
            bool hasAnySubModel = AllItems.Any(x => x.fkParentId == model.pkItemId);



            // Rows with children only toggle their children and never become selected themselves.
            if (hasAnySubModel)
            {
                bool IsExpanded = Items.Any(x => x.fkParentId == model.pkItemId);
                if (IsExpanded)
                    ReduceItemsForParent(model);
                else
                    ExpandItemsForParent(model);
            }
            else
            {
                // Clears only the visible rows. Children hidden by a collapse keep their flag
                // until ExpandItemsForParent clears it when they reappear.
                Items.ForEach(x => x.Selected = false);
                Items[position].Selected = true;
                NotifyDataSetChanged();
                // Raised after the redraw is requested, so listeners see the new selection state.
                TriggerItemClick(position);
            }
        }

        private void ReduceItemsForParent(CheckBox_ListItem model)
        {
            // Removes the direct children, each collapsed first, so grandchildren inserted by a
            // nested expand leave the visible list too.
            foreach (var child in Items.Where(x => x.fkParentId == model.pkItemId).ToList())
            {
                ReduceItemsForParent(child);
            }
            // RemoveAll matches fkParentId, so it removes only direct children; deeper rows were
            // removed by the recursive calls above.
            Items.RemoveAll(x => x.fkParentId == model.pkItemId);
            NotifyDataSetChanged();
        }

        private void ExpandItemsForParent(CheckBox_ListItem model)
        {
            // Children go right after the parent, in AllItems order: with Items [A, B], expanding
            // A with children a1 and a2 gives index 0, inserts at 1 and 2, and yields [A, a1, a2,
            // B]. Grandchildren stay hidden until their own parent is tapped.
            int index = Items.FindIndex(x => x.pkItemId == model.pkItemId);
            var subs = AllItems.Where(x => x.fkParentId == model.pkItemId);
            foreach (var sub in subs)
            {
                // Children always reappear unselected.
                sub.Selected = false;
                index++;
                Items.Insert(index, sub);
            }

            NotifyDataSetChanged();
        }

    }
}
