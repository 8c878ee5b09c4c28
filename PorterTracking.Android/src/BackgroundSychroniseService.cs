/*
 * Runs as an Android started service that keeps porter data synchronising in the background and
 * alerts the porter to job changes. Intent actions routed through OnStartCommand start or stop a
 * repeating sync timer (holding Wi-Fi and partial wake locks while it runs), refresh the
 * foreground notification, silence the alarm, or run a one-shot break countdown that sets the
 * porter back to an "available" status. Whenever DataManager's sync reports it has stopped
 * synchronising, CheckForTaskUpdates compares the current job and the scheduled job ids with those
 * last seen, starts or stops the alarm ringtone and a repeating vibration, and reposts
 * notifications. New messages from the sync raise a separate message notification. The timers and
 * the ringtone are static and shared by every service instance, while the locks and notification
 * state belong to the instance.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Locations;
using Android.Media;
using Android.Provider;
using Android.Support.V4.Content;

using PorterTracking.Core;
using System.Timers;
using Plugin.Vibrate;
using System.Collections.Generic;

namespace PorterTracking.Android
{
    //This part of class is responsible for starting service based on actions
    [Service(Exported = false)]
    [BroadcastReceiver(Exported = false)]
    [IntentFilter(new string[] { Start, Stop, Update, StopAlarm, StartAlarm, StartMealBreakCounter, StopPorterBreakCounter, StartConfortBreakCounter })]
    public class BackgroundSychroniseService : Service
    {
        // Action names matched by the IntentFilter above and by the switch in OnStartCommand, so a
        // sender must use these exact values.
        public const string Start = "com.renralia.portertracking.Start";
        public const string Stop = "com.renralia.portertracking.Stop";
        public const string Update = "com.renralia.portertracking.Update";
        public const string StopAlarm = "com.renralia.portertracking.StopAlarm";
        public const string StartAlarm = "com.renralia.portertracking.StartAlarm";
        public const string StartMealBreakCounter = "com.renralia.portertracking.StartMealBreakCounter";
        public const string StartConfortBreakCounter = "com.renralia.portertracking.StartConfortBreakCounter";
        public const string StopPorterBreakCounter = "com.renralia.portertracking.StopMealBreakCounter";
        // The foreground notification uses NotificationId. Scheduled-job and message notifications
        // share NotificationMessageId, so whichever is posted later replaces the other.
        private const int NotificationId = 1;
        private const int NotificationMessageId = 2;

        // Fetched in OnCreate. The two locks are created on first acquire and set back to null on
        // release.
        private global::Android.Net.Wifi.WifiManager wifiManager;
        private global::Android.Net.Wifi.WifiManager.WifiLock wifiLock;
        private PowerManager.WakeLock wakeLock;

        // Compared in CheckForTaskUpdates so the foreground notification is reposted only when the
        // type changes, not on every check.
        private UpdateType CurrentNotificationType;
        private UpdateType LastNotificationType;
        // True for the length of one UpdateNotification check, which lets CheckForTaskUpdates put
        // the caption back to its idle text. StartForeground clears it.
        private Boolean NotificationOpened;

        // is the service currently synchronising?
        public bool IsSynchronising => DataManager.Instance.mSynch.IsSynchronising;

        // Static, so one ringtone is shared by every instance of the service and kept when the
        // service is recreated; it holds the application context, not a service instance.
        static Ringtone ringtonePlayer;

        // Only one sync timer exists across service instances. StartAutoSynch creates it and
        // StopSynchTimer disposes it and sets it to null.
        protected static System.Timers.Timer SynchTimer { get; set; }

        // One-shot timer for a break. It is not stopped in OnDestroy.
        protected static System.Timers.Timer PorterBreakTimer { get; set; }

        // Repeating timer that vibrates while the alarm is sounding.
        protected static System.Timers.Timer TaskVibrateTimer { get; set; }

        // the current (scheduled) task for porter
        private PorterJob LastKnownJob { get; set; }
        // the ids of the scheduled tasks already known for porter
        private List<long> ScheduledJobsIds { get; set; }

        // Read fresh on every use and passed to each sync and status change.
        private bool IsOnline => DataManager.Instance.HasConnectivity();

        // New means a job appeared or its id changed. Allocation means the current job went away.
        // NoNewTask means nothing changed in this check.
        enum UpdateType { New, Allocation, NoNewTask };
        // LastKnownJob is seeded before the first CheckForTaskUpdates, so a job that already
        // exists does not count as changed. Its alarm still sounds if it is unaccepted.
        public override void OnCreate()
        {
            base.OnCreate();

            wifiManager = (global::Android.Net.Wifi.WifiManager)GetSystemService(WifiService);

            // DataManager.Instance outlives the service, so these handlers must be removed in
            // OnDestroy. Otherwise the singleton keeps calling a destroyed instance.
            DataManager.Instance.mSynch.OnSynchronisingChanged += MSynch_IsSynchronisingChanged;
            DataManager.Instance.mSynch.OnNewMessageArrived += MSynch_OnNewMessageArrived;

            // FIRE / ALARM SOUND
            InitMediaPlayer();

            // get the current job for this porter (if there is one)
            LastKnownJob = DataManager.Instance.GetCurrentTask();

            // will this do a notification and / or vibrate and / or sound
            CheckForTaskUpdates();
        }

        public override void OnDestroy()
        {
            StopNotificationSound();
            // The sync timer is static and the locks belong to this instance, so they are
            // released here as well, for a service the system destroys without a stop command;
            // the next start command builds a new timer.
            ReleaseWifiLock();
            ReleaseWakeLock();
            StopSynchTimer();

            // Removing the handlers here means a sync that finishes after the service is gone no
            // longer runs CheckForTaskUpdates on it.
            DataManager.Instance.mSynch.OnSynchronisingChanged -= MSynch_IsSynchronisingChanged;
            DataManager.Instance.mSynch.OnNewMessageArrived -= MSynch_OnNewMessageArrived;
            base.OnDestroy();
        }

        // Takes the latest stored message text and posts it with sound and vibration. A null or
        // empty text falls back to a fixed caption.
        private void MSynch_OnNewMessageArrived(object sender, EventArgs e)
        {
            // show the notification and alarm sound
            var newMessage = DataManager.Instance.GetLatestMessage();
            if (string.IsNullOrEmpty(newMessage))
            {
                newMessage = "New Message arrived!";
            }
            ShowMessageNotification(newMessage, true);
        }

        // The event fires when a sync starts and when it ends. Only the change to not
        // synchronising triggers a task check, so each completed sync is checked once.
        public virtual void MSynch_IsSynchronisingChanged(object sender, EventArgs e)
        {
            // if the synchronise has completed .. check for task updates
            if (!IsSynchronising)
            {
                CheckForTaskUpdates();
            }
        }


        //Called when the start command is sent
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // A sticky service restarted by the system receives a null intent. It is logged and
            // kept sticky without running any action.
            if (intent == null || intent.Action == null)
            {
                var message = intent == null ? "intent" : "action";
                LoggingHelper.Log($"BackgroundSychroniseService => StartCommandResult: {message} was null, flags={flags} bits={flags}");
                return StartCommandResult.Sticky;
            }
            // An action not listed below does nothing, and the service still asks to be kept
            // sticky.
            switch (intent.Action)
            {
                case Start:     // start auto synch
                    StartAutoSynch();
                    break;

                case Stop:      // stop auto synch
                    StopAutoSynch();
                    break;

                case Update:    // update the notification
                    UpdateNotification();
                    break;

                case StopAlarm:
                    StopNotificationSound();
                    break;

                case StartMealBreakCounter:
                    // Meal and comfort breaks share one elapsed handler and differ only in the
                    // AppConfig interval. Timer intervals are in milliseconds.
                    StartPorterBreakCountDown(PorterBreakCountDown_Elapsed, AppConfig.AutoDisableMealBreakInterval);
                    break;

                case StartConfortBreakCounter:
                    StartPorterBreakCountDown(PorterBreakCountDown_Elapsed, AppConfig.AutoDisableComfortBreakInterval);
                    break;

                case StopPorterBreakCounter:
                    StopPorterBreakCountDown();
                    break;
            }

            return StartCommandResult.Sticky;
        }

        // Resets both notification types to NoNewTask so the first task check after a start
        // compares against a clean state. StartForeground, called last, sets NotificationOpened
        // back to false.
        private void InitService()
        {
            NotificationOpened = true;
            CurrentNotificationType = LastNotificationType = UpdateType.NoNewTask;
            StartForeground<DynamicJobsActivity>("Help Desk running", false);
        }

        /// <summary>
        /// Handles the Auto Synch interval.
        /// </summary>
        /// 
        internal void StartAutoSynch()
        {
            // start the timer ..

            AquireWifiLock();
            AquireWakeLock();
            InitService();

            // A repeated Start reuses the existing timer and only enables it, so a changed
            // AutoSynchInterval takes effect only after the timer has been stopped and recreated.
            if (SynchTimer == null)
            {
                // AutoReset makes the timer fire every interval. Elapsed is raised on a
                // thread-pool thread, not the main thread.
                SynchTimer = new Timer(AppConfig.AutoSynchInterval);
                SynchTimer.AutoReset = true;
                SynchTimer.Elapsed += SynchTimer_Elapsed;
                SynchTimer.Start();
            }
            else
            {
                SynchTimer.Enabled = true;
            }
        }

        // Releases the locks first, then removes the foreground notification and its icon.
        private void StopAutoSynch()
        {
            ReleaseWifiLock();
            ReleaseWakeLock();

            StopForeground(true);
            // A running break countdown is cancelled only when this flag is set. Without it, the
            // static break timer keeps going after the service stops.
            if (AppConfig.AppFlags.HasFlag(PorterTracking.Core.AppConfig.PorterTrackingFlags.ResetBreaksWithDuration))
            {
                StopPorterBreakCountDown();
            }

            StopSynchTimer();
            // Ends the service, so OnDestroy drops its sync subscriptions and a sync finishing after
            // logout no longer posts the foreground notification again.
            StopSelf();
        }

        // Setting the timer to null makes the next StartAutoSynch build a new one. Calling this
        // when no timer exists does nothing.
        private void StopSynchTimer()
        {
            if (SynchTimer != null)
            {
                SynchTimer.Enabled = false;
                SynchTimer.Stop();
                SynchTimer.Dispose();
                SynchTimer = null;
            }
        }

        // Runs on each sync tick. An expired session replaces the foreground notification with one
        // that opens LoginActivity, with sound, and skips the sync. The timer keeps running, so
        // that notice is posted again on every tick until a stop.
        private void SynchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LoggingHelper.Log($"SynchTimer_Elapsed invoked at: {DateTime.Now}");

            if (!DataManager.Instance.Session.IsValid())
            {
                LoggingHelper.Log($"Session invalid");

                StartForeground<LoginActivity>("The maximum allowed time for using the app offline has passed. Please ensure that you have active internet connection and login again.", true);
            }
            else
            {
                LoggingHelper.Log($"SynchTimer_Elapsed invoking PorterSynch at: {DateTime.Now}");
                DataManager.Instance.InvokePorterSynch(IsOnline, false);
            }
        }

        // Always cancels any running countdown first, so a new break restarts the full interval.
        // For example, a meal break followed by a comfort break disposes the meal timer, and the
        // comfort interval counts from zero.
        internal void StartPorterBreakCountDown(ElapsedEventHandler callback, double interval)
        {
            StopPorterBreakCountDown();
            LoggingHelper.Log($"StartPorterBreakCountDown invoked at: {DateTime.Now}");

            if (PorterBreakTimer == null)
            {
                PorterBreakTimer = new Timer(interval);
                // Fires once. The elapsed handler then disposes the timer.
                PorterBreakTimer.AutoReset = false;
                PorterBreakTimer.Elapsed += callback;
                PorterBreakTimer.Start();
            }
            else
            {
                PorterBreakTimer.Enabled = true;
            }
        }

        private void StopPorterBreakCountDown()
        {
            LoggingHelper.Log($"StopPorterBreakCountDown invoked at: {DateTime.Now}");
            if (PorterBreakTimer != null)
            {
                PorterBreakTimer.Enabled = false;
                PorterBreakTimer.Stop();
                PorterBreakTimer.Dispose();
                PorterBreakTimer = null;
            }
        }

        // Runs on a timer thread when a break ends. Exceptions are logged here rather than left to
        // escape the callback.
        private void PorterBreakCountDown_Elapsed(object sender, ElapsedEventArgs e)
        {
            LoggingHelper.Log($"PorterBreakCountDown_Elapsed invoked at{DateTime.Now}");

            // Clears the static timer first, so a later break always creates a fresh one.
            StopPorterBreakCountDown();

            if (!DataManager.Instance.Session.IsValid())
                return;

            try
            {
                LoggingHelper.Log($"PorterBreakCountDown_Elapsed trying to restore the status at: {DateTime.Now}");
                var viewModel = new DynamicJobsViewModel();
                var session = DataManager.Instance.Session;
                // The description is lower-cased before comparing, so "Available" also matches. If
                // no status matches, the porter's status is left as it is and no sync is started.
                var available = DataManager.Instance.GetSingleOrDefault<PorterStatus, long>(x => x.description.ToLower() == "available");
                if (available != null)
                {
                    LoggingHelper.Log($"PorterBreakCountDown_Elapsed settings the status and invoking synch at: {DateTime.Now}");
                    viewModel.SetPorterCurrentStatus(available, IsOnline);
                    DataManager.Instance.InvokePorterSynch(IsOnline, false);
                }

            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex);
            }
        }

        // Runs after each completed sync, on create and on an Update action. It has three stages:
        // the alarm, job-change and scheduled-job detection, then the choice of foreground
        // notification. It finishes by storing this check's job and type for the next comparison.
        private void CheckForTaskUpdates()
        {
            var currentJob = DataManager.Instance.GetCurrentTask();
            var scheduledJobs = DataManager.Instance.GetScheduledTasks(currentJob);

            var urgentJob = DataManager.Instance.GetEmergencyTask();

            // A job counts as new until it is accepted. The alarm keeps sounding on every check
            // until both the current job and the emergency job are accepted or gone, and then it
            // is stopped.
            var hasNewJob = currentJob != null && !currentJob.acceptedTask;
            var hasNewUrgentJob = urgentJob != null && !urgentJob.acceptedTask;
            if (hasNewJob || hasNewUrgentJob)
            {
                PlayNotificationSound();

            }
            else
            {
                StopNotificationSound();
            }

            // does the current task differ to the last known task
            var JobChanged = false;
            var NotificationCatpion = "Help Desk running";
            CurrentNotificationType = UpdateType.NoNewTask;

            // Jobs are compared by pkJobTaskId only. For example, last id 10 and current id 12 is
            // a change. A current job of null with a last id of 10 is also a change, and it leads
            // to the Allocation caption below.
            if (currentJob != null && LastKnownJob == null)
            {
                JobChanged = true;
            }
            else if (currentJob != null && LastKnownJob != null && currentJob.pkJobTaskId != LastKnownJob.pkJobTaskId)
            {
                JobChanged = true;
            }
            else if (currentJob == null && LastKnownJob != null)
            {
                JobChanged = true;
            }
            else if (scheduledJobs != null && scheduledJobs.Any())
            {
                // This branch is reached only when the current job did not change. When it did
                // change, the known scheduled ids are neither updated nor cleared.
                try
                {
                    // With no ids on record, any non-empty schedule is announced as new.
                    if (ScheduledJobsIds == null || !ScheduledJobsIds.Any())
                    {
                        ShowNewScheduledJobNotification("New Scheduled Job is available.", true);
                    }
                    else
                    {
                        // For example, with known ids {5, 6} and scheduled {5, 6, 7}, id 7 is
                        // unknown, so a notification is posted.
                        var hasNewJobs = scheduledJobs.Any(x => !ScheduledJobsIds.Any(z => z == x.pkJobTaskId));
                        if (hasNewJobs)
                        {
                            ShowNewScheduledJobNotification("New Scheduled Job is available.", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex);
                }

                if (ScheduledJobsIds == null)
                    ScheduledJobsIds = new List<long>();

                // Ids are appended, so repeats build up, for example {5, 6, 5, 6, 7}. The checks
                // only ask whether an id is present, so repeats do not change the result.
                ScheduledJobsIds.AddRange(scheduledJobs.Select(x => x.pkJobTaskId));
            }
            else if(ScheduledJobsIds == null)
            {
                // With no scheduled jobs, the known ids are emptied. The next scheduled job to
                // appear is then announced through the empty-list branch.
                ScheduledJobsIds = new List<long>();
            }
            else
            {
                ScheduledJobsIds.Clear();
            }

            // The caption overrides apply in order. A priority job replaces the plain new-job
            // text, and a missing current job overrides both. For example, no current job plus an
            // unaccepted emergency job shows "Awaiting allocation".
            if (JobChanged)
            {
                // there is a change in task (or completed) 
                NotificationCatpion = "New Job is available.";
                if (hasNewUrgentJob)
                {
                    NotificationCatpion = "New Priority Job available.";
                }
                CurrentNotificationType = UpdateType.New;
                if (currentJob == null)
                {
                    NotificationCatpion = "Task update, Awaiting allocation";
                    CurrentNotificationType = UpdateType.Allocation;
                }
            }

            // only update the notification if it has changed 
            // (also need to accoutn for notification being selected)
            if (NotificationOpened || CurrentNotificationType != UpdateType.NoNewTask)
            {
                // When the notification was not opened, it is reposted only on a change to New or
                // Allocation. New followed by New, such as two different job ids in a row, does
                // not repost. Sound is on only when the job changed.
                if (!NotificationOpened && CurrentNotificationType != LastNotificationType && CurrentNotificationType != UpdateType.NoNewTask)
                {
                    StartForeground<DynamicJobsActivity>(NotificationCatpion, JobChanged);
                }
                else if (NotificationOpened && CurrentNotificationType != LastNotificationType && CurrentNotificationType == UpdateType.NoNewTask)
                {
                    // During UpdateNotification, a return to NoNewTask from another type reposts
                    // the idle caption without sound.
                    StartForeground<DynamicJobsActivity>(NotificationCatpion, JobChanged);
                }
            }

            // capture the last job so that we can check if future checks result in a change ..
            LastKnownJob = currentJob;
            // Stored whether or not a notification was posted, so the next check compares against
            // this one.
            LastNotificationType = CurrentNotificationType;
        }

        // The flag is set only for this one check and cleared afterwards.
        private void UpdateNotification()
        {
            NotificationOpened = true;
            CheckForTaskUpdates();
            NotificationOpened = false;
        }

        // Posted outside the foreground notification, on its own channel and with no tap action.
        private void ShowNewScheduledJobNotification(string NotificationCatpion, bool EnableSoundAndVibration)
        {
            string channelId = "com.renralia.portertracking.sheduledjob";

            var builder = new NotificationCompat.Builder(this, channelId)
                       .SetContentTitle("Help Desk")
                       .SetContentText(NotificationCatpion)
                       .SetSmallIcon(Resource.Drawable.AppIcon)
                       .SetLargeIcon(global::Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.AppIcon));

            var notification = builder.Build();

            // Sound and vibration set on the Notification object apply before Android O. From O
            // onwards, the channel's settings govern them instead.
            if (EnableSoundAndVibration)
            {
                notification.Defaults |= NotificationDefaults.Vibrate;
                notification.Sound = GetNotificationSoundURI();
            }
            // The channel is created on every post. Creating a channel that already exists does
            // not change its importance.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationManager notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
                NotificationChannel channel = new NotificationChannel("com.renralia.portertracking.sheduledjob", "Help Desk", NotificationImportance.Default);
                notificationManager.CreateNotificationChannel(channel);
                notificationManager.Notify(NotificationMessageId, notification);
            }
            else
            {
                NotificationManager notificationManager = GetSystemService(NotificationService) as NotificationManager;
                notificationManager.Notify(NotificationMessageId, notification);
            }
        }

        // Built the same way as the scheduled-job notification, on a messaging channel. It uses
        // the same NotificationMessageId, so the two replace each other.
        private void ShowMessageNotification(string NotificationCatpion, bool EnableSoundAndVibration)
        {
            string channelId = "com.renralia.portertracking.messaging";

            var builder = new NotificationCompat.Builder(this, channelId)
                       .SetContentTitle("Help Desk Message")
                       .SetContentText(NotificationCatpion)
                       .SetSmallIcon(Resource.Drawable.AppIcon)
                       .SetLargeIcon(global::Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.AppIcon));

            var notification = builder.Build();

            if (EnableSoundAndVibration)
            {
                notification.Defaults |= NotificationDefaults.Vibrate;
                notification.Sound = GetNotificationSoundURI();
            }
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationManager notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
                NotificationChannel channel = new NotificationChannel("com.renralia.portertracking.messaging", "Help Desk Message", NotificationImportance.Default);
                notificationManager.CreateNotificationChannel(channel);
                notificationManager.Notify(NotificationMessageId, notification);
            }
            else
            {
                NotificationManager notificationManager = GetSystemService(NotificationService) as NotificationManager;
                notificationManager.Notify(NotificationMessageId, notification);
            }
        }

        // T is the activity opened when the notification is tapped. Reposting with the same
        // NotificationId replaces the current foreground notification rather than adding another.
        private void StartForeground<T>(string NotificationCatpion, bool EnableSoundAndVibration)
        {
            NotificationOpened = false;
            string channelId = "com.renralia.portertracking";

            // Request code 0 with UpdateCurrent reuses one PendingIntent across posts and updates
            // it to the latest target activity.
            var pendingIntent = PendingIntent.GetActivity(ApplicationContext, 0, new Intent(ApplicationContext, typeof(T)), PendingIntentFlags.UpdateCurrent);

            var builder = new NotificationCompat.Builder(this, channelId)
                       .SetContentIntent(pendingIntent)
                       .SetContentTitle("Help Desk")
                       .SetContentText(NotificationCatpion)
                       .SetSmallIcon(Resource.Drawable.AppIcon)
                       .SetLargeIcon(global::Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.AppIcon));

            var notification = builder.Build();

            if (EnableSoundAndVibration)
            {
                notification.Defaults |= NotificationDefaults.Vibrate;
                notification.Sound = GetNotificationSoundURI();
            }

            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
                NotificationChannel channel = new NotificationChannel("com.renralia.portertracking", "Help Desk", NotificationImportance.Default);
                notificationManager.CreateNotificationChannel(channel);
                notificationManager.Notify(NotificationId, notification);

            }
            notification.SetLatestEventInfo(ApplicationContext, "Help Desk", NotificationCatpion, pendingIntent);
            // Promotes the service to the foreground with this notification, which is also what
            // updates the text on later calls.
            StartForeground(NotificationId, notification);
        }
        //Binds a service when an activity wants to bind to it
        public override IBinder OnBind(Intent intent)
        {
            //No-op
            return null;
        }


        // try and ensure that the service continues to run when the screen locks etc
        private void AquireWakeLock()
        {
            // A partial wake lock keeps the CPU running while the screen is off.
            var pm = (PowerManager)GetSystemService(PowerService);
            if (wakeLock == null)
            {
                // Created only when none is held. ReleaseWakeLock sets it to null, so the next
                // start creates a fresh lock.
                wakeLock = pm.NewWakeLock(WakeLockFlags.Partial, "PartialWakeLockTag");
                // Not reference counted, as the wifi lock: a repeated start needs no release of
                // its own.
                wakeLock.SetReferenceCounted(false);
            }
            wakeLock.Acquire();
        }

        private void ReleaseWakeLock()
        {
            // The null check makes a second release, such as a stop followed by OnDestroy, do
            // nothing.
            if (wakeLock == null)
                return;

            wakeLock.Release();
            wakeLock = null;
        }

        private void AquireWifiLock()
        {
            // WifiMode.Full keeps the Wi-Fi radio active while the lock is held.
            if (wifiLock == null)
            {
                // The lock is created once and then reused. Reference counting is turned off, as
                // otherwise each Acquire would need its own Release.
                wifiLock = wifiManager.CreateWifiLock(global::Android.Net.WifiMode.Full, "xamarin_wifi_lock");
                wifiLock.SetReferenceCounted(false);
            }

            wifiLock.Acquire();
        }

        private void ReleaseWifiLock()
        {
            if (wifiLock == null)
                return;

            wifiLock.Release();
            wifiLock = null;
        }

        /// <summary>
        /// Handles the UrgentTask and Alarm Sounds
        /// </summary>
        private void InitMediaPlayer()
        {
            // is this the first time we have swithced on the alarm..
 
            if (ringtonePlayer == null)
            {
                // With the silent-alarm setting on, no ringtone is created. PlayNotificationSound
                // then plays nothing but still starts the vibration.
                if (!PorterTracking.Core.AppConfig.SilentAlarmSound)
                {
                    // played only once 
                    try
                    {
                        // The alert tone is read from the user preference only here.
                        // ringtonePlayer is never set back to null, so the tone chosen at creation
                        // is kept for the life of the process.
                        ringtonePlayer = RingtoneManager.GetRingtone(ApplicationContext, GetAlertSoundURI());

                    }
                    catch (Exception ex)
                    {
                        LoggingHelper.Log(ex);
                    }
                }
            }
            else
            {
                // just stop the sound
                try
                {
                    // An existing shared ringtone is stopped, so a newly created service starts
                    // silent until CheckForTaskUpdates decides otherwise.
                    ringtonePlayer.Stop();
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex);
                }
            }
        }

        private void PlayNotificationSound()
        {
            try
            {
                // may have been cancelled, but is it REALLY ?
                if (ringtonePlayer != null)
                {
                    ringtonePlayer.Play();
                }
                else
                {
                    // Tries to create the ringtone again, for example after an earlier failure.
                    // The null-conditional covers the case where creation still yields nothing.
                    InitMediaPlayer();
                    ringtonePlayer?.Play();
                }
                //  Should we vibrate?
                StartVibrateTimer();
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex);
            }
        }

        private void StopNotificationSound()
        {
            try
            {
                if (ringtonePlayer != null)
                {
                    ringtonePlayer.Stop();
                }
                // stop the vibrator ..
                StopVibrateTimer();
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex);
            }
        }

        private void StartVibrateTimer()
        {
            // The preference is checked each time the alarm starts, so a change takes effect on
            // the next alarm.
            if (!IsTaskVibrationEnabled())
                return;

            if (TaskVibrateTimer == null)
            {
                // The period is twice VibrateInterval, and each tick vibrates for VibrateInterval.
                // For example, 500 gives 500 ms of vibration every 1000 ms, with the first
                // vibration after a full period.
                TaskVibrateTimer = new Timer(AppConfig.VibrateInterval * 2);
                TaskVibrateTimer.AutoReset = true;
                TaskVibrateTimer.Elapsed += TaskVibrate_Elapsed;
                TaskVibrateTimer.Start();
            }
            else
            {
                TaskVibrateTimer.Enabled = true;
            }
        }

        private void StopVibrateTimer()
        {
            if (TaskVibrateTimer != null)
            {
                TaskVibrateTimer.Enabled = false;
                TaskVibrateTimer.Stop();
                TaskVibrateTimer.Dispose();
                TaskVibrateTimer = null;
            }
        }
        private void TaskVibrate_Elapsed(object sender, ElapsedEventArgs e)
        {
            var vibrator = CrossVibrate.Current;
            vibrator.Vibration(TimeSpan.FromMilliseconds(PorterTracking.Core.AppConfig.VibrateInterval));
        }
        // An empty AlertTone preference falls back to the system default alarm sound. Otherwise
        // the stored string is parsed as a URI.
        private global::Android.Net.Uri GetAlertSoundURI()
        {
            // retrieve the user preferences
            var prefs = DataManager.Instance.GetCurrentUserPreference();
            if (string.IsNullOrEmpty(prefs.AlertTone))
            {
                return RingtoneManager.GetDefaultUri(RingtoneType.Alarm);
            }
            else
            {
                return global::Android.Net.Uri.Parse(prefs.AlertTone);
            }
        }

        private global::Android.Net.Uri GetNotificationSoundURI()
        {
            // retrieve the user preferences
            var prefs = DataManager.Instance.GetCurrentUserPreference();
            // Read on every notification post, so a changed notification tone applies from the
            // next notification.
            if (string.IsNullOrEmpty(prefs.NotificationTone))
            {
                return RingtoneManager.GetDefaultUri(RingtoneType.Notification);
            }
            else
            {
                return global::Android.Net.Uri.Parse(prefs.NotificationTone);
            }
        }

        private bool IsTaskVibrationEnabled()
        {
            // retrieve the user preferences
            var prefs = DataManager.Instance.GetCurrentUserPreference();
            // Read from the current user's stored preferences on each call.
            return prefs.VibrateOnTask;
        }
    }
}
