/*
 * Runs the porter's main screen, a tabbed pager whose first page shows the current job
 * (allocation, active, stacked or awaiting fragment) next to a status line and a location line.
 * LoadCurrentJob is the hub: it runs when fragments resume, after a sync ends and after the
 * emergency, reject and task-choice flows. It reads the current, emergency, scheduled and on-hold
 * tasks from the view model and compares them with the cached fields through HasChangeOnJobs. Only
 * when they differ does it swap the pager fragment and porter status on the UI thread. A timer
 * polls connectivity and starts a silent sync when the device comes back online. Sync, alarms and
 * break counters are driven by starting a service with action-named intents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Firebase.Iid;
using PorterTracking.Android.Abstract;
using PorterTracking.Android.Adapters;
using PorterTracking.Core;
using PorterTracking.Core.TimeSpanUtil;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace PorterTracking.Android
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Sensor, LaunchMode = LaunchMode.SingleTop)]
    public class DynamicJobsActivity : ActivityContoller<DynamicJobsViewModel>, IDynamicJobs
    {
        private const int FragmentJobAlocation = Resource.Layout.fragment_job_alocation;

        /// <summary>
        /// Raised through OnPropertyChanged with a null sender; LoadCurrentJob raises it for
        /// CurrentScheduledJobs after the cached job lists are replaced.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Starts with an empty delegate so it is never null. OnBackPressed raises it, instead of
        /// showing the logout prompt, when the visible fragment claims the back key.
        /// </summary>
        public event EventHandler OnBackButtonPressed = delegate { };

        /// <summary>
        /// Connectivity seen at the last check. UpdateOnlineStatus compares it with IsOnline to
        /// detect a transition, and only an offline-to-online change starts a sync. OnCreate seeds
        /// it.
        /// </summary>
        bool LastIsOnlineValue = false;


        TextView StatusText;
        TextView LocationText;
        TextView TxtUserDetails;
        LinearLayout PorterStatusLayout;

        ViewPager PagerView;
        TabLayout tabLayout;

        /// <summary>
        /// Token retry delay in seconds. Each failure increments it before waiting, so successive
        /// waits are 2 s, 3 s, 4 s and so on, and nothing resets it.
        /// </summary>
        int FCM_Delay_Interval = 1;

        /// <summary>
        /// Static, so one adapter is shared by every instance of the activity. InitInterfaceViews
        /// replaces it on each create, and LoadCurrentJob, ShowStackedJobSelectedTask and the tab
        /// methods all use whichever one was set last.
        /// </summary>
        static ViewPagerAdapter PagerAdapter;
        /// <summary>
        /// Last location shown in the location line. Only UpdateLocationText sets it, and only with
        /// a non-null location; the location dialog uses it to pre-check an entry.
        /// </summary>
        static Location curLocation;

        /// <summary>
        /// Together with the two lists below, this is a snapshot of what the pager shows.
        /// LoadCurrentJob replaces all three at once, and only when HasChangeOnJobs reports a
        /// difference; the Should*, HasJobs and task-choice members read them.
        /// </summary>
        PorterJob CurrentJob;
        IEnumerable<PorterJob> CurrentScheduledJobs;
        IEnumerable<PorterJob> CurrentOnHoldJobs;
        /// <summary>
        /// Options menu kept from OnCreateOptionsMenu. It is null until the menu exists, so every
        /// icon update checks it first.
        /// </summary>
        IMenu Menus;

        /// <summary>
        /// Horizontal offset the tab strip is scrolled back to after each adapter refresh.
        /// </summary>
        int PagerViewScrollX;


        /// <summary>
        /// Static and protected, so one timer is shared by all instances. InitStatusUpdateTimer
        /// stops any earlier one before replacing it, and StopOnlineStatusTimer detaches and stops
        /// it on pause and destroy.
        /// </summary>
        protected static System.Timers.Timer OnlineStatusTimer { get; set; }

        /// <summary>
        /// Most recent emergency dialog. Its IsShowing state keeps a second one from opening, and
        /// it lets LoadCurrentJob dismiss the dialog once no emergency task remains.
        /// </summary>
        AlertDialog EmergencyTaskDialog;

        /// <summary>
        /// This mutex is for protecting method LoadCurrentJob - we can't allow to
        /// enter in this method from different threads like OnResumeFragments and
        /// SyngHandler(HandlerSynchronize.cs).
        /// </summary>
        Mutex mut = new Mutex();
        #region Porter Status

        /// <summary>
        /// No local copy is kept: every read and write goes to the view model, and the setter
        /// passes IsOnline along with the new status.
        /// </summary>
        public PorterStatus curPorterStatus
        {
            get { return ViewModel.GetPorterCurrentStatus(); }
            set { ViewModel.SetPorterCurrentStatus(value, IsOnline); }
        }
        #endregion

        /// <summary>
        /// True only when scheduled jobs exist, no on-hold jobs exist and the manual-selection flag
        /// is set. For example, 2 scheduled and 0 on-hold with the flag gives true, while 2
        /// scheduled and 1 on-hold gives false whatever the flag says.
        /// </summary>
        public bool ShouldShowSwitchButton
        {
            get
            {
                if (CurrentScheduledJobs != null && CurrentScheduledJobs.Any())
                {
                    if (CurrentOnHoldJobs == null || !CurrentOnHoldJobs.Any())
                    {
                        return AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.AllowManualTaskSelectionOnAllocation);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True when both scheduled and on-hold jobs exist, or when any scheduled job has
        /// IsScheduled set. Unlike the switch button, it ignores the app flags.
        /// </summary>
        public bool ShouldShowChooseButton
        {
            get
            {
                var queuedAndOnHoldTasks = CurrentScheduledJobs != null
                                     && CurrentScheduledJobs.Any()
                                     && CurrentOnHoldJobs != null
                                     && CurrentOnHoldJobs.Any();
                if (queuedAndOnHoldTasks) { return true; }

                var tasksScheduledForLater = CurrentScheduledJobs != null && CurrentScheduledJobs.Any(x => x.IsScheduled);
                if (tasksScheduledForLater) { return true; }

                return false;
            }
        }
        /// <summary>
        /// True if any of the three cached snapshots holds something. A null list and an empty list
        /// both count as no jobs.
        /// </summary>
        public bool HasJobs
        {
            get
            {
                if (CurrentJob != null) return true;
                if (CurrentScheduledJobs != null && CurrentScheduledJobs.Any()) return true;
                if (CurrentOnHoldJobs != null && CurrentOnHoldJobs.Any()) return true;
                return false;
            }
        }

        #region Method Overriding

        /// <summary>
        /// Passes null as the sender, so handlers cannot use the sender to identify this activity.
        /// </summary>
        public virtual void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(null, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Builds the layout, refreshes the push token only when the launching intent asks for it,
        /// and starts the sync service. It then records the connectivity baseline before setting
        /// the default porter status.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);

            // Without a session there is nothing to show, so the sync service is told to stop and
            // the activity finishes before any view is built. Every later step assumes a logged-in
            // user.
            if (DataManager.Instance.Session == null)
            {
                StopAutoSynch();
                Finish();
                return;
            }

            InitInterfaceViews(Resource.Layout.activity_dynamic_jobs);

            var shouldInitializeFireBase = Intent.GetBooleanExtra("ShouldInitializeFireBase", false);

            if (shouldInitializeFireBase)
            {
                InitFireBaseToken();
            }
        
   
            InitAutoSynch();
            // Seeding the baseline here means the first UpdateOnlineStatus in OnResume does not
            // treat startup as a connectivity change and sync at once.
            LastIsOnlineValue = IsOnline;
            ViewModel.SetDefaultPorterStatus(IsOnline);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            StopOnlineStatusTimer();
        }

        /// <summary>
        /// The timer is stopped on pause and destroy, and OnResume builds a new one, so polling
        /// only runs while the screen is in the foreground.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            StopOnlineStatusTimer();
        }

        /// <summary>
        /// Refreshes the location line from the default location, restarts the connectivity timer
        /// and runs one check at once rather than waiting a full interval. Any failure is logged
        /// and swallowed so that resume still completes.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            try
            {
                UpdateLocationText(ViewModel.GetDefaultLocation());
                InitStatusUpdateTimer();
                UpdateOnlineStatus();
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
        }

        /// <summary>
        /// Subscribes to message arrival on the shared sync object. UnregisterEvents removes the
        /// same handler, so the two must stay paired or tab refreshes would run more than once per
        /// event.
        /// </summary>
        public override void RegisterEvents()
        {
            base.RegisterEvents();
            DataManager.Instance.mSynch.OnMessagesArrived += MSynch_OnMessagesArrived;
        }

        public override void UnregisterEvents()
        {
            base.UnregisterEvents();
            DataManager.Instance.mSynch.OnMessagesArrived -= MSynch_OnMessagesArrived;
        }

        /// <summary>
        /// Loads the job view once fragments have resumed, so the pager's first page can be
        /// replaced. Passing false leaves the notification sound to the other conditions inside
        /// LoadCurrentJob.
        /// </summary>
        protected override void OnResumeFragments()
        {
            base.OnResumeFragments();

            LoadCurrentJob(false);
        }
        #endregion
      
        #region Initialization

        /// <summary>
        /// Binds the views, wires taps on the location and status lines to their dialogs, and
        /// builds a fresh static pager adapter linked to the tab layout.
        /// </summary>
        public override void InitInterfaceViews(int Layout)
        {
            base.InitInterfaceViews(Layout);

            StatusText = FindViewById<TextView>(Resource.Id.TxtStatus);
            LocationText = FindViewById<TextView>(Resource.Id.TxtLocationName);
            TxtUserDetails = FindViewById<TextView>(Resource.Id.TxtUserDetails);
            PorterStatusLayout = FindViewById<LinearLayout>(Resource.Id.porter_status_layout);

            PagerView = FindViewById<ViewPager>(Resource.Id.dynamicJobsViewPager);
            tabLayout = FindViewById<TabLayout>(Resource.Id.dynamicJobsTabLayout);

            LocationText.Click += (sender, e) => { ShowLocationChooseDialog(); };
            PorterStatusLayout.Click += (sender, e) => ShowPorterStatusChooseDialog(); ;
            TxtUserDetails.Text = ViewModel.GetUserDetails();

            PagerAdapter = new ViewPagerAdapter(this, SupportFragmentManager);

            PagerView.Adapter = PagerAdapter;

            // The tab layout repopulates its tabs when the adapter changes, so after each refresh
            // the custom tab views are recreated. The current page is then reselected without
            // animation and the strip is scrolled back to its saved offset.
            PagerAdapter.NotifyDataSetChangedEnded += (sender, e) =>
            {
                SetUpCustomTabViews();
                PagerView.SetCurrentItem(PagerView.CurrentItem, false);

                tabLayout.ScrollTo(PagerViewScrollX, 0); 
            };

            // Page 0 is selected before the tab layout is linked, so the strip starts on the first
            // tab.
            PagerView.SetCurrentItem(0, false);
            tabLayout.SetupWithViewPager(PagerView);

            //If we have more than 3 tabs, the tab mode must be scrollable 
            if (PagerAdapter.TabTitles.Count() > 3)
            {
                tabLayout.TabMode = TabLayout.ModeScrollable;
            }

            // Create the tab titles and custom view
            SetUpCustomTabViews();
        }


        #region Auto Synch
        /// <summary>
        /// Starts the background sync service. SetPackage limits the action-named intent to that
        /// package; StopAutoSynch sends the matching stop action.
        /// </summary>
        private void InitAutoSynch()
        {
            Intent serviceIntent = new Intent("com.renralia.portertracking.Start");
            serviceIntent.SetPackage("com.renralia.portertracking");
            StartService(serviceIntent);
        }
        #endregion


        /// <summary>
        /// Runs on a background task because the instance-ID calls block. The old instance ID is
        /// deleted first, then the token is read and GetToken is called for the configured sender,
        /// so a new registration is produced; the returned values are discarded.
        /// </summary>
        private void InitFireBaseToken()
        {
            LoggingHelper.Log("Requesting new token", LoggingHelper.Type.Info);

            Task.Factory.StartNew(() =>
            {
                try
                {
                    var instanceID = FirebaseInstanceId.Instance;
                    instanceID.DeleteInstanceId();
                    _ = instanceID.Token;
                    _ = instanceID.GetToken(GetString(Resource.String.gcm_defaultSenderId), "FCM");
                }
                catch (Exception ex)
                {
                    // On failure the stack trace is logged and the whole request is scheduled
                    // again after a growing delay. There is no retry limit, so it repeats until a
                    // request succeeds.
                    LoggingHelper.Log(ex.StackTrace, LoggingHelper.Type.Info);
                    //Device forse not registered - Retry after sometime
                    Task.Factory.StartNew(async () =>
                    {
                        FCM_Delay_Interval++;
                        await Task.Delay(FCM_Delay_Interval * 1000);
                        InitFireBaseToken();
                    });
                }
            });
        }
        #endregion

        #region Events

        /// <summary>
        /// Tab views may only be touched on the UI thread, so the title refresh is marshalled there
        /// whatever thread raised the event.
        /// </summary>
        private void MSynch_OnMessagesArrived(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                UpdateTapsTitles();
            });
        }

        /// <summary>
        /// Acts only when synchronising has finished. It reloads the job view, hides the progress
        /// HUD shown by the sync menu item, and starts the service with the update action. A
        /// failure to start the service is logged so it cannot abort the UI callback.
        /// </summary>
        public override void MSynch_IsSynchronisingChanged(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (!ViewModel.IsSynchronising)
                {
                    LoadCurrentJob();
                    HideHUD();
                    try
                    {
                        Intent serviceIntent = new Intent("com.renralia.portertracking.Update");
                        serviceIntent.SetPackage("com.renralia.portertracking");
                        StartService(serviceIntent);
                    }
                    catch (Exception ex)
                    {
                        LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                    }
                }
            });
        }

#endregion

#region Jobs Methods

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            //for the time being if availability is set return menu for the secondery layout
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.ReturnHomeInsteadZoneSelection))
            {
                MenuInflater.Inflate(Resource.Menu.toolbar_menu_team, menu);
            }
            else
            {
                MenuInflater.Inflate(Resource.Menu.toolbar_menu_porter, menu);
            }

            // The menu is kept so the connectivity and home icons can be changed later, from
            // UpdateOnlineStatus and UpdateHomeIcon.
            Menus = menu;
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Sync and location are ignored while a sync or other work is in progress. Any item id not
        /// matched here falls through to the logout confirmation, and returning true marks every
        /// item as handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.toolbar_synch:
                    if (ViewModel.IsSynchronising || ViewModel.IsBusy) { return true; }

                    // The HUD stays up until MSynch_IsSynchronisingChanged sees synchronising end.
                    ShowHUD("Synchronising, please wait...");
                    SynchDataAsync();

                    break;
                case Resource.Id.toolbar_location:
                    if (ViewModel.IsSynchronising || ViewModel.IsBusy) { return true; }
                    ShowLocationChooseDialog();
                    break;
                case Resource.Id.toolbar_home:
                    SetPorterLocationToHome();
                    break;
                case Resource.Id.toolbar_connectivity:
                    ShowConnectionAlertDialog();
                    break;
                default:
                    fullLoggout();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Back is ignored during sync or busy work. Otherwise the fragment on the current page may
        /// claim the key, and then OnBackButtonPressed subscribers handle it. In every other case,
        /// including an error while asking, the logout confirmation is shown.
        /// </summary>
        public override void OnBackPressed()
        {
            if (ViewModel.IsSynchronising || ViewModel.IsBusy) return;
            try
            {
                int currentIndex = PagerView.CurrentItem;
                // GetItem is asked for the fragment at the current page index; only fragments
                // implementing IFragmentBackButton can take over the back key.
                var currentFragment = PagerAdapter.GetItem(currentIndex) as IFragmentBackButton;

                if (currentFragment != null)
                {
                    if (currentFragment.ShouldHandleBackButton())
                    {
                        OnBackButtonPressed?.Invoke(null, EventArgs.Empty);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            fullLoggout();
        }

        /// <summary>
        /// Sends the stop action to the same service InitAutoSynch starts. OnCreate uses it when
        /// there is no session, and logout uses it too.
        /// </summary>
        void StopAutoSynch()
        {
            Intent stopIntent = new Intent("com.renralia.portertracking.Stop");
            stopIntent.SetPackage("com.renralia.portertracking");
            StartService(stopIntent);
        }

        /// <summary>
        /// Silent is passed through unchanged; UpdateOnlineStatus passes true for the background
        /// sync it starts on reconnect.
        /// </summary>
        public override void SynchDataAsync(bool Silent = false)
        {
            base.SynchDataAsync(Silent);
        }

        /// <summary>
        /// Returns true when the freshly read current, scheduled or on-hold data differs from the
        /// cached snapshot. Each part starts as changed if either side holds anything. When both
        /// sides are non-null it narrows to a real comparison: GetChanges on the current job, and
        /// for each list a count check, a check for new task ids, then GetChanges on pairs with the
        /// same Id. Example: cached scheduled [A, B] and new [A, B] with B edited have equal counts
        /// and no new ids, so the pair loop finds B's change and returns true.
        /// </summary>
        public bool HasChangeOnJobs(PorterJob job, IEnumerable<PorterJob> ScheduledJobs, IEnumerable<PorterJob> OnHoldJobs)
        {
            var bothJobs = CurrentJob != null && job != null;
            var bothScheduled = CurrentScheduledJobs != null && ScheduledJobs != null;
            var bothOnHold = CurrentOnHoldJobs != null && OnHoldJobs != null;

            // With one side null: a null cached job against a new job counts as changed, while two
            // nulls do not. For lists, null and empty both mean nothing, so null against empty is
            // no change.
            var jobChanged = CurrentJob != null || job != null;
            var scheduledChanged = (CurrentScheduledJobs != null && CurrentScheduledJobs.Any()) || (ScheduledJobs != null && ScheduledJobs.Any());
            var onHoldChanged = (CurrentOnHoldJobs != null && CurrentOnHoldJobs.Any()) || (OnHoldJobs != null && OnHoldJobs.Any());

            if (bothJobs)
            {
                jobChanged = job.GetChanges(CurrentJob, false).Any();
            }
            if (bothScheduled)
            {
                // A different count is a change with no item comparison. Equal counts still need
                // the new-id check, since one task could have replaced another.
                scheduledChanged = CurrentScheduledJobs.Count() != ScheduledJobs.Count()
                                   || ScheduledJobs.Where(o => !CurrentScheduledJobs.Any(w => w.pkJobTaskId == o.pkJobTaskId)).Any();
                if (!scheduledChanged)
                {
                    // The outer break stops scanning as soon as any pair differs. Pairs are
                    // matched on Id, so an item with no counterpart is skipped in this loop.
                    foreach (var current in CurrentScheduledJobs)
                    {
                        if (scheduledChanged) break;

                        foreach (var updated in ScheduledJobs)
                        {
                            if (updated.Id == current.Id)
                            {
                                scheduledChanged = current.GetChanges(updated, false).Any();
                                if (scheduledChanged) break;
                            }
                        }
                    }
                }
            }
            if (bothOnHold)
            {
                onHoldChanged = CurrentOnHoldJobs.Count() != OnHoldJobs.Count()
                                || OnHoldJobs.Where(o => !CurrentOnHoldJobs.Any(w => w.pkJobTaskId == o.pkJobTaskId)).Any();
                if (!onHoldChanged)
                {
                    foreach (var current in CurrentOnHoldJobs)
                    {
                        if (onHoldChanged) break;

                        foreach (var updated in OnHoldJobs)
                        {
                            if (updated.Id == current.Id)
                            {
                                onHoldChanged = current.GetChanges(updated, false).Any();
                                if (onHoldChanged) break;
                            }
                        }
                    }
                }
            }

            // Equivalent to jobChanged || scheduledChanged || onHoldChanged.
            return !jobChanged && !scheduledChanged && !onHoldChanged ? false : true;
        }
        /// <summary>
        /// Refreshes the job view from the view model. Tab titles, the emergency dialog, the
        /// notification sound and the status line are handled on every call. The cached lists and
        /// the first-page fragment are replaced only when HasChangeOnJobs reports a difference.
        /// Errors are logged, and the mutex is released in finally.
        /// </summary>
        public void LoadCurrentJob(bool StopNotification = false)
        {
            // Waits in one-second slices and logs a warning after each failed slice until the
            // mutex is acquired, so a call can block for as long as another holder keeps it.
            while (!mut.WaitOne(1000))
            {
                LoggingHelper.Log("Cannot entered the protected area. Last locked by Method: LoadCurrentJob()", LoggingHelper.Type.Warning);
            }
            try
            {

                var job = ViewModel.GetCurrentTask();
                var emergencyTask = ViewModel.GetEmergencyTask();
                // Scheduled tasks are fetched relative to the current job. Both lists are ordered
                // by start time, so the comparison and the display use that order.
                var scheduledTasks = ViewModel.GetScheduledTasks(job).OrderBy(x => x.taskStartTime);
                var onHoldTasks = ViewModel.GetOnHoldTasks().OrderBy(x => x.taskStartTime);

                RunOnUiThread(() =>
                {
                    UpdateTapsTitles();
                });

                // An emergency dialog is offered when an emergency task exists, has not been
                // accepted and is not already the current task. With no emergency task, any open
                // dialog is dismissed; an emergency task that exists but is already accepted
                // leaves the dialog as it is.
                if (emergencyTask != null && (!emergencyTask.acceptedTask) && (emergencyTask.pkJobTaskId != job.pkJobTaskId))
                {
                    ShowEmergencyTaskDialog(job, emergencyTask);
                }
                else if (emergencyTask == null)
                {
                    if (EmergencyTaskDialog != null && EmergencyTaskDialog.IsShowing)
                    {
                        EmergencyTaskDialog.Dismiss();
                    }
                }

                // The sound stops when the caller asks, when there is no current job, when the job
                // is accepted, or when the previously cached job was rejected. A new, unaccepted
                // job keeps it playing.
                var previousJobWasRejected = CurrentJob != null && CurrentJob.Rejected;
                var currentJobAccepted = job != null && job.acceptedTask;
                if (StopNotification || job == null || currentJobAccepted || previousJobWasRejected) StopNotificationSound();

                // Runs before the change check, so the status line updates on every call. When a
                // porter status is stored, its description overrides the job description.
                RunOnUiThread(() =>
                {
                    var jobDescription = ViewModel.GetCurrentStatusDescription();
                    if (!string.IsNullOrEmpty(jobDescription))
                    {
                        StatusText.Text = jobDescription;
                    }
                    if (curPorterStatus != null)
                    { StatusText.Text = curPorterStatus.description; }
                });

                // When the data matches the snapshot nothing else changes. This early return still
                // passes through finally, so the mutex is released.
                if (!HasChangeOnJobs(job, scheduledTasks.ToArray(), onHoldTasks.ToArray())) return;

                // Each ToArray runs the ordered query again into a new array, so the cached fields
                // and the adapter each hold their own array.
                CurrentJob = job;
                CurrentScheduledJobs = scheduledTasks.ToArray();
                CurrentOnHoldJobs = onHoldTasks.ToArray();
                PagerAdapter.ScheduledJobs = scheduledTasks.ToArray();
                PagerAdapter.OnHoldJobs = onHoldTasks.ToArray();
                OnPropertyChanged(nameof(CurrentScheduledJobs));

                PorterStatus pStatus = null;

                try
                {   //Discrepancy fix
                    // When the stored status reads "on task", the view model is asked for the
                    // available status as a candidate; the UI action below may overwrite it. A
                    // failure here is logged and leaves the candidate null.
                    pStatus = curPorterStatus != null && curPorterStatus.description.ToLower().Equals("on task")
                               ? ViewModel.GetPorterStatusIfNotEquals("available")
                              : null;
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }

                // The job is serialised to JSON in the fragment arguments under the key
                // CurrentJob.
                Bundle args = new Bundle();
                args.PutString("CurrentJob", SerializationHelper.Instance.SerializeObjectJson(job));


                // Chooses the first page. An unaccepted job gets an allocation fragment, stacked
                // or single. An accepted stacked job goes through ShowStackedJobSelectedTask, an
                // accepted single job gets the active fragment, and no job gets the awaiting
                // fragment. The accepted and no-job branches also pick an "on task" or "available"
                // candidate status.
                Action actionOnUIthread = () =>
                {
                    if (job != null)
                    {
                        if (!job.acceptedTask)
                        {
                            if (job.IsStackedJob)
                            {
                                PagerAdapter.CurrentJobFragment = new JobAllocationStackedJobsFragment() { Arguments = args };
                            }
                            else
                            {
                                PagerAdapter.CurrentJobFragment = new JobAllocationFragment() { Arguments = args };
                            }
                            UpdateHomeIcon(false);
                        }
                        else
                        {
                            if (job.IsStackedJob)
                            {
                                // Only a stacked job that already has a selected task is passed
                                // on. Null makes ShowStackedJobSelectedTask show the stacked view
                                // for CurrentJob, which was set just above.
                                var jobToReturn = job.StackedJobSelected ? job : null;
                                ShowStackedJobSelectedTask(jobToReturn);
                                pStatus = ViewModel.GetPorterStatusIfNotEquals("on task");
                            }
                            else
                            {
                                PagerAdapter.CurrentJobFragment = new JobActiveFragment() { Arguments = args };

                                pStatus = ViewModel.GetPorterStatusIfNotEquals("on task");
                            }
                            UpdateHomeIcon(false);
                            StopNotificationSound();

                        }
                    }
                    else
                    {
                        LoadAwaitingJob();
                        StopNotificationSound();

                        pStatus = ViewModel.GetPorterStatusIfNotEquals("available");

                        //Send porter status availability
                        if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UseStatusChangeFromOffline))
                        {
                            ViewModel.SendStatusAvaialble(IsOnline);
                        }
                    }



                    // The candidate status is applied only while the job has not really started:
                    // the job is missing or unaccepted, or it is Not_Started with no arrival. With
                    // the offline-status flag it goes through SetPorterStatus and the view model.
                    // Otherwise only the status text and the locally saved user status change.
                    if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UseStatusChangeFromOffline))
                    {
                        if (pStatus != null && ((job != null && job.GetJobStatus() == JobStatus.Not_Started && !job.arrived) || (job == null || !job.acceptedTask)))
                        {

                            SetPorterStatus(pStatus);
                        }
                    }
                    else
                    {
                        if (pStatus != null)
                        {
                            if (((job != null && job.GetJobStatus() == JobStatus.Not_Started && !job.arrived) || (job == null || !job.acceptedTask)))
                            {
                                RunOnUiThread(() =>
                                {
                                    if (!string.IsNullOrEmpty(pStatus.description))
                                    {
                                        StatusText.Text = pStatus.description;
                                    }
                                });

                                var curUserStatus = ViewModel.DM.GetUserStatus();
                                if (curUserStatus != null)
                                {
                                    // The old id is copied to PreviousStatusId before it is
                                    // overwritten, so the saved record holds both the previous and
                                    // the new status.
                                    curUserStatus.PreviousStatusId = curUserStatus.StatusId;
                                    curUserStatus.StatusId = pStatus.pkStatusId;
                                    ViewModel.DM.SaveUserStatus(curUserStatus);
                                }
                            }
                        }
                    }
                    // Commits the new first-page fragment and the new lists to the pager.
                    PagerAdapter.NotifyDataSetChanged();

                };

                // Called off the UI thread, RunOnUiThread queues the action, so the mutex can be
                // released before the action runs.
                RunOnUiThread(actionOnUIthread);
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            finally
            {
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Sets the first page to the active view of one chosen task or, when none is given, the
        /// stacked-jobs view of CurrentJob; with both null the page is left as it was. Notify true
        /// also resets the home icon, stops the sound and refreshes the pager. LoadCurrentJob does
        /// those steps itself and so leaves Notify false.
        /// </summary>
        public void ShowStackedJobSelectedTask(PorterJob SelectedJob, bool Notify = false)
        {
            Bundle args = new Bundle();

            if (SelectedJob != null)
            {
                args.PutString("CurrentJob", SerializationHelper.Instance.SerializeObjectJson(SelectedJob));
                PagerAdapter.CurrentJobFragment = new JobActiveFragment() { Arguments = args };
            }
            else if (CurrentJob != null)
            {
                args.PutString("CurrentJob", SerializationHelper.Instance.SerializeObjectJson(CurrentJob));
                PagerAdapter.CurrentJobFragment = new JobActiveStackedJobsFragment() { Arguments = args };
            }

            if (Notify)
            {
                UpdateHomeIcon(false);
                StopNotificationSound();
                PagerAdapter.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Gives each tab that has no custom view the view the adapter builds for that index. Tabs
        /// that already have one are kept, so calling it again only fills gaps.
        /// </summary>
        private void SetUpCustomTabViews()
        {
            RunOnUiThread(() =>
            {
                for (var i = 0; i < tabLayout.TabCount; i++)
                {
                    var tab = tabLayout.GetTabAt(i);
                    var customTextView = (TextView)tab.CustomView;

                    if (customTextView == null)
                    {
                        tab.SetCustomView(PagerAdapter.GetTabView(i));
                    }
                }
            });

        }

        /// <summary>
        /// Refreshes each tab's text through the adapter using CurrentJob. If any tab lacks its
        /// custom view, the views are set up instead and the loop stops, leaving the titles for the
        /// next call.
        /// </summary>
        public void UpdateTapsTitles()
        {
            RunOnUiThread(() =>
            {
                for (var i = 0; i < tabLayout.TabCount; i++)
                {
                    var tab = tabLayout.GetTabAt(i);
                    var customTextView = (TextView)tab.CustomView;

                    if (customTextView == null)
                    {
                        SetUpCustomTabViews();
                        return;
                    }

                    PagerAdapter.UpdateTapTitle(CurrentJob, customTextView, i);
                }
            });
        }

        void LoadAwaitingJob()
        {
            // here we load an empty Fragment
            PagerAdapter.CurrentJobFragment = new JobAwaitingAllocationFragment();
        }

        /// <summary>
        /// Passes the job to the active fragment only if it implements ISynchView; any other
        /// fragment is skipped.
        /// </summary>
        void SetCurrentPorterJobToFragment(PorterJob job)
        {
            if (GetActiveFragment() is ISynchView iSinchView)
                iSinchView.SetCurrentPorterJob(job);
        }

        /// <summary>
        /// Same pattern as SetCurrentPorterJobToFragment: only an ISynchView fragment receives the
        /// load request.
        /// </summary>
        void LoadDataForPorterJob(PorterJob job)
        {
            if (GetActiveFragment() is ISynchView iSinchView)
                iSinchView.LoadDataForPorterJob(job);
        }

        public bool HasConnectivity()
        {
            return IsOnline;
        }

        #endregion

        #region Online Status Methods
        /// <summary>
        /// Replaces the shared timer with a new one firing every NetworkStatusUpdateInterval
        /// milliseconds. System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
        /// UpdateOnlineStatus posts its view work to the UI thread.
        /// </summary>
        internal void InitStatusUpdateTimer()
        {
            if (OnlineStatusTimer != null)
            {
                OnlineStatusTimer.Stop();
            }

            OnlineStatusTimer = new System.Timers.Timer(AppConfig.NetworkStatusUpdateInterval);
            OnlineStatusTimer.Elapsed += OnlineStatusTimer_Elapsed;
            OnlineStatusTimer.Start();
        }

        private void OnlineStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateOnlineStatus();
        }

        void StopOnlineStatusTimer()
        {
            if (OnlineStatusTimer != null)
            {
                OnlineStatusTimer.Elapsed -= OnlineStatusTimer_Elapsed;
                OnlineStatusTimer.Stop();
            }
        }

        /// <summary>
        /// Compares connectivity with the last value. Going from offline to online starts a silent
        /// sync, and every change is logged with the local time before the baseline is updated. The
        /// connectivity icon then shows the no-signal drawable while offline and no icon while
        /// online, and the tab titles are refreshed.
        /// </summary>
        void UpdateOnlineStatus()
        {
            if (LastIsOnlineValue != IsOnline)
            {
                if (!LastIsOnlineValue)
                {
                    SynchDataAsync(true);

                }

                var message = $"Connectivity change to {(IsOnline ? "Online" : "Offline")} at time: {DateTime.Now.ToString("MM/dd/yyyy hh:mm tt")} ";
                LoggingHelper.Log(message, LoggingHelper.Type.Info);

                LastIsOnlineValue = IsOnline;
            }

            RunOnUiThread(() =>
            {
                try
                {
                    if (Menus != null)
                    {
                        var menu = Menus.FindItem(Resource.Id.toolbar_connectivity);
                        if (menu != null)
                        {
                            if (!IsOnline)
                            {
                                menu.SetIcon(Resource.Drawable.nosign1);
                            }
                            else
                            {
                                menu.SetIcon(null);
                            }
                        }

                    }
                    UpdateTapsTitles();
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }

            });
        }
        #endregion

        #region Porter Location
        /// <summary>
        /// Does nothing while an accepted job exists. Otherwise it marks the home icon and selects
        /// the default location as if picked from the dialog, by wrapping its zone id in a list
        /// item for SetLocationSelection.
        /// </summary>
        private void SetPorterLocationToHome()
        {
            var currentJob = ViewModel.GetCurrentTask();
            var isCurrentJob = currentJob != null && currentJob.acceptedTask;

            if (isCurrentJob) { return; }

            UpdateHomeIcon(true);

            var defaultLocation = ViewModel.GetDefaultLocation();
            if (defaultLocation != null)
            {
                var selection = new CheckBox_ListItem
                {
                    pkItemId = defaultLocation.pkSiteZoneId
                };
                SetLocationSelection(selection);
            }
            else
            {
                LoggingHelper.Log("Failed to change the location. DefaultLocation was null", LoggingHelper.Type.Info);
            }
        }

        /// <summary>
        /// Acts only under the home-instead-of-zone flag, the same flag that makes
        /// OnCreateOptionsMenu inflate the team menu. True shows the coloured home icon and false
        /// the plain one.
        /// </summary>
        private void UpdateHomeIcon(bool IsChecked)
        {
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.ReturnHomeInsteadZoneSelection))
            {
                try
                {
                    if (Menus != null)
                    {
                        var menu = Menus.FindItem(Resource.Id.toolbar_home);
                        if (menu != null)
                        {
                            if (IsChecked)
                            {
                                menu.SetIcon(Resource.Drawable.Home_colored_24px);
                            }
                            else
                            {
                                menu.SetIcon(Resource.Drawable.Home_24px);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }
            }
        }



        #endregion

        #region Dialogs
        /// <summary>
        /// Asks for confirmation before logging out. On OK it logs the user name if it can (errors
        /// are ignored), sends the offline status, clears the session and stops the sync service.
        /// It then opens login with ClearTop and NewTask and finishes. Because the session is
        /// cleared first, a recreated instance of this activity finishes at once in OnCreate.
        /// </summary>
        private void fullLoggout()
        {

            global::Android.App.AlertDialog.Builder builder = new global::Android.App.AlertDialog.Builder(_Context);
            builder.SetTitle(Resource.String.dialog_title_logout);
            builder.SetMessage("Are you sure you want to Log-out?");
            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    var user = DataManager.Instance.GetItem<PorterUser, long>(DataManager.Instance.Session.pkUserId);
                    if (user != null)
                        LoggingHelper.Log($"User Logout: {user.UserName}", LoggingHelper.Type.Info);
                }
                catch (Exception)
                {

                }

                ViewModel.SendOfflineStatusForPorter(IsOnline);

                DataManager.Instance.Session = null;
                StopAutoSynch();
                Intent i = new Intent(this, typeof(LoginActivity));
                i.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                StartActivity(i);
                Finish();
            });

            builder.SetNegativeButton("Cancel", (senderAlert, args) => { });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Retry only reruns the connectivity check. The neutral button opens the system wireless
        /// settings, and Cancel does nothing.
        /// </summary>
        private void ShowConnectionAlertDialog()
        {
            global::Android.App.AlertDialog.Builder builder = new global::Android.App.AlertDialog.Builder(_Context);
            builder.SetTitle(Resource.String.dialog_title_logout);
            builder.SetMessage("No active internet connection detected.");
            builder.SetPositiveButton("Retry", (senderAlert, args) =>
            {
                UpdateOnlineStatus();
            });

            //Connectinvity Settings
            builder.SetNeutralButton("Connectinvity Settings", (senderAlert, args) =>
            {
                //call to android settings
                Intent settingsIntent = new Intent(global::Android.Provider.Settings.ActionWirelessSettings);
                StartActivity(settingsIntent);
            });


            builder.SetNegativeButton("Cancel", (senderAlert, args) => { });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Lists the zones with the current location pre-checked; the home-instead-of-zone flag
        /// turns the dialog off. The dialog is not cancelable, so only its own cancel and choose
        /// buttons close it.
        /// </summary>
        private void ShowLocationChooseDialog()
        {
            //Disable Locaiton Selection
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.ReturnHomeInsteadZoneSelection)) return;
            var view = LayoutInflater.Inflate(Resource.Layout.dialog_location_choose, null);
            var LocView = view.FindViewById<ItemSelectionView>(Resource.Id.IgrClientSelectionItemSelectionView);

            if (LocView == null)
            {
                LoggingHelper.Log("Inside ShowLocationChooseDialog , LocView is null!", LoggingHelper.Type.Warning);
                return;
            }

            var selectedLocationId = curLocation?.pkSiteZoneId;
            LocView.SetAdapterItems(LocView.GetCheckboxItems<Location, long>(ViewModel.Locations, selectedLocationId));
            LocView.SetTitle("Select your Location");

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetView(view);


            //new animation fix - show the Activity and set up the boxes, then show the Dialog Box
            var _dialog = builder.Create();
            LocView.ButtonCancel.Click += (sender, e) =>
            {
                _dialog.Dismiss();
            };
            LocView.ButtonChoose.Click += (sender, e) =>
            {
                SetLocationSelection(LocView.GetSelectedItem());
                _dialog.Dismiss();
            };

            _dialog.Show();
        }

        /// <summary>
        /// Maps the chosen item id back to a zone. SingleOrDefault throws if two zones share the id
        /// and gives null if none match. That null is passed on to both UpdateLocationText and
        /// SetPorterNewLocation.
        /// </summary>
        private void SetLocationSelection(CheckBox_ListItem selection)
        {
            if (selection == null) return;

            var choosenLocation = ViewModel.Locations.SingleOrDefault(x => x.pkSiteZoneId == selection.pkItemId);
            UpdateLocationText(choosenLocation);
            ViewModel.SetPorterNewLocation(choosenLocation, IsOnline);
        }
        /// <summary>
        /// A location is kept in curLocation and shown in the default text colours, taken from a
        /// throwaway TextView, which undoes any earlier red. Null shows a red prompt and leaves
        /// curLocation unchanged.
        /// </summary>
        private void UpdateLocationText(Location location)
        {
            if (location != null)
            {
                curLocation = location;
                LocationText.Text = curLocation.locationName;
                var textView = new TextView(this);
                LocationText.SetTextColor(textView.TextColors);
            }
            else
            {
                LocationText.Text = "Select Location";
                LocationText.SetTextColor(global::Android.Graphics.Color.Red);
            }
        }

        /// <summary>
        /// Uses the same dialog layout as the location picker. It lists every status except offline
        /// (compared in lower case) with the current one checked, and the status-change flag turns
        /// it off.
        /// </summary>
        private void ShowPorterStatusChooseDialog()
        {
            //Disable Porter Status selection
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.DisablePorterStatusChange)) return;

            var view = LayoutInflater.Inflate(Resource.Layout.dialog_location_choose, null);
            var LocView = view.FindViewById<ItemSelectionView>(Resource.Id.IgrClientSelectionItemSelectionView);

            if (LocView == null)
            {
                LoggingHelper.Log("Inside ShowPorterStatusChooseDialog , LocView is null!", LoggingHelper.Type.Warning);
                return;
            }

            var selectedStatusId = curPorterStatus?.pkStatusId;

            var porterStatuses = ViewModel.PorterStatuses.Where(x => x.description.ToLower() != "offline").ToList();

            LocView.SetAdapterItems(LocView.GetCheckboxItems<PorterStatus, long>(porterStatuses, selectedStatusId));
            LocView.SetTitle("Select your Status");

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetView(view);


            //new animation fix - show the Activity and set up the boxes, then show the Dialog Box
            var _dialog = builder.Create();
            LocView.ButtonCancel.Click += (sender, e) =>
            {
                _dialog.Dismiss();
            };
            LocView.ButtonChoose.Click += (sender, e) =>
            {
                SetPorterStatusSelection(LocView.GetSelectedItem());
                _dialog.Dismiss();
            };

            _dialog.Show();
        }


        /// <summary>
        /// Break statuses are special only under the ResetBreaksWithDuration flag. Picking meal
        /// break when not already on it either opens an online approval dialog (LimitMealBreaks set
        /// and online), refuses when offline, or shows the duration and starts the meal counter.
        /// Reselecting the current meal break does nothing. A changed comfort break starts its
        /// counter, and any other status stops the break counter. Apart from the early returns, the
        /// status is then applied.
        /// </summary>
        private void SetPorterStatusSelection(CheckBox_ListItem selection)
        {
            if (selection == null) return;
            var choosenStatus = ViewModel.PorterStatuses.SingleOrDefault(x => x.pkStatusId == selection.pkItemId);

            // MealBreakAllowed comes from ResetBreaksWithDuration and EnableAccountability comes
            // from LimitMealBreaks. Both break names are matched on CheckItemName in lower case.
            bool MealBreakAllowed = AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.ResetBreaksWithDuration);
            bool EnableAccountability = AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.LimitMealBreaks);
            if (MealBreakAllowed && choosenStatus.CheckItemName.ToLower().Equals("meal break"))
            {
                if (curPorterStatus.pkStatusId != choosenStatus.pkStatusId)
                {
                    if (EnableAccountability)
                    {
                        if (IsOnline)
                        {
                            ShowBreakAwaitDialog(choosenStatus);
                            return;
                        }
                        else
                        {
                            ShowAlertOK("This action requires online connectivity to complete. Make sure the device has connectivity and try again.", false);
                            return;
                        }

                    }
                    else
                    {
                        ShowAlertOK($"Meal break duration is {AppConfig.AutoDisableMealBreakInterval.ConvertMillisecondsToMinutes()} minutes. " +
                                $"After the meal break, the availability will be auto-restored.", false);
                        StartMealBreakCounter();

                    }
                }
                else
                {
                    return;
                }
            }
            else if (MealBreakAllowed && choosenStatus.CheckItemName.ToLower().Equals("comfort break"))
            {
                // Unlike meal break, reselecting the current comfort break still falls through and
                // applies the status again, without restarting the counter.
                if (curPorterStatus.pkStatusId != choosenStatus.pkStatusId)
                {
                    ShowAlertOK($"Comfort break duration is {AppConfig.AutoDisableComfortBreakInterval.ConvertMillisecondsToMinutes()} minutes. " +
                                $"After the comfort break, the availability will be auto-restored.", false);
                    StartComfortBreakCounter();
                }
            }
            else if (MealBreakAllowed)
            {
                StopPorterBreakCounter();
            }

            SetPorterStatus(choosenStatus);
        }

        /// <summary>
        /// Writes through curPorterStatus, which stores the status in the view model, then shows
        /// the description read back from it. A null status is ignored.
        /// </summary>
        private void SetPorterStatus(PorterStatus status)
        {
            if (status != null)
            {
                curPorterStatus = status;
                if (curPorterStatus != null)
                    StatusText.Text = curPorterStatus.description;
            }
        }
        #endregion

        #region Utils

        public bool HasActiveTask()
        {
            if (CurrentJob != null) return true;
            return false;
        }

        /// <summary>
        /// Each helper in this region starts the service with one action-named intent limited to
        /// the package, with no extras.
        /// </summary>
        void StopNotificationSound()
        {
            Intent stopIntent = new Intent("com.renralia.portertracking.StopAlarm");
            stopIntent.SetPackage("com.renralia.portertracking");
            StartService(stopIntent);
        }

        void StartComfortBreakCounter()
        {
            Intent serviceIntent = new Intent("com.renralia.portertracking.StartConfortBreakCounter");
            serviceIntent.SetPackage("com.renralia.portertracking");
            StartService(serviceIntent);
        }

        void StartMealBreakCounter()
        {
            Intent serviceIntent = new Intent("com.renralia.portertracking.StartMealBreakCounter");
            serviceIntent.SetPackage("com.renralia.portertracking");
            StartService(serviceIntent);
        }

        /// <summary>
        /// Both meal and comfort breaks are stopped through this one meal-break stop action.
        /// </summary>
        void StopPorterBreakCounter()
        {
            Intent stopIntent = new Intent("com.renralia.portertracking.StopMealBreakCounter");
            stopIntent.SetPackage("com.renralia.portertracking");
            StartService(stopIntent);

        }
        #endregion

        #region Task Dialogs

        /// <summary>
        /// Builds the emergency dialog on the UI thread. It shows the emergency task's items and
        /// offers four choices: accept (finish the current task and take the emergency), on hold,
        /// cancel the current task, or reject. Each button dismisses the dialog before acting, and
        /// the cancel and reject dialogs can reopen this one.
        /// </summary>
        void ShowEmergencyTaskDialog(PorterJob currentJob, PorterJob emergencyJob)
        {
            RunOnUiThread(new System.Action(async () =>
            {
                // Runs on the UI thread, so this check, made again after the await below, keeps a
                // second emergency dialog from opening while one is showing.
                if (EmergencyTaskDialog != null && EmergencyTaskDialog.IsShowing) return;

                View view = LayoutInflater.Inflate(Resource.Layout.dialog_emergency_task, null);

                TextView jobTitle = view.FindViewById<TextView>(Resource.Id.IgrTxtJobTitle);
                Button btnAccept = view.FindViewById<Button>(Resource.Id.IgrBtnJobAccept);
                Button btnOnHold = view.FindViewById<Button>(Resource.Id.IgrBtnJobOnHold);
                Button btnCancelCurrentTask = view.FindViewById<Button>(Resource.Id.IgrBtnCancelCurretTask);
                Button btnReject = view.FindViewById<Button>(Resource.Id.IgrBtnJobReject);
                RecyclerView igrListView = view.FindViewById<RecyclerView>(Resource.Id.IgrTaskItemsList_RecyclerView);

                // Hidden by default. It is shown only with concurrent tasks enabled and a current
                // job that is not stacked, is primary, allows on hold, is not an offline job and
                // has not started.
                btnOnHold.Visibility = ViewStates.Gone;

                bool allowOnHold =
                AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UseConcurrentTasks) && !currentJob.IsStackedJob;
                bool currJobIsPending = currentJob.GetJobStatus() == JobStatus.Not_Started;
                bool allowOnHoldAndPrimary =
                    allowOnHold && currentJob.primary && currentJob.AllowOnHold && !currentJob.IsOfflineJob;

                if (currJobIsPending && allowOnHoldAndPrimary)
                {
                    btnOnHold.Visibility = ViewStates.Visible;
                }

                //Get the RecyclerView layout manager. This way vs the way it is done in OpenToDoTasks 
                //ensures recycling views are handled correctly
                LinearLayoutManager llm = new LinearLayoutManager(this, LinearLayoutManager.Vertical, false);
                if (igrListView != null)
                {
                    igrListView.SetLayoutManager(llm);
                }
                jobTitle.Text = emergencyJob.taskDescription;
                var allocationViewModel = new JobsAllocationViewModel();
                var igrTaskItems = await allocationViewModel.GetItemsFromJob(emergencyJob, true);
                if (EmergencyTaskDialog != null && EmergencyTaskDialog.IsShowing) return;
                var igrListAdapter = new JobAllocationItemsAdapter(igrTaskItems);
                igrListView.SetAdapter(igrListAdapter);

                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetCancelable(false);
                builder.SetView(view);
                // The field is overwritten with each new dialog, so LoadCurrentJob and the guard
                // above always see the latest one.
                EmergencyTaskDialog = builder.Create();


                btnAccept.Click += (sender, e) =>
                {
                    EmergencyTaskDialog.Dismiss();
                    CompleteCurrentTaskAndAcceptEmergency(currentJob, emergencyJob);
                };

                btnOnHold.Click += (sender, e) =>
                {
                    EmergencyTaskDialog.Dismiss();
                    SetOnHoldCurrentTaskAndAcceptEmergency(currentJob, emergencyJob);
                };

                btnCancelCurrentTask.Click += (sender, e) =>
                {
                    EmergencyTaskDialog.Dismiss();
                    ShowCancelCurrentAndAcceptEmergencyTaskDialog(currentJob, emergencyJob);
                };

                btnReject.Click += (sender, e) =>
                {
                    EmergencyTaskDialog.Dismiss();
                    ShowRejectEmergencyTaskDialog(currentJob, emergencyJob);
                };

                EmergencyTaskDialog.Show();
            }));

        }

        /// <summary>
        /// Goes ahead only if the view model still finds the emergency task by Id. The current task
        /// is put on hold before the emergency is accepted, and then the view is reloaded.
        /// </summary>
        void SetOnHoldCurrentTaskAndAcceptEmergency(PorterJob currentJob, PorterJob emergencyJob)
        {
            var acceptJobViewModel = new JobsAllocationViewModel();
            var activeJobViewModel = new JobsActiveViewModel();

            if (!activeJobViewModel.JobExist(emergencyJob.Id))
            {
                return;
            }
            activeJobViewModel.SetTaskOnHold(currentJob, IsOnline);
            acceptJobViewModel.AcceptTask(emergencyJob, IsOnline);

            LoadCurrentJob();
        }

        /// <summary>
        /// Skips everything if the emergency task is gone. Otherwise it finishes the current task,
        /// using the security-finished modification for security jobs, accepts the emergency and
        /// reloads the view.
        /// </summary>
        void CompleteCurrentTaskAndAcceptEmergency(PorterJob currentJob, PorterJob emergencyJob)
        {
            var acceptJobViewModel = new JobsAllocationViewModel();
            var activeJobViewModel = new JobsActiveViewModel();


            if (!activeJobViewModel.JobExist(emergencyJob.Id))
            {
                return;
            }

            var modificationType = PorterJob.ModificationType.TaskFinished;
            if (currentJob.isSecurity)
            {
                modificationType = PorterJob.ModificationType.TaskSecurityFinished;
            }

            activeJobViewModel.CompleteJob(currentJob, modificationType, IsOnline);
            acceptJobViewModel.AcceptTask(emergencyJob, IsOnline);

            LoadCurrentJob();
        }

        /// <summary>
        /// Checks that the emergency task exists both before showing the reason list and again on
        /// choose. Cancel reopens the emergency dialog. Choose needs a reason; it cancels the
        /// current task with that reason, accepts the emergency and reloads the view.
        /// </summary>
        void ShowCancelCurrentAndAcceptEmergencyTaskDialog(PorterJob currentJob, PorterJob emergencyJob)
        {
            var viewModelActive = new JobsActiveViewModel();
            var viewModelAllocation = new JobsAllocationViewModel();

            if (!viewModelActive.JobExist(emergencyJob.Id))
            {
                return;
            }

            var view = LayoutInflater.Inflate(Resource.Layout.dialog_cancel_task, null);
            var LocView = view.FindViewById<ItemSelectionView>(Resource.Id.IgrClientSelectionItemSelectionView);

            var taskRejectReasons = viewModelActive.GetJobCancelReasons();
            var selectionItems = LocView.GetCheckboxItems<TaskRejectReason, int>(taskRejectReasons);
            LocView.SetCustomAdapterItems(selectionItems, new ExpandableCheckBoxAdapter(selectionItems));
            LocView.SetTitle("Select a cancel Task reason");
            LocView.HideSelectionButtons(false);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetView(view);

            //new animation fix - show the Activity and set up the boxes, then show the Dialog Box
            var _dialog = builder.Create();
            LocView.ButtonCancel.Click += (sender, e) =>
            {
                ShowEmergencyTaskDialog(currentJob, emergencyJob);
                _dialog.Dismiss();
            };
            LocView.ButtonChoose.Click += (sender, e) =>
            {
                var choice = LocView.GetSelectedItem();
                if (choice == null)
                {
                    ShowAlertOK("Please select a reason for canceling the job", true);
                    return;
                }

                if (!viewModelActive.JobExist(emergencyJob.Id))
                {
                    return;
                }

                _dialog.Dismiss();
                viewModelActive.CancelTask(currentJob, choice.pkItemId, IsOnline);
                viewModelAllocation.AcceptTask(emergencyJob, IsOnline);

                LoadCurrentJob();
            };

            _dialog.Show();
        }

        /// <summary>
        /// A reason must be picked. A reason flagged allowCustomReason opens a free-text prompt
        /// that performs the rejection; any other reason rejects with an empty comment and reloads
        /// the view. The reason list is dismissed in both cases.
        /// </summary>
        void ShowRejectEmergencyTaskDialog(PorterJob currentJob, PorterJob emergencyJob)
        {
            var viewModel = new JobsAllocationViewModel();

            if (!viewModel.JobExist(emergencyJob.Id))
            {
                return;
            }

            var view = LayoutInflater.Inflate(Resource.Layout.dialog_cancel_task, null);
            var LocView = view.FindViewById<ItemSelectionView>(Resource.Id.IgrClientSelectionItemSelectionView);

            var TaskRejectReasons = viewModel.GetTaskRejectReason();
            var selectionItems = LocView.GetCheckboxItems<TaskRejectReason, int>(TaskRejectReasons);
            LocView.SetCustomAdapterItems(selectionItems, new ExpandableCheckBoxAdapter(selectionItems));
            LocView.SetTitle("Select a reject reason");
            LocView.HideSelectionButtons(false);
            global::Android.App.AlertDialog.Builder builder = new global::Android.App.AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetView(view);

            //new animation fix - show the Activity and set up the boxes, then show the Dialog Box
            var _dialog = builder.Create();
            LocView.ButtonCancel.Click += (sender, e) =>
            {
                ShowEmergencyTaskDialog(currentJob, emergencyJob);
                _dialog.Dismiss();
            };
            LocView.ButtonChoose.Click += (sender, e) =>
            {
                var rejectReason = LocView.GetSelectedItem();

                if (rejectReason == null)
                {
                    ShowAlertOK("Please select reason for rejecting the job", true);
                    return;
                }

                if (!viewModel.JobExist(emergencyJob.Id))
                {
                    return;
                }

                var choice = TaskRejectReasons.SingleOrDefault(x => x.Id == rejectReason.pkItemId);
                if (choice != null && choice.allowCustomReason)
                {
                    RejectEmergencyJobWithCustomReason(emergencyJob, rejectReason.pkItemId, viewModel);
                }
                else
                {
                    viewModel.RejectTask(emergencyJob, rejectReason.pkItemId, "", IsOnline);
                    LoadCurrentJob();
                }

                _dialog.Dismiss();
            };

            _dialog.Show();
        }

        /// <summary>
        /// Blank or whitespace-only text keeps the dialog open. Otherwise the task is rejected with
        /// the typed text, untrimmed, and the view reloads. Cancel closes without rejecting, so the
        /// next LoadCurrentJob offers the emergency dialog again.
        /// </summary>
        public void RejectEmergencyJobWithCustomReason(PorterJob emergencyJob, long pkItemId, JobsAllocationViewModel viewModel)
        {
            View view = LayoutInflater.Inflate(Resource.Layout.dialog_cancel_task_with_custom_reason, null);

            TextView messageview = view.FindViewById<TextView>(Resource.Id.txt_message);
            EditText CommentBox = view.FindViewById<EditText>(Resource.Id.edit_query);
            Button btn_ok = view.FindViewById<Button>(Resource.Id.btn_ok);
            Button btn_cancel = view.FindViewById<Button>(Resource.Id.btn_cancel);

            CommentBox.Hint = "Enter reject reason";
            messageview.Text = "Reject Reason";

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetView(view);

            //new animation fix - show the Activity and set up the boxes, then show the Dialog Box
            var _dialog = builder.Create();

            btn_cancel.Click += (sender, e) =>
            {
                _dialog.Dismiss();

            };
            btn_ok.Click += (sender, e) =>
            {
                string val = CommentBox.Text;
                if (string.IsNullOrEmpty(val.Trim()))
                    return;

                _dialog.Dismiss();
                viewModel.RejectTask(emergencyJob, pkItemId, val, IsOnline);
                LoadCurrentJob();
            };

            _dialog.Show();
        }

        /// <summary>
        /// Asks for meal-break approval. On Request it checks connectivity again, sets the
        /// meal-break status through the view model before any answer, and waits for a response
        /// with 20000 as the limit. Approval shows a thumbs-up and starts the meal counter; any
        /// other result shows declined and does not change the status back here. The Request button
        /// is hidden once an answer arrives, and only Cancel closes the dialog.
        /// </summary>
        internal void ShowBreakAwaitDialog(PorterStatus mealBreakStatus)
        {
            View view = LayoutInflater.Inflate(Resource.Layout.dialog_task_progress, null);

            Button ButtonDone = view.FindViewById<Button>(Resource.Id.button_done);
            Button ButtonCancel = view.FindViewById<Button>(Resource.Id.button_cancel);
            ImageView StatusIcon = view.FindViewById<ImageView>(Resource.Id.icon_result);
            global::Android.Widget.ProgressBar ProgressBar = view.FindViewById<global::Android.Widget.ProgressBar>(Resource.Id.progress_bar);
            TextView MessageTextView = view.FindViewById<TextView>(Resource.Id.txt_message);
            TextView ActionBarTitle = view.FindViewById<TextView>(Resource.Id.txt_speech_balloon);

            ActionBarTitle.Text = "Help Desk";
            MessageTextView.Text = "Request permission for Meal Break.";

            ButtonDone.Text = "Request";
            ProgressBar.Visibility = ViewStates.Invisible;
            StatusIcon.Visibility = ViewStates.Gone;

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetView(view);


            var _dialog = builder.Create();
            ButtonDone.Click += async (sender, e) =>
            {
                if (!IsOnline)
                {
                    MessageTextView.Text = "This action requires online connectivity to complete.\n\n" +
                                           "Make sure the device has connectivity and try again.";
                    return;
                }
                ProgressBar.Visibility = ViewStates.Visible;
                MessageTextView.Text = "Requesting approval for Meal Break. Please wait...";

                ViewModel.SetPorterCurrentStatus(mealBreakStatus, IsOnline);
                var awaitResult = await ViewModel.AwaitForStatusResponse(mealBreakStatus.pkStatusId, 20000);

                ProgressBar.Visibility = ViewStates.Gone;
                if (awaitResult)
                {
                    //Meal Break APPROVED!
                    StatusIcon.SetImageResource(Resource.Drawable.ic_thumb_up_black_24dp);
                    StatusIcon.Visibility = ViewStates.Visible;
                    MessageTextView.Text = "Meal Break approved.\n\n" +
                                           $"Meal break duration is {AppConfig.AutoDisableMealBreakInterval.ConvertMillisecondsToMinutes()} minutes. " +
                                           $"After the meal break, the availability will be auto-restored.";
                    StartMealBreakCounter();
                }
                else
                {
                    //Meal Break DECLINED!
                    StatusIcon.SetImageResource(Resource.Drawable.ic_thumb_down_black_24dp);
                    StatusIcon.Visibility = ViewStates.Visible;
                    MessageTextView.Text = "Meal Break declined.";
                }

                ButtonDone.Visibility = ViewStates.Gone;

            };
            ButtonCancel.Click += (sender, e) =>
            {
                _dialog.Dismiss();

            };

            _dialog.Show();

        }
        #endregion

        /// <summary>
        /// Lists the scheduled jobs, showing the task number when present or else the task id, plus
        /// the description. Choosing saves the manual selection through the view model and reloads
        /// the job view.
        /// </summary>
        internal void ShowChooseTaskDialog()
        {
            var view = LayoutInflater.Inflate(Resource.Layout.dialog_location_choose, null);
            var LocView = view.FindViewById<ItemSelectionView>(Resource.Id.IgrClientSelectionItemSelectionView);

            if (LocView == null)
            {
                LoggingHelper.Log("Inside ShowChooseTaskDialog , LocView is null!", LoggingHelper.Type.Warning);
                return;
            }

            var items = new List<CheckBox_ListItem>();
            // Needs CurrentScheduledJobs to be set; it stays null until LoadCurrentJob first
            // stores a snapshot.
            foreach (var job in CurrentScheduledJobs)
            {
                var description = string.Empty;
                if (job.TaskNumber == null)
                {
                    description = "Task Id: " + job.pkJobTaskId.ToString() + "\nDescription: " + job.taskDescription;
                }
                else
                {
                    description = "Task Number: " + job.TaskNumber + "\nDescription: " + job.taskDescription;
                }

                items.Add(new CheckBox_ListItem() { pkItemId = job.pkJobTaskId, Title = description });
            }

            LocView.SetAdapterItems(items);
            LocView.SetTitle("Select a Task");

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetView(view);

            //new animation fix - show the Activity and set up the boxes, then show the Dialog Box
            var _dialog = builder.Create();
            LocView.ButtonCancel.Click += (sender, e) =>
            {
                _dialog.Dismiss();
            };
            LocView.ButtonChoose.Click += (sender, e) =>
            {
                var selectedItem = LocView.GetSelectedItem();

                if (selectedItem == null)
                {
                    ShowAlertOK("Please select a task to start.", true);
                    return;
                }

                var job = CurrentScheduledJobs.SingleOrDefault(x => x.Id == selectedItem.pkItemId);

                if (job != null)
                {
                    ViewModel.SaveJobManualSelection(job, IsOnline, true);
                }

                // The view reloads even when no job matched the selection, and the dialog closes
                // afterwards.
                LoadCurrentJob();

                _dialog.Dismiss();
            };

            _dialog.Show();
        }
    }
}
