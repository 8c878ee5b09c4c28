/*
 * Extends the base fragment by attaching a vertical LinearLayoutManager to the layout's
 * recycler_view once InitInterfaceViews runs after the activity is created. It adds two dialogs
 * built on the platform AlertDialog: a plain OK message and an accept prompt with an optional
 * delay.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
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

		  /// <summary>
		  /// Null when the layout has no view with id recycler_view; the layout manager is created
		  /// either way.
		  /// </summary>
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
			// View is the root returned by OnCreateView, which here only returns the base result,
			// so a subclass must inflate a layout there for this lookup to work.
			_recyclerView = View.FindViewById<RecyclerView>(PorterTracking.Android.Resource.Id.recycler_view);
			// Reverse layout is false, so item 0 sits at the top.
			_layoutManager = new LinearLayoutManager(base.Activity, LinearLayoutManager.Vertical, false);
			if (_recyclerView != null)
		    {
				_recyclerView.SetLayoutManager(_layoutManager);
			}
		}

        public void ShowDialog(string message)
        {
            // Built on the platform AlertDialog and the fragment's Activity, unlike ShowAlertOK,
            // which uses the support dialog and Controller.
            var alert = new global::Android.App.AlertDialog.Builder(base.Activity);
            alert.SetTitle("Help Desk");
            alert.SetMessage(message);
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Asks whether the job goes ahead now or with a delay (a reason and the minutes), then calls the
        /// matching action; the active job starts through it and the allocation screen accepts through it.
        /// </summary>
        public void ShowAcceptDialog(List<DelayReason> DelayReasons, Action Accept, Action<long, short> AcceptWithDelay)
        {
            View view = Activity.LayoutInflater.Inflate(Resource.Layout.dialog_start_task_delay, null);

            var LocView = view.FindViewById<ItemSelectionView>(Resource.Id.Selection_View);
            var DelayFrame = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutDelayFrame);
            var DelayCheckBox = view.FindViewById<CheckBox>(Resource.Id.checkBoxDelay);

            Button StartBtn = view.FindViewById<Button>(Resource.Id.buttonSubmitDelay);
            Button CancelBtn = view.FindViewById<Button>(Resource.Id.buttonDelayBack);
            var DelayMinutesTextView = view.FindViewById<EditText>(Resource.Id.TaskDelayMinutesEditText);

            // The delay fields start hidden and show only while the box is ticked.
            DelayFrame.Visibility = ViewStates.Gone;
            var items = LocView.GetCheckboxItems<DelayReason, int>(DelayReasons);

            LocView.SetAdapterItems(items);
            LocView.SetTitle("Select a delay reason");
            LocView.HideSelectionButtons();

            global::Android.App.AlertDialog.Builder alert = new global::Android.App.AlertDialog.Builder(Activity);
            // Not cancelable: the dialog closes only through Back or a Start that passes the
            // checks.
            alert.SetCancelable(false);
            alert.SetView(view);
            var _dialog = alert.Create();

            CancelBtn.Click += delegate
            {
                // Back dismisses without running either action.
                _dialog?.Dismiss();
            };

            StartBtn.Click += delegate
            {
                // With the box unticked, Accept runs and any chosen reason or minutes are ignored.
                if (DelayCheckBox.Checked)
                {
                    var item = LocView.GetSelectedItem();
                    var delayMinutesText = DelayMinutesTextView.Text;
                    // Int16.Parse throws on non-numeric input or on values outside the short range
                    // (above 32767), so those inputs are not caught by this check. A delay must be
                    // above 0 minutes and needs a reason.
                    if (item == null || string.IsNullOrEmpty(DelayMinutesTextView.Text) || Int16.Parse(delayMinutesText) <= 0)
                    {
                        ShowDialog("Delay in minutes and a reason must be provided");
                        return;
                    }
                    // Passes the reason's pkItemId and the minutes as a short; a reason with id 4
                    // and text "15" calls AcceptWithDelay(4, 15). When the check above fails, the
                    // dialog stays open.
                    AcceptWithDelay(item.pkItemId, Int16.Parse(delayMinutesText));
                }
                else
                {
                    Accept();
                }

                _dialog?.Dismiss();
            };

            // Ticking only changes visibility, so entered values survive unticking and ticking
            // again.
            DelayCheckBox.CheckedChange += delegate (object sender, CompoundButton.CheckedChangeEventArgs e) {
                if (e.IsChecked)
                {
                    DelayFrame.Visibility = ViewStates.Visible;
                }
                else
                {
                    DelayFrame.Visibility = ViewStates.Gone;
                }
            };

            _dialog?.Show();
        }
    }
}
