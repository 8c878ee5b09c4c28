/*
 * Variant of the activity base class for screens built around a single vertical list. After the
 * shared toolbar setup, InitInterfaceViews looks up the layout's recyclerView and gives it a
 * vertical linear layout manager; adapters are left to subclasses.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using PorterTracking.Core;

namespace PorterTracking.Android
{
    public abstract class RecycleViewActivityController<TViewModel> : ActivityContoller<TViewModel> where TViewModel : BaseViewModel, new()
    {
        public RecyclerView _recyclerView;
        public RecyclerView.LayoutManager _layoutManager;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void InitInterfaceViews(int Layout)
        {
            base.InitInterfaceViews(Layout);
            this._recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            _layoutManager = new LinearLayoutManager(this, LinearLayoutManager.Vertical, false);
            // A layout without a recyclerView leaves _recyclerView null, and the layout manager is
            // then not attached.
            if (_recyclerView != null)
            { _recyclerView.SetLayoutManager(_layoutManager); }
        }
    }
}
