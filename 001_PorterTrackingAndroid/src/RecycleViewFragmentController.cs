using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using PorterTracking.Core;

using Android.App;
using Android.Content;
using Android.Runtime;
using AndroidHUD;
using Android.Support.V4.View;
using Android.Support.V7.App;

namespace PorterTracking.Android
{
    public class RecycleViewFragmentController<TViewModel> : FragmentController<TViewModel> where TViewModel : BaseViewModel, new()
    {


		#region Controls 

		  public RecyclerView _recyclerView;
		  public RecyclerView.LayoutManager _layoutManager;
		#endregion
		public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return base.OnCreateView (inflater, container, savedInstanceState);
		}
		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
		}
		public override void InitInterfaceViews ()
		{
			base.InitInterfaceViews ();
			_recyclerView = View.FindViewById<RecyclerView>(PorterTracking.Android.Resource.Id.recycler_view);
			_layoutManager = new LinearLayoutManager(base.Activity, LinearLayoutManager.Vertical, false);
			if (_recyclerView != null)
		    {
				_recyclerView.SetLayoutManager(_layoutManager);
			}
		}

        public void ShowDialog(string Title)
        {
            var alert = new global::Android.App.AlertDialog.Builder(base.Activity);
            alert.SetTitle("Help Desk");
            alert.SetMessage(Title);
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }
    }
}
