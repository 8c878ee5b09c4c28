// Stand-in for the Android Support libraries: Support.V4.App (Fragment with its lifecycle,
// FragmentActivity, FragmentManager/Transaction, FragmentStatePagerAdapter, ActivityCompat,
// NotificationCompat), Support.V4.Content, Support.V4.View (PagerAdapter, ViewPager keeping the
// current page and its neighbours attached), Support.V7.App (AppCompatActivity, ActionBar, AlertDialog),
// Support.V7.Widget (RecyclerView driving its adapter, LinearLayoutManager, SearchView, Toolbar,
// CardView) and Support.Design.Widget (Snackbar, TabLayout following its ViewPager, TextInputEditText).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        public FragmentActivity Activity { get; internal set; }
        public Bundle Arguments { get; set; }
        public Android.Views.View View { get; internal set; }
        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);
        public string GetString(int resId) => Activity == null ? throw new InvalidOperationException("Fragment " + GetType().Name + " not attached to a context.") : Android.App.Res.String(resId);

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnDestroy() { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
        public void StartActivityForResult(Intent intent, int requestCode) => Host.StartActivity(Activity, intent, requestCode, this);
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager fragments;
        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this);
        protected virtual void OnResumeFragments() { }
        internal override void DoResumeFragments() => OnResumeFragments();
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentActivity Activity;
        readonly List<Fragment> added = new();
        internal FragmentManager(FragmentActivity activity) { Activity = activity; }

        public IList<Fragment> Fragments => added.ToList();
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        // attach -> create -> create view (put in the container) -> view created -> activity created
        internal void Add(Fragment f, ViewGroup container)
        {
            if (added.Contains(f)) throw new InvalidOperationException("Fragment already added: " + f.GetType().Name);
            added.Add(f);
            f.Activity = Activity;
            f.OnAttach(Activity);
            // Each callback gets a null saved state, even where Android would pass the state
            // restored after the activity is recreated.
            f.OnCreate(null);
            var view = f.OnCreateView(Activity.LayoutInflater, container, null);
            f.View = view;
            if (view != null) { container.AddView(view); f.OnViewCreated(view, null); }
            f.OnActivityCreated(null);
        }

        // view removed -> destroy -> detach
        internal void Remove(Fragment f)
        {
            if (!added.Remove(f)) return;
            f.View?.Parent?.RemoveView(f.View);
            f.View = null;
            // Only OnDestroy runs on removal, while Android also calls the view-destroyed and
            // detach callbacks around it.
            f.OnDestroy();
            f.Activity = null;
        }

        internal void RemoveAll() { foreach (var f in added.ToList()) Remove(f); }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new();
        bool committed;
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            ops.Add(() => manager.Add(fragment, manager.Activity.FindViewById<ViewGroup>(containerViewId)
                ?? throw new ArgumentException("No view found for id " + Android.App.Res.Name(containerViewId) + " for fragment " + fragment.GetType().Name)));
            return this;
        }
        public FragmentTransaction Remove(Fragment fragment) { ops.Add(() => manager.Remove(fragment)); return this; }
        public void CommitNow()
        {
            if (committed) throw new InvalidOperationException("commit already called");
            committed = true;
            foreach (var op in ops) op();
        }
    }

    public abstract class FragmentStatePagerAdapter : PagerAdapter
    {
        readonly FragmentManager manager;
        protected FragmentStatePagerAdapter(FragmentManager fm) { manager = fm; }
        protected FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract Fragment GetItem(int position);

        internal override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var f = GetItem(position);
            manager.Add(f, container);
            return f;
        }
        /// <summary>
        /// Removing a page here discards its fragment outright. Android's FragmentStatePagerAdapter
        /// first saves the fragment's state, then gives it back to the fragment GetItem returns
        /// when that page is recreated.
        /// </summary>
        internal override void DestroyItem(ViewGroup container, int position, Java.Lang.Object item) => manager.Remove((Fragment)item);
        internal override Android.Views.View ViewOf(Java.Lang.Object item) => ((Fragment)item).View;
    }

    public static class ActivityCompat
    {
        // Shows the system permission prompt (a pending request the device answers); permissions
        // already granted are reported at once.
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
            if (permissions.All(Host.Granted.Contains))
                Host.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray()));
            else Host.SystemRequest(new Request { Kind = "permission", Permissions = permissions, Caller = activity, Code = requestCode });
        }

        // True once the user has denied the permission.
        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => Host.Denied.Contains(permission);
    }

    public static class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            readonly string channelId;
            string title, text;
            int smallIcon;
            Bitmap largeIcon;
            PendingIntent contentIntent;
            public Builder(Context context, string channelId) { this.channelId = channelId; }
            public Builder SetContentTitle(string title) { this.title = title; return this; }
            public Builder SetContentText(string text) { this.text = text; return this; }
            public Builder SetSmallIcon(int icon) { smallIcon = icon; return this; }
            public Builder SetLargeIcon(Bitmap icon) { largeIcon = icon; return this; }
            public Builder SetContentIntent(PendingIntent intent) { contentIntent = intent; return this; }
            public Notification Build() => new Notification { ChannelId = channelId, Title = title, Text = text, SmallIcon = smallIcon, LargeIcon = largeIcon, ContentIntent = contentIntent };
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => Host.Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1, PositionNone = -2;
        internal readonly List<ViewPager> Pagers = new();
        protected PagerAdapter() { }
        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public void NotifyDataSetChanged()
        {
            foreach (var p in Pagers.ToList()) { p.DataSetChanged(); p.Tabs?.Populate(); }
        }

        internal abstract Java.Lang.Object InstantiateItem(ViewGroup container, int position);
        internal abstract void DestroyItem(ViewGroup container, int position, Java.Lang.Object item);
        internal abstract Android.Views.View ViewOf(Java.Lang.Object item);
    }

    // Keeps the current page and one page either side instantiated; pages are laid out on the main
    // thread after the change that asked for them, as a layout pass would.
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int current;
        bool layoutPosted;
        readonly SortedDictionary<int, Java.Lang.Object> pages = new();
        internal Android.Support.Design.Widget.TabLayout Tabs;

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null) { foreach (var p in pages.Keys.ToList()) Destroy(p); adapter.Pagers.Remove(this); }
                adapter = value;
                adapter?.Pagers.Add(this);
                current = 0;
                RequestLayout();
                Tabs?.Populate();
            }
        }

        public int CurrentItem => current;
        /// <summary>
        /// smoothScroll is ignored and no page change is reported to anyone. An index out of range
        /// is clamped only when the posted page layout runs.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll) { current = item; RequestLayout(); }

        internal void DataSetChanged()
        {
            foreach (var p in pages.ToList())
                if (adapter.GetItemPosition(p.Value) == PagerAdapter.PositionNone) Destroy(p.Key);
            RequestLayout();
        }

        void Destroy(int position) { adapter.DestroyItem(this, position, pages[position]); pages.Remove(position); }

        void RequestLayout()
        {
            lock (pages) { if (layoutPosted) return; layoutPosted = true; }
            Host.Post(() => { lock (pages) layoutPosted = false; Populate(); });
        }

        internal void Populate()
        {
            if (adapter == null || (Context as Android.App.Activity)?.Finishing == true) return;
            int n = adapter.Count;
            current = Math.Max(0, Math.Min(current, n - 1));
            var want = Enumerable.Range(current - 1, 3).Where(p => p >= 0 && p < n).ToList();
            foreach (var p in pages.Keys.Where(k => !want.Contains(k)).ToList()) Destroy(p);
            foreach (var p in want.Where(p => !pages.ContainsKey(p))) pages[p] = adapter.InstantiateItem(this, p);
        }

        // Children in page order (a page being instantiated last); only the current page is on screen.
        internal override IEnumerable<Android.Views.View> Children =>
            base.Children.OrderBy(v => pages.Where(p => adapter.ViewOf(p.Value) == v).Select(p => p.Key).DefaultIfEmpty(int.MaxValue).First()).ToList();
        internal override IEnumerable<Android.Views.View> ShownChildren =>
            pages.TryGetValue(current, out var page) && adapter.ViewOf(page) is Android.Views.View v ? new[] { v } : Enumerable.Empty<Android.Views.View>();
    }
}

namespace Android.Support.V7.App
{
    public class ActionBar : Java.Lang.Object
    {
        internal bool HomeAsUp, ShowHome;
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
        public void SetDisplayShowHomeEnabled(bool showHome) => ShowHome = showHome;
    }

    public class AppCompatActivity : FragmentActivity
    {
        public void SetSupportActionBar(Toolbar toolbar) { Toolbar = toolbar; SupportActionBar = toolbar == null ? null : new ActionBar(); }
        public ActionBar SupportActionBar { get; private set; }
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog d;
            public Builder(Context context) { d = new AlertDialog(context); }
            public Builder SetTitle(string title) { d.Title = title; return this; }
            public Builder SetMessage(string message) { d.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { d.Cancelable = cancelable; return this; }
            public Builder SetView(Android.Views.View view) { d.View = view; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { d.SetButton(-1, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { d.SetButton(-2, text, handler); return this; }
            /// <summary>
            /// Every Create call returns the same dialog the builder filled in, while Android's
            /// builder makes a new dialog on each call.
            /// </summary>
            public AlertDialog Create() => d;
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Title { get; set; }
    }

    public class CardView : ViewGroup
    {
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SearchView : LinearLayout
    {
        internal string Query = "";
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        internal void SetQuery(string query, bool submit)
        {
            query ??= "";
            if (query != Query) { Query = query; QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(query)); }
            if (submit) QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(query));
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            internal QueryTextChangeEventArgs(string newText) { NewText = newText; }
            public string NewText { get; }
            public bool Handled { get; set; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            internal QueryTextSubmitEventArgs(string query) { Query = query; }
            public string Query { get; }
            public bool Handled { get; set; }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Vertical = 1;
        /// <summary>
        /// Orientation and reverseLayout are ignored, and rows always stay in adapter order.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { }
    }

    // Binds every row of its adapter (creating holders per view type, reusing them across
    // changes) in a layout pass on the main thread after the change, once a layout manager is set.
    public class RecyclerView : ViewGroup
    {
        Adapter adapter;
        LayoutManager layoutManager;
        internal readonly List<ViewHolder> Rows = new();
        readonly HashSet<int> changed = new();
        bool all, layoutPosted;
        internal int ScrolledTo;

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Adapter GetAdapter() => adapter;
        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.Views.Remove(this);
            Rows.Clear();
            RemoveAllViews();
            this.adapter = adapter;
            adapter?.Views.Add(this);
            all = true;
            RequestLayout();
        }
        /// <summary>
        /// The flag is ignored and the existing holders are dropped, just as SetAdapter does.
        /// Android's SwapAdapter can reuse them for the new adapter.
        /// </summary>
        public void SwapAdapter(Adapter adapter, bool removeAndRecycleExistingViews) => SetAdapter(adapter);
        public void SetLayoutManager(LayoutManager layout) { layoutManager = layout; RequestLayout(); }
        /// <summary>
        /// The position is only stored. Nothing scrolls and no extra rows are bound, since every
        /// row is bound anyway.
        /// </summary>
        public void ScrollToPosition(int position) => ScrolledTo = position;

        internal void Changed(int position = -1) { if (position < 0) all = true; else changed.Add(position); RequestLayout(); }
        internal void Inserted(int position) { if (position <= Rows.Count) Rows.Insert(position, null); else all = true; RequestLayout(); }
        internal void Removed(int position) { if (position < Rows.Count) { if (Rows[position] != null) RemoveView(Rows[position].ItemView); Rows.RemoveAt(position); } else all = true; RequestLayout(); }

        void RequestLayout()
        {
            if (layoutPosted) return;
            layoutPosted = true;
            Host.Post(Layout);
        }

        internal void Layout()
        {
            layoutPosted = false;
            if (adapter == null || layoutManager == null) return;
            int n = adapter.ItemCount;
            var spare = Rows.Skip(n).Where(h => h != null).ToList();
            if (Rows.Count > n) Rows.RemoveRange(n, Rows.Count - n);
            while (Rows.Count < n) Rows.Add(null);
            for (int p = 0; p < n; p++)
            {
                int type = adapter.GetItemViewType(p);
                var h = Rows[p];
                bool bind = all || changed.Contains(p);
                if (h == null || h.ItemViewType != type)
                {
                    if (h != null) spare.Add(h);
                    h = spare.FirstOrDefault(s => s.ItemViewType == type);
                    if (h != null) spare.Remove(h);
                    else { h = adapter.OnCreateViewHolder(this, type); h.ItemViewType = type; }
                    Rows[p] = h;
                    bind = true;
                }
                h.AdapterPosition = p;
                if (bind) adapter.OnBindViewHolder(h, p);
            }
            foreach (var s in spare) s.AdapterPosition = -1;
            all = false;
            changed.Clear();
            RemoveAllViews();
            foreach (var h in Rows) AddView(h.ItemView);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new();
            public abstract int ItemCount { get; }
            public virtual int GetItemViewType(int position) => 0;
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            void Each(Action<RecyclerView> change)
            {
                if (Host.Main.OnThread) foreach (var v in Views.ToList()) change(v);
                else Host.Post(() => Each(change));
            }
            public void NotifyDataSetChanged() => Each(v => v.Changed());
            public void NotifyItemChanged(int position) => Each(v => v.Changed(position));
            public void NotifyItemInserted(int position) => Each(v => v.Inserted(position));
            public void NotifyItemRemoved(int position) => Each(v => v.Removed(position));
        }

        public abstract class LayoutManager : Java.Lang.Object { }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Android.Views.View itemView) { ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView)); }
            public Android.Views.View ItemView { get; }
            public int AdapterPosition { get; internal set; } = -1;
            public int ItemViewType { get; internal set; }
        }
    }
}

namespace Android.Support.Design.Widget
{
    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    // A snackbar is recorded; one that stays (indefinite) is on screen until its action is pressed.
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2, LengthShort = -1;
        internal Android.Views.View View;
        internal string Text, ActionText;
        internal Action<Android.Views.View> Action;
        int duration;

        public static Snackbar Make(Android.Views.View view, int resId, int duration) => new Snackbar { View = view, Text = Android.App.Res.String(resId), duration = duration };
        public Snackbar SetAction(string text, Action<Android.Views.View> listener) { ActionText = text; Action = listener; return this; }
        public void Show()
        {
            Host.Record("snackbar: " + Text);
            if (duration == LengthIndefinite) Host.Snackbar = this;
        }
    }

    // Tabs follow the pager's adapter: recreated (titles from GetPageTitleFormatted) on every change.
    public class TabLayout : ViewGroup
    {
        public const int ModeScrollable = 0, ModeFixed = 1;
        readonly List<Tab> tabs = new();
        internal ViewPager Pager;

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// The mode is only stored and changes nothing about the tabs here, while on Android it
        /// switches between fixed and scrollable tabs.
        /// </summary>
        public int TabMode { get; set; } = ModeFixed;
        public int TabCount => tabs.Count;
        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;

        public void SetupWithViewPager(ViewPager viewPager)
        {
            Pager = viewPager;
            viewPager.Tabs = this;
            Populate();
        }

        internal void Populate()
        {
            tabs.Clear();
            var adapter = Pager?.Adapter;
            if (adapter == null) return;
            for (int i = 0; i < adapter.Count; i++) tabs.Add(new Tab(this, i, adapter.GetPageTitleFormatted(i)?.ToString()));
        }

        public class Tab : Java.Lang.Object
        {
            readonly TabLayout parent;
            readonly int position;
            readonly string text;
            internal Tab(TabLayout parent, int position, string text) { this.parent = parent; this.position = position; this.text = text; }
            public Android.Views.View CustomView { get; private set; }
            public Tab SetCustomView(Android.Views.View view) { CustomView = view; return this; }
            internal string Label => (CustomView as TextView)?.Text ?? text;
            /// <summary>
            /// Selecting a tab here only moves the pager. No selected tab is kept, and paging does
            /// not select a tab in return as Android's TabLayout does.
            /// </summary>
            internal void Select() => parent.Pager?.SetCurrentItem(position, true);
        }
    }
}
