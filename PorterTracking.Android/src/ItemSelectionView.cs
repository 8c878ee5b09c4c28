/*
 * Compound view that inflates a header title, a RecyclerView list and Cancel/Choose buttons. It
 * fills the list through CheckBoxItemAdapter. A null or empty list is replaced by a single
 * disabled "Items not available" row, whose taps the adapter ignores. With OneClickSelect on, a
 * tap is passed on at once as either a position or the tapped item's pkItemId. Otherwise the host
 * reads the choice later with GetSelectedItem. GetCheckboxItems turns any IItemSecection list into
 * CheckBox_ListItem rows, with one item pre-selected by id.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidHUD;

using PorterTracking.Core;

using System;
using System.Collections.Generic;
using System.Linq;

namespace PorterTracking.Android
{
    /// <summary>
    /// Registers this Java name so the view can be used by name in XML layouts.
    /// </summary>
    [Register("com.renralia.portertracking.android.ItemSelectionView")]
    public class ItemSelectionView : LinearLayout
    {
        //buttons in area where recyclerview 
        public Button ButtonCancel;
        public Button ButtonChoose;

        public bool OneClickSelect = false;
        public bool UseItemIcon = false;


        //assume item being selected at the same is the choice (ie locationview when you say a mail room your done)

        public event EventHandler<int> ItemClick;
        public event EventHandler<long> ItemClickItemId;


        public RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;
        private TextView HeaderTitle;
        private LinearLayout SelectionButtonsFrame;

        public ItemSelectionView(Context context) : base(context) { Initialize(context); }
        public ItemSelectionView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(context); }
        public ItemSelectionView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize(context); }

        private void Initialize(Context ctx)
        {
            // The layout is inflated with this view as its parent, so the found children belong to
            // this LinearLayout.
            Inflate(Context, Resource.Layout.layout_selection_view, this);
            _recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            ButtonCancel = FindViewById<Button>(Resource.Id.ButtonBack);
            ButtonChoose = FindViewById<Button>(Resource.Id.ButtonChose);
            HeaderTitle = FindViewById<TextView>(Resource.Id.ItemSelectionViewTitle);
            SelectionButtonsFrame = FindViewById<LinearLayout>(Resource.Id.ButtonFrame);
            SetTitle(string.Empty);

            _layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false);
            if (_recyclerView != null)
            { _recyclerView.SetLayoutManager(_layoutManager); }
            SetupDefaultAdapter();
        }

        private void SetupDefaultAdapter()
        {
            List<CheckBox_ListItem> lstItems = new List<CheckBox_ListItem>();
            lstItems.Add(new CheckBox_ListItem { Title = "Items not available", Disabled = true });
            CheckBoxItemAdapter adapter = new CheckBoxItemAdapter(lstItems);
            // Every adapter created here is wired to Adapter_ItemClick, so taps reach this view's
            // own events.
            adapter.ItemClick += Adapter_ItemClick;

            _recyclerView.SetAdapter(adapter);
        }

        private void Adapter_ItemClick(object sender, int position)
        {
            // With OneClickSelect off, taps only change the adapter's selection and no event of
            // this view is raised.
            if(OneClickSelect)
            {
                if (ItemClick != null)
                {
                    // ItemClick takes priority: ItemClickItemId is raised only when ItemClick has
                    // no subscribers.
                    ItemClick(this, position);
                }
                else if(ItemClickItemId != null)
                {
                    
                    var adapter = _recyclerView.GetAdapter() as CheckBoxItemAdapter;
                    if(adapter == null || adapter.Items == null) { return; }

                    var item = adapter.Items.ElementAt(position);
                    if (item == null) { return; }
                    // Passes the tapped row's pkItemId, which GetCheckboxItems filled from the
                    // source item's Id.
                    ItemClickItemId(this, item.pkItemId);   
                }
            }
        }

        public void SetTitle(string Title)
        {
            HeaderTitle.Text = Title;
        }

        public void HideSelectionButtons(bool Hide = true)
        {
            if (Hide) { SelectionButtonsFrame.Visibility = ViewStates.Gone; }
            else { SelectionButtonsFrame.Visibility = ViewStates.Visible; }
        }

        public void SetAdapterItems(List<CheckBox_ListItem> items, bool DisableSelection = false)
        {
            // Null and empty input both fall back to the placeholder row rather than an empty
            // list.
            if (items == null || !items.Any()) 
            {
                SetupDefaultAdapter();
                return; 
            }
            CheckBoxItemAdapter adapter = new CheckBoxItemAdapter(items);
            adapter.DisableSelection = DisableSelection;
            adapter.ItemClick += Adapter_ItemClick;
            _recyclerView.SetAdapter(adapter);
        }

        public void SetCustomAdapterItems(List<CheckBox_ListItem> items, RecyclerView.Adapter adapter)
        {
            if (items == null || !items.Any())
            {
                SetupDefaultAdapter();
                return;
            }

            // items is only checked for emptiness; the adapter is set as given and is not wired to
            // Adapter_ItemClick, so OneClickSelect events are not raised for it.
            _recyclerView.SetAdapter(adapter);
        }

        public void SetCustomAdapterItemLayout(int ResourceId)
        {
            var adapter = _recyclerView.GetAdapter();
            ((CheckBoxItemAdapter)adapter).ResourceId = ResourceId;
            adapter.NotifyDataSetChanged();
        }

        public void CenterText(bool ShouldCenter)
        {
            var adapter = _recyclerView.GetAdapter();
            ((CheckBoxItemAdapter)adapter).CenterText = ShouldCenter;
            adapter.NotifyDataSetChanged();
        }

        public List<CheckBox_ListItem> GetAdapterItems()
        {
            if (_recyclerView.GetAdapter() != null)
            {
                var adapter = _recyclerView.GetAdapter() as CheckBoxItemAdapter;
                // Returns the adapter's own list, so changes to it change what the view shows
                // after a redraw.
                return adapter.Items;
            }
            return new List<CheckBox_ListItem>();
        }
        public CheckBox_ListItem GetSelectedItem()
        {
            // Returns null when nothing is selected and throws if more than one item is selected.
            return GetAdapterItems().SingleOrDefault(x => x.Selected);
        }

        public List<CheckBox_ListItem> GetCheckboxItems<T, Tkey>(List<T> lstItems, long? SelectedItemId = null) where T : class, IItemSecection<Tkey>, new()
        {
            var lstCheckBoxs = new List<CheckBox_ListItem>();
            try
            {
                //convert into checkbox view
                lstCheckBoxs = GetCheckboxsFromListView<T, Tkey>(lstItems, SelectedItemId);
            }
            catch (Exception ex) { LoggingHelper.Log(ex, LoggingHelper.Type.Exception); }
            return lstCheckBoxs;
        }

        private List<CheckBox_ListItem> GetCheckboxsFromListView<T, Tkey>(List<T> lstItems, long? SelectedItemId) where T : class, IItemSecection<Tkey>, new()
        {
            var lstCheckBoxs = new List<CheckBox_ListItem>();
            if (lstItems == null || !lstItems.Any()) { return lstCheckBoxs; }

            // SingleOrDefault throws if two items share the selected id; GetCheckboxItems then
            // returns an empty list.
            var selectedItem = SelectedItemId != null ? lstItems.SingleOrDefault(x => Convert.ToInt64(x.Id) == SelectedItemId) : default(T);

            foreach (var _lvItem in lstItems)
            {
                IItemSecection<Tkey> _item = (IItemSecection<Tkey>)_lvItem;

                long? ParentId = null;
                if (!string.IsNullOrEmpty(_item.fkParentId))
                {
                    // fkParentId is a string converted to a number, so "42" becomes 42, an empty
                    // string leaves ParentId null, and a non-numeric value throws.
                    ParentId = _item.fkParentId != null ? Convert.ToInt64(_item.fkParentId) : ParentId;
                }
                var CBItem = new CheckBox_ListItem { Title = _item.CheckItemName, pkItemId = Convert.ToInt64(_item.Id), fkParentId = ParentId };
                // Matching by converted Id marks every item whose Id equals the selected one; with
                // unique ids that is a single row.
                if (selectedItem != null && Convert.ToInt64(selectedItem.Id) == Convert.ToInt64(_item.Id))
                {
                    CBItem.Selected = true;
                }
                lstCheckBoxs.Add(CBItem);
            }


            return lstCheckBoxs;
        }


    }
}
