/*
 * Base activity that gives each screen a new view model of type TViewModel and shared screen
 * plumbing: toolbar setup, swapping the single fragment in fragment_container, a progress HUD and
 * alert dialogs titled "Help Desk". Sync and busy notifications reach the HUD through handlers
 * that are attached in OnCreate and OnResume and detached in OnPause and OnDestroy. The HUD is
 * also hidden in those last two, so no spinner outlives the screen. InitInterfaceViews needs a
 * layout that contains mainmenu_toolbar. IsOnline and the handlers read the view model, which
 * exists only once OnCreate has run.
 */
using Android.App;
using System.Threading.Tasks;
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using PorterTracking.Core;
using Android.Graphics.Drawables;
using Android.Graphics;
using Microsoft.AppCenter.Crashes;
using AndroidHUD;
using System.Linq;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace PorterTracking.Android
{
    public abstract class ActivityContoller<TViewModel> : AppCompatActivity where TViewModel : BaseViewModel, new()
    {
        public Context _Context;
        public Toolbar toolbar;
        protected TViewModel ViewModel { get; private set; }
        public bool IsOnline { get { return ViewModel.GetOnlineStatus(); } }

        internal bool ExcludeFromSynchMessages { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The view model must exist before RegisterEvents, which subscribes to
            // ViewModel.IsBusyChanged; in the other order that subscription would hit a null view
            // model.
            this.ViewModel = new TViewModel();
            _Context = this;
            RegisterEvents();
            
        }
        protected override void OnResume()
        {
            base.OnResume();
            // OnCreate has already registered, but RegisterEvents unsubscribes first, so the
            // OnCreate then OnResume sequence leaves one subscription per handler, not two.
            RegisterEvents();

        }
        protected override void OnPause()
        {
            // Once detached, sync and busy changes that happen while the activity is paused no
            // longer reach this activity's HUD.
            UnregisterEvents(); HideHUD(); base.OnPause();
        }

        protected override void OnDestroy()
        {
            UnregisterEvents(); HideHUD(); base.OnDestroy();
        }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (outState != null)
            {
                // This empties everything the base call just wrote, so nothing saved here,
                // fragment state included, is carried into a recreated activity.
                outState.Clear();
            }
        }
        protected override void OnRestart()
        {
            base.OnRestart();
        }
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
        }
        public virtual void InitInterfaceViews(int Layout)
        {
            SetContentView(Layout);
            toolbar = FindViewById<Toolbar>(Resource.Id.mainmenu_toolbar);
            SetSupportActionBar(toolbar);
            toolbar.Title = "Help Desk";
            // The check compares the exact runtime type, so only LoginActivity itself goes without
            // the Up button.
            if (_Context.GetType() != typeof(LoginActivity))
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
            }
        }
        public virtual void RegisterEvents()
        {
            // Removing a handler that is not attached does nothing in C#, so this makes
            // RegisterEvents idempotent.
            UnregisterEvents();
            if (!ExcludeFromSynchMessages)
            {
                // The event keeps a reference to this activity until UnregisterEvents removes the
                // handler.
                DataManager.Instance.mSynch.OnSynchronisingChanged += MSynch_IsSynchronisingChanged;
                ViewModel.IsBusyChanged += ViewModel_IsBusyChanged;
            }
        }
        public virtual void UnregisterEvents()
        {
            if (!ExcludeFromSynchMessages)
            {
                DataManager.Instance.mSynch.OnSynchronisingChanged -= MSynch_IsSynchronisingChanged;
                ViewModel.IsBusyChanged -= ViewModel_IsBusyChanged;
            }
        }

        public void InflateFragment<T>() where T : Fragment, new()
        {
            FragmentTransaction removeTransaction = SupportFragmentManager.BeginTransaction();
            // Every fragment in the container is removed, in one immediate commit, before the new
            // one is added. The container therefore holds only the new fragment.
            RemoveFragments(removeTransaction);

            Fragment fragment = new T();
            var addTransaction = SupportFragmentManager.BeginTransaction();
            // CommitNow runs synchronously, so the fragment is attached when this method returns.
            addTransaction.Add(Resource.Id.fragment_container, fragment).CommitNow();

        }

        /// <summary>
        /// Same remove-then-add swap as the generic overload, but for a fragment instance the
        /// caller has already built and configured.
        /// </summary>
        public void InflateFragment(Fragment fragment)
        {
            FragmentTransaction removeTransaction = SupportFragmentManager.BeginTransaction();
            RemoveFragments(removeTransaction);
            var addTransaction = SupportFragmentManager.BeginTransaction();
            addTransaction.Add(Resource.Id.fragment_container, fragment).CommitNow();
        }

        public void RemoveFragments(FragmentTransaction ft)
        {

            //Remove fragment else it will crash as it is already added to backstack
            if (SupportFragmentManager.Fragments != null)
            {
                // The list is copied, so the removals do not change what is being enumerated, and
                // the transaction is committed once.
                foreach (Fragment f in SupportFragmentManager.Fragments.ToList())
                {
                    ft.Remove(f);
                }
                // When Fragments is null, the transaction passed in is never committed.
                ft.CommitNow();
            }
        }

        public int FragmentsCount()
        {
            var ListFragmens = SupportFragmentManager.Fragments;
            if (ListFragmens != null && ListFragmens.Any())
            {
                // A null or empty fragment list both give 0.
                return ListFragmens.Count;
            }
            return 0;
        }

        public Fragment GetActiveFragment()
        {
            // Returns the last fragment in the manager's list; after InflateFragment that is the
            // only one.
            return SupportFragmentManager.Fragments.Last();
        }

        public virtual void SynchDataAsync(bool Silent = false)
        {
            if (IsOnline)
            {
                // The returned task is not kept, so this method returns before the sync finishes;
                // progress reaches the HUD only through the OnSynchronisingChanged handler.
                Task.Factory.StartNew<Task>(async delegate
                {
                    await DataManager.Instance.mSynch.SynchPorterItems_Async();
                });
            }
            else
            {
                // Silent suppresses both the offline alert and the HUD dismissal, so a silent
                // offline call leaves any shown HUD in place.
                if (!Silent)
                {
                    ShowAlertOK("Please ensure the device has an active internet connection and try again.");
                    HideHUD();
                }
            }
        }
        public void ShowHUD(string Caption)
        {
            // Work is posted to the UI thread, so this can be called from any thread; a failure is
            // logged instead of thrown.
            RunOnUiThread(() =>
            {
                try
                {
                    AndHUD.Shared.Show(_Context, Caption, -1, MaskType.Clear, null, null, true, null);
                }
                catch (System.Exception ex) { LoggingHelper.Log(ex, LoggingHelper.Type.Exception); }
            });
        }

        public void HideHUD()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    // Dismisses only when a HUD dialog is currently shown.
                    if (AndHUD.Shared.CurrentDialog != null) { AndHUD.Shared.CurrentDialog.Dismiss(); };
                }
                catch (System.Exception ex) { LoggingHelper.Log(ex, LoggingHelper.Type.Exception); }
            });
        }

        private void ViewModel_IsBusyChanged(object sender, EventArgs e)
        {
            // The state is read from the view model rather than from the event arguments.
            if (ViewModel.IsBusy) { ShowHUD("Loading, please wait..."); }
            else { HideHUD(); }
        }
        public virtual void MSynch_IsSynchronisingChanged(object sender, EventArgs e)
        {
            // The flag comes from ViewModel.IsSynchronising, not from the sync object that raised
            // the event.
            if (ViewModel.IsSynchronising) { ShowHUD("Synchronising, please wait..."); }
            else { HideHUD(); }
        }

        public void ShowAlertOK(string Message, bool IsCancelable = true)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    var AlertBuilder = new AlertDialog.Builder(_Context);
                    AlertBuilder.SetTitle("Help Desk");
                    AlertBuilder.SetMessage(Message);
                    AlertBuilder.SetCancelable(IsCancelable);
                    // The empty handler only gives the dialog an OK button; pressing it just
                    // closes the dialog.
                    AlertBuilder.SetPositiveButton("OK", (senderAlert, args) => { });
                    Dialog dialog = AlertBuilder.Create();
                    dialog.Show();
                }
                catch (System.Exception ex) { LoggingHelper.Log(ex, LoggingHelper.Type.Exception); }
            });
        }

        public void ShowAlertOKWithAction(string Message, Action AcceptAction, string AcceptButtonTitle = "OK")
        {
            // Unlike ShowAlertOK, this builds and shows the dialog on the calling thread, so it
            // must be called on the UI thread; the dialog cannot be dismissed without pressing a
            // button.
            var AlertBuilder = new AlertDialog.Builder(_Context);
            AlertBuilder.SetCancelable(false);
            AlertBuilder.SetTitle("Help Desk");
            AlertBuilder.SetMessage(Message);
            AlertBuilder.SetPositiveButton(AcceptButtonTitle, (senderAlert, args) =>
            {
                // Runs only on the accept button; Cancel just closes the dialog.
                AcceptAction();
            });
            AlertBuilder.SetNegativeButton("Cancel", (senderAlert, args) => { });
            Dialog dialog = AlertBuilder.Create();
            dialog.Show();
        }
    }
}
