/*
 * Gives fragments a shared base that creates a TViewModel in OnCreate and shows a progress HUD
 * while the model's IsBusy is true. OnCreate builds the model and subscribes before
 * OnActivityCreated calls InitInterfaceViews, and OnDestroy unsubscribes. Connectivity checks and
 * job reloads go to the host activity when it implements IDynamicJobs. Dialogs and the HUD all use
 * Controller, which falls back to the fragment's own Activity.
 */
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using PorterTracking.Core;
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using AndroidHUD;
using Android.Graphics;

using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace PorterTracking.Android
{
    public abstract class FragmentController<TViewModel> : global::Android.Support.V4.App.Fragment where TViewModel : BaseViewModel, new()
    {
        /// <summary>
        /// Host assigned through Controller; while null, the fragment's current Activity is used
        /// instead.
        /// </summary>
        private Activity controller;

        protected TViewModel ViewModel { get; private set; }

        public Activity Controller
        {
            get
            {
                // Activity is null while the fragment is detached, so without an assigned
                // controller the dialog and HUD helpers need an attached fragment.
                return controller == null ? this.Activity : controller;
            }
            set
            {
                controller = value;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A new model is made on every OnCreate, so state held in it does not outlive a
            // recreated fragment.
            ViewModel = new TViewModel();
            // Sets up the shared fade: 1200 ms from transparent to opaque, and FillAfter keeps the
            // view opaque once it ends.
            fadeIn.Duration = 1200;
            fadeIn.FillAfter = true;
            // Must come after the model exists, because RegisterEvents subscribes on ViewModel.
            this.RegisterEvents();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Runs once the activity exists and the fragment's view is built, so overrides can
            // look up views here.
            InitInterfaceViews();
        }

        public virtual void InitInterfaceViews()
        {

        }

        /// <summary>
        /// Overrides that add handlers should call this base so the busy HUD stays wired, and undo
        /// each subscription in UnregisterEvents.
        /// </summary>
        public virtual void RegisterEvents()
        {
            this.ViewModel.IsBusyChanged += ViewModel_IsBusyChanged;
        }

        public virtual void UnregisterEvents()
        {
            ViewModel.IsBusyChanged -= ViewModel_IsBusyChanged;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Stops model events from reaching a destroyed fragment.
            this.UnregisterEvents();
        }

        public bool IsOnline()
        {
            try
            {
                // Returns false when the host is not IDynamicJobs or the check throws; the
                // exception is logged, not rethrown.
                IDynamicJobs dynamicJobs = (Controller as IDynamicJobs);

                if (dynamicJobs != null)
                    return dynamicJobs.HasConnectivity();
            }
            catch (Exception x)
            {
                LoggingHelper.Log(x, LoggingHelper.Type.Exception);
            }

            return false;
        }

        public void RefreshView(bool StopNotification = false)
        {
            try
            {
                IDynamicJobs dynamicJobs = (Controller as IDynamicJobs);

                if (dynamicJobs != null)
                    dynamicJobs.LoadCurrentJob(StopNotification);
            }
            catch (Exception x)
            {
                LoggingHelper.Log(x, LoggingHelper.Type.Exception);
            }
        }

        public void StopNotificationSound()
        {
            try
            {
                // Starts a service through an action intent limited by SetPackage to this app's
                // own package.
                Intent myIntent = new Intent("com.renralia.portertracking.StopAlarm");
                myIntent.SetPackage("com.renralia.portertracking");
                Controller.StartService(myIntent);
            }
            catch (Exception x)
            {
                LoggingHelper.Log(x, LoggingHelper.Type.Exception);
            }
        }

        public void ShowHUD(string Caption)
        {
            // RunOnUiThread lets callers on any thread show the HUD; a failure is logged, not
            // thrown.
            Controller.RunOnUiThread(
                  () =>
                  {
                      try
                      {
                          AndHUD.Shared.Show(Controller,
                                       Caption,
                                       -1,
                                       AndroidHUD.MaskType.Clear);
                      }
                      catch (Exception x)
                      {
                          LoggingHelper.Log(x, LoggingHelper.Type.Exception);
                      }
                  });
        }

        public void HideHUD()
        {
            Controller.RunOnUiThread(
                () =>
                {
                    try
                    {
                        // Any exception here, such as when no HUD dialog exists, is logged instead
                        // of reaching the caller.
                        AndHUD.Shared.CurrentDialog.Hide();
                    }
                    catch (Exception x)
                    {
                        LoggingHelper.Log(x, LoggingHelper.Type.Exception);
                    }
                });
        }

        void ViewModel_IsBusyChanged(object sender, EventArgs e)
        {
            if (ViewModel.IsBusy)
            {
                this.ShowHUD("Loading, please wait...");
            }
            else
                this.HideHUD();
        }

        public void ShowAlertOK(string Message)
        {
            var alert = new AlertDialog.Builder(Controller);

            alert.SetTitle("Help Desk");
            alert.SetMessage(Message);

            // The handler is empty because pressing an AlertDialog button dismisses the dialog by
            // itself.
            alert.SetPositiveButton("OK", (senderAlert, args) => { });

            Dialog dialog = alert.Create();

            dialog.Show();
        }

        public void ShowAlertOKWithAction(string Message, Action AcceptAction)
        {
            var alert = new AlertDialog.Builder(Controller);
            // Back and outside taps cannot close it; AcceptAction runs only on OK, and Cancel just
            // dismisses.
            alert.SetCancelable(false);
            alert.SetTitle("Help Desk");
            alert.SetMessage(Message);

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                AcceptAction();
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) => { });

            Dialog dialog = alert.Create();

            dialog.Show();
        }

        public void ShowAlertYesNoWithAction(string Message, Action YesAction, Action NoAction)
        {
            var alert = new AlertDialog.Builder(Controller);
            // The user must press Yes or No to close it, and each button runs its own caller
            // action.
            alert.SetCancelable(false);
            alert.SetTitle("Help Desk");
            alert.SetMessage(Message);

            alert.SetPositiveButton("Yes", (senderAlert, args) =>
            {
                YesAction();
            });

            alert.SetNegativeButton("No", (senderAlert, args) =>
            {
                NoAction();
            });

            Dialog dialog = alert.Create();

            dialog.Show();
        }


        // animation
        public global::Android.Views.Animations.AlphaAnimation fadeIn = new global::Android.Views.Animations.AlphaAnimation(0.0f, 1.0f); 
    }
}
