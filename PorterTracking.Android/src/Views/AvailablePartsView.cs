/*
 * A custom LinearLayout that lets the user pick one part from a list, headed by a "Request AdHoc
 * Item" entry and filtered by a search box. The Register attribute gives it a fixed Java class
 * name, so it can be named in XML layouts. Initialize runs from every constructor and only finds
 * views. The caller must then set PartItemsList and IncludedPartsList before calling
 * ConfigureAdapter, which reads both to build the adapter and hooks up search. GetSelectedItem
 * reads the adapter's selection afterwards. The Cancel and Choose buttons are public so the host
 * can attach their handlers.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using PorterTracking.Android.Activities;
using PorterTracking.Android.Adapters;
using PorterTracking.Core;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace PorterTracking.Android.Views
{
    [global::Android.Runtime.Register("com.renralia.portertracking.android.AvailablePartsView")]
    public class AvailablePartsView : LinearLayout
    {
        // - Members
        public IEnumerable<long> IncludedPartsList { get; internal set; }
        public List<PartItem> PartItemsList { get; internal set; }
        public RequestPartsActivity Controller { get; internal set; }
        public AlertDialog ParrentDialog { get; internal set; }
        private DataManager DM => DataManager.Instance;

        private RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;
        private RequestPartsSelectionAdapter Adapter { get; set; }
        private TextView HeaderTitle;
        private SearchView SearchController;

        public Button ButtonCancel;
        public Button ButtonChoose;

        // - Constructors
        public AvailablePartsView(Context context) : base(context)
        {
            Initialize(context);
        }

        public AvailablePartsView(Context context , IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        public AvailablePartsView(Context context , IAttributeSet attrs , int defStyle) : base(context , attrs , defStyle)
        {
            Initialize(context);
        }

        // - Functions
        void Initialize(Context ctx)
        {
            // Inflates with this view as root, so the layout's children become children of this
            // LinearLayout and the lookups below search them.
            Inflate(Context, Resource.Layout.layout_chooseparts_view, this);
            _recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);          
            ButtonCancel = FindViewById<Button>(Resource.Id.button_cancel);
            ButtonChoose = FindViewById<Button>(Resource.Id.button_chooose);
            HeaderTitle = FindViewById<TextView>(Resource.Id.text_headertitle);
            SearchController = FindViewById<SearchView>(Resource.Id.searchview_parts);
            // The header starts blank until the caller sets a title.
            SetTitle(string.Empty);
        }

        public void SetTitle(string Title)
        {
            HeaderTitle.Text = Title;
        }

        public void ConfigureAdapter()
        {
            _layoutManager = new LinearLayoutManager(this.Context, LinearLayoutManager.Vertical, false);
            _recyclerView?.SetLayoutManager(_layoutManager);

            // Keeps only parts whose pkPartId is not in IncludedPartsList: with parts 1, 2 and 3
            // and included {2}, the list becomes parts 1 and 3. Both lists must be set first, or
            // this line throws.
            var parts = PartItemsList.Where(x => !IncludedPartsList.Any(y => y == x.pkPartId)).ToList();
            bool displayAddNew = true;
            if (displayAddNew)
            {
                // The placeholder always sits at index 0, flagged by IsAddNewItem. displayAddNew
                // is passed to the adapter so it knows the first row is this entry.
                parts.Insert(0, new PartItem { pkPartId = -1, PartCode = "-1", PartDescription = "Request AdHoc Item", IsAddNewItem = true });
            }

            Adapter = new RequestPartsSelectionAdapter(parts, this, displayAddNew);           
            _recyclerView.SetAdapter(Adapter);
            // Every call subscribes these handlers again, so ConfigureAdapter should run once per
            // view; a second call would filter twice per keystroke.
            SearchController.QueryTextChange += (s, e) =>
            {
                // Filtering runs on each text change, so submitting adds nothing.
                Adapter.Filter.InvokeFilter(e.NewText);
            };
            SearchController.QueryTextSubmit += (s, e) =>
            {
                // Marking submit as handled stops the search view's default submit behaviour.
                e.Handled = true;
            };
        }

        public PartItem GetSelectedItem()
        {
            // SingleOrDefault returns null when nothing is selected and throws if more than one
            // item is selected, so the adapter must keep the selection single.
            return Adapter.Items.SingleOrDefault(x => x.Selected == true);
        }
    }
}
