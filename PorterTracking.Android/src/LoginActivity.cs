/*
 * Runs the app's login screen. On creation it fills in the version and server labels and checks
 * Google Play Services. On each resume it fetches initial or user data from the web service when
 * online, and restarts a periodic timer that shows or clears an offline icon in the options menu.
 * A login tap may first send the user to the battery-optimisation settings, then asks whether to
 * continue offline, and PerformLogin runs a chain of checks before loading the session. Online
 * logins request porter data and open the jobs screen only when the view model raises its
 * synchronise-finished event; offline logins open it at once. The settings menu leads to chained
 * dialogs for sounds, site configuration, logs and about, and ringtone picks come back through
 * OnActivityResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using AlertDialog = Android.Support.V7.App.AlertDialog;

using PorterTracking.Core;

namespace PorterTracking.Android
{
    /// <summary>
    /// MainLauncher makes this the entry activity, and SingleInstance launch mode keeps a single
    /// instance of it in its own task.
    /// </summary>
    [Activity(Label = "Porter Tracking", MainLauncher = true, LaunchMode = global::Android.Content.PM.LaunchMode.SingleInstance)]
    public class LoginActivity : ActivityContoller<LoginViewModel>
    {
        #region Members

        #region UI Components

        /// <summary>
        /// Bound in InitInterfaceViews; the login button also serves as the anchor view for the
        /// permission Snackbars.
        /// </summary>
        Button LoginButton;
        /// <summary>
        /// Its text is copied into the about dialog, so it must be set in OnCreate before that
        /// dialog can be opened.
        /// </summary>
        TextView VersionLabel;
        TextView ServerLabel;
        EditText UsernameText;
        EditText PasswordText;
        /// <summary>
        /// Captured in OnCreateOptionsMenu and null until the menu is built; UpdateOnlineStatus
        /// skips the icon update while it is null.
        /// </summary>
        IMenu Menus;

        #endregion

        #region Private

        #region Constants

        /// <summary>
        /// Request codes passed to StartActivityForResult by ShowRingtonePicker and matched in
        /// OnActivityResult to tell a notification-tone pick from an alert-tone pick, so they must
        /// differ from each other and from the activity's other request codes.
        /// </summary>
        const int CODE_INTENT_SOUND_NOTIFICATION_PICK = 5968;
        const int CODE_INTENT_SOUND_ALERT_PICK = 5969;

        #endregion

        /// <summary>
        /// Makes OnResume request the full init data only on the first online resume; later resumes
        /// refresh users only when the flag allows it. ApplySiteConfigChanges also clears it after
        /// making its own request.
        /// </summary>
        private bool FirstRun = true;

        /// <summary>
        /// Static, so one timer reference is shared across instances; InitStatusUpdateTimer stops
        /// any existing timer before replacing it.
        /// </summary>
        protected static System.Timers.Timer OnlineStatusTimer { get; set; }

        /// <summary>
        /// Request code for the storage permission request, matched in OnRequestPermissionsResult.
        /// </summary>
        private int REQUEST_READ_EXTERNAL_STORAGE = 9119;

        #endregion
        #endregion

        #region Methods

        #region General

        /// <summary>
        /// The base call runs first, and InitInterfaceViews binds the fields before any label is
        /// set. The result of IsPlayServicesAvailable is not used here; the check matters only for
        /// the alert it may show.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
            InitInterfaceViews(Resource.Layout.Login);

            // Flag 0 asks for no optional package details, since only VersionName is read.
            PackageInfo pInfo = _Context.PackageManager.GetPackageInfo(_Context.PackageName, 0);

            VersionLabel.Text = string.Format("Version {0}", pInfo.VersionName);

            LoggingHelper.Log(string.Format("Version {0}", pInfo.VersionName), LoggingHelper.Type.Info);

            IsPlayServicesAvailable();

            ServerLabel.Text = ViewModel.GetConnectedToInfo();
        }

        /// <summary>
        /// Handles the answer to the storage permission request. A single granted result retries
        /// the login. A denial, or an empty result array from a cancelled request, shows the
        /// rationale briefly. Any other request code goes to the base class.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == REQUEST_READ_EXTERNAL_STORAGE)
            {
                if (grantResults.Length == 1 && grantResults[0] == Permission.Granted)
                {
                    PerformLogin();
                }
                else
                {
                    Snackbar.Make(LoginButton, Resource.String.permission_rationale_write_external_storage, Snackbar.LengthShort).Show();
                }
            }
            else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        /// <summary>
        /// Returns false when it has just opened the system prompt to exempt the app from battery
        /// optimisation, so the caller stops the login. Returns true below Android M, when both the
        /// system and the saved preference show the exemption, or after logging an exception.
        /// Example: the system reports the app exempt but the preference says false, so the prompt
        /// opens, the preference is saved as true and false is returned; the next tap then returns
        /// true.
        /// </summary>
        public bool SetDozeOptimization()
        {
            try
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    Intent intent = new global::Android.Content.Intent();
                    String packageName = PackageName;
                    global::Android.OS.PowerManager pm = (global::Android.OS.PowerManager)GetSystemService(global::Android.Content.Context.PowerService);

                    UserPreferences currentUserPref = DataManager.Instance.GetCurrentUserPreference();
                    bool isIgnoringBatteryOptimizations = currentUserPref != null && currentUserPref.IsIgnoringBatteryOptimizations;

                    // The prompt is skipped only when both conditions hold; if either is false it
                    // opens.
                    if (!(pm.IsIgnoringBatteryOptimizations(packageName) && isIgnoringBatteryOptimizations))
                    {
                        intent.SetAction(global::Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations);
                        intent.SetData(global::Android.Net.Uri.Parse("package:" + packageName));
                        StartActivity(intent);
                        // The flag is set once the prompt has been launched, whatever the user
                        // then chooses there.
                        currentUserPref.IsIgnoringBatteryOptimizations = true;

                        // The stored record is deleted by Id before saving, so the store keeps one
                        // copy of the updated preference.
                        DataManager.Instance.DeleteItem<UserPreferences, long>(currentUserPref.Id);
                        ViewModel.SaveUserPreferences(currentUserPref);

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            return true;
        }

        /// <summary>
        /// Returns true only when Play Services reports success. For errors the user can resolve,
        /// it shows an alert with the code and its description. Other errors return false without
        /// telling the user.
        /// </summary>
        bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    string errorDescription = GoogleApiAvailability.Instance.GetErrorString(resultCode);
                    ShowAlertOK(string.Format("There is a problem with Google Play Services on this device: {0} - {1}", resultCode, errorDescription), true);
                }
                
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stopping the timer here and in OnPause keeps it from touching the menu while the screen
        /// is not in front; OnResume creates a fresh one.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            StopOnlineStatusTimer();
        }

        protected override void OnPause()
        {
            base.OnPause();

            StopOnlineStatusTimer();
        }

        /// <summary>
        /// With the Appstore site it only shows the configuration prompt. Otherwise, online resumes
        /// request init data the first time and users afterwards, but only with the
        /// UpdateUserLoginOnResume flag; offline resumes request nothing.
        /// </summary>
        protected override void OnResume()
		{
			base.OnResume();            

            if (AppConfig.CurrentSite != WebServicesConfig.DeploySite.Appstore)
            {
                if (IsOnline && FirstRun)
                {
                    ViewModel.RequestInitDataFromWebservice();
                    FirstRun = false;
                }
                else if (IsOnline && AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UpdateUserLoginOnResume))
                {
                    ViewModel.RequestUsersFromWebservice(false);
                }
            }
            else
            {
                ShowAppstoreConfigWarning();
            }

            // Both run in every branch, and the immediate update sets the icon without waiting one
            // timer interval.
            InitStatusUpdateTimer();
            UpdateOnlineStatus();
        }

        /// <summary>
        /// ShowSoundConfigDialog dismissed its dialog before launching the picker, so any result,
        /// including a cancelled pick or another request code, reopens a fresh sound dialog that
        /// shows the current tones.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                case CODE_INTENT_SOUND_NOTIFICATION_PICK:
                    if (resultCode == Result.Ok)
                    {
                        // The picked URI is null when the user chooses no sound; the tone kept is
                        // then left as it was.
                        var songUri = data.GetParcelableExtra(RingtoneManager.ExtraRingtonePickedUri);
                        if (songUri != null)
                        {
                            ViewModel.SavePickedNotificationSound(songUri.ToString());
                        }
                    }
                    break;

                case CODE_INTENT_SOUND_ALERT_PICK:
                    if (resultCode == Result.Ok)
                    {
                        var songUri = data.GetParcelableExtra(RingtoneManager.ExtraRingtonePickedUri);
                        if (songUri != null)
                        {
                            ViewModel.SavePickedAlertSound(songUri.ToString());
                        }
                    }
                    break;
            }

            ShowSoundConfigDialog();
        }

        #endregion

        #region Events
        /// <summary>
        /// Subscribes to the two synchronisation events; UnregisterEvents removes the same
        /// handlers, so re-registering does not make them fire twice.
        /// </summary>
        public override void RegisterEvents()
        {
            base.RegisterEvents();

            ViewModel.PorterSynchroniseFinished += ViewModel_PorterSynchroniseFinished;
            ViewModel.PorterSynchroniseFinishedWithErrors += ViewModel_PorterSynchroniseFinishedWithErrors;
        }

        public override void UnregisterEvents()
        {
            base.UnregisterEvents();

            ViewModel.PorterSynchroniseFinished -= ViewModel_PorterSynchroniseFinished;
            ViewModel.PorterSynchroniseFinishedWithErrors -= ViewModel_PorterSynchroniseFinishedWithErrors;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Must be called with the layout before any view field is read; each call attaches the
        /// login click handler again.
        /// </summary>
        public override void InitInterfaceViews(int Layout)
        {
            base.InitInterfaceViews(Layout);

            LoginButton = FindViewById<Button>(Resource.Id.loginButton);
            VersionLabel = FindViewById<TextView>(Resource.Id.version);
            UsernameText = FindViewById<EditText>(Resource.Id.usernameText);
            PasswordText = FindViewById<EditText>(Resource.Id.passwordText);
            ServerLabel = FindViewById<TextView>(Resource.Id.serverLbl);
 
            LoginButton.Click += LoginButton_Click;
        }

        /// <summary>
        /// Keeps the menu so the timer-driven status update can find the offline icon item.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.login_menu, menu);
            Menus = menu;

            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Returns true for every item, including ones with no case, so the base handling is never
        /// reached.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.GetInitData:
                    GetInitialConfigData();
                    break;

                case Resource.Id.menu_settings:
                    ShowSettingsDialog();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Checked in order: an Appstore site shows the configuration prompt, no connection shows
        /// an alert, and only then is config data requested.
        /// </summary>
        public void GetInitialConfigData()
        {
            if (AppConfig.CurrentSite == WebServicesConfig.DeploySite.Appstore)
            {
                ShowAppstoreConfigWarning();
            }
            else if (!IsOnline)
            {
                ShowAlertOK("Please ensure the device has an active internet connection and try again.", true);
            }
            else
            {
                ViewModel.RequestInitialConfigDataFromWebservice();
            }
        }

        #endregion

        #region Events Responce

        /// <summary>
        /// Clears the busy flag and the HUD first, then shows the errors on the UI thread because
        /// the event may arrive on another thread. If even the fallback alert fails, that failure
        /// is only logged.
        /// </summary>
        private void ViewModel_PorterSynchroniseFinishedWithErrors(object sender, EventArgs e)
        {
            ViewModel.IsBusy = false;
            HideHUD();

            RunOnUiThread(() =>
            {
                try
                {
                    //Present errors
                    ShowSynchErrorsDialog();
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);

                    try
                    {
                        ShowAlertOK("Ops, something went wrong while downloading data. Please try again or contact support.", true);
                    }
                    catch (Exception ex2)
                    {
                        LoggingHelper.Log(ex2, LoggingHelper.Type.Exception);
                    }
                }
            });
        }

        /// <summary>
        /// Raised after the porter synchronisation started in PerformLogin; the session is updated
        /// with the username still in the box before the jobs screen opens.
        /// </summary>
        private void ViewModel_PorterSynchroniseFinished(object sender, EventArgs e)
        {
            ViewModel.UpdateSession(UsernameText.Text, IsOnline); 
            PresentDynamicJobsActivity();
        }

        /// <summary>
        /// The battery prompt comes first; if it opened, the login stops and the user must tap
        /// again. When offline, Yes continues the login and No just closes the dialog.
        /// </summary>
        private void LoginButton_Click(object sender, EventArgs e)
        {
            if (SetDozeOptimization() == false)
                return;

            if (!IsOnline)
            {
                var builder = new AlertDialog.Builder(_Context);
                builder.SetTitle("Help Desk");
                builder.SetMessage("No active internet connection detected, continue offline?");
                builder.SetPositiveButton("Yes", (senderAlert, args) =>
                {
                    PerformLogin();
                });

                builder.SetNegativeButton("No", (senderAlert, args) =>
                {
                });

                Dialog dialog = builder.Create();
                dialog.Show();
                
                return;
            }

            PerformLogin();
        }

        #endregion

        #region Login

        /// <summary>
        /// Returns true when read-external-storage is already granted. Otherwise it starts the
        /// request and returns false: behind a Snackbar whose OK action asks when a rationale
        /// should be shown, or directly when not. The answer arrives in OnRequestPermissionsResult,
        /// which calls PerformLogin on a grant.
        /// </summary>
        bool HasStoragePermitions()
        {
            string[] requiredPermissions =
            {
                global::Android.Manifest.Permission.ReadExternalStorage,
            };

            if (ContextCompat.CheckSelfPermission(this, global::Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted)
            {
                if (global::Android.Support.V4.App.ActivityCompat.ShouldShowRequestPermissionRationale(this, global::Android.Manifest.Permission.ReadExternalStorage))
                {
                    Snackbar.Make(LoginButton, Resource.String.permission_rationale_write_external_storage, Snackbar.LengthIndefinite).SetAction("OK", delegate
                    {
                        global::Android.Support.V4.App.ActivityCompat.RequestPermissions(this, requiredPermissions, REQUEST_READ_EXTERNAL_STORAGE);
                    }).Show();
                }
                else
                {
                        global::Android.Support.V4.App.ActivityCompat.RequestPermissions(this, requiredPermissions, REQUEST_READ_EXTERNAL_STORAGE);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks run in this order: no synchronisation in progress, config data present, username,
        /// password, credentials, and for offline logins a valid stored session. The first failed
        /// check shows one alert and stops. Example: offline with the right password but no valid
        /// session gives the expired-session alert; online logins skip the session check.
        /// </summary>
        void PerformLogin()
        {
            if (ViewModel.IsSynchronising)
            {
                ShowAlertOK("Please wait for all data to synchronise and try again", true);
                return;
            }

            if (!ViewModel.HasConfigData())
            {
                ShowAlertOK("Initial configuration data is missing. Please ensure you have an active internet connection and synchronise data.", true);
                return;
            }


            if (string.IsNullOrEmpty(UsernameText.Text))
            {
                ShowAlertOK("Please enter a Username", true);
                return;
            }

            if (string.IsNullOrEmpty(PasswordText.Text))
            {
                ShowAlertOK("Please enter a Password", true);
                return;
            }

            if (!ViewModel.Login(UsernameText.Text, PasswordText.Text))
            {
                ShowAlertOK("Username/Password incorrect", true);
                return;
            }

            if (!ViewModel.IsSessionValid(UsernameText.Text) && !IsOnline)
            {
            ShowAlertOK("Offline login session has expired or doesnt exist. Please login online with an active internet connection", true);
                return;
            }

            // Online logins request porter data, and the jobs screen opens later from
            // ViewModel_PorterSynchroniseFinished; offline logins open it here.
            ViewModel.LoadSession(UsernameText.Text, IsOnline);
            LoggingHelper.Log(string.Format("Logged in as {0}", UsernameText.Text), LoggingHelper.Type.Info);

            if (IsOnline)
            {
                ViewModel.RequestPorterDataFromWebservice();
            }
            else
            {
                PresentDynamicJobsActivity();
            }
        }

        /// <summary>
        /// Also called from the synchronisation event, so the data call runs on the calling thread
        /// while clearing the password and starting DynamicJobsActivity run on the UI thread. The
        /// intent carries ShouldInitializeFireBase set to true.
        /// </summary>
        private void PresentDynamicJobsActivity()
        {
            DataManager.Instance.AddDummyData();

            RunOnUiThread(() =>
            {
                PasswordText.Text = string.Empty;
                var dynamicJobsIntent = new Intent(this, typeof(DynamicJobsActivity));
                dynamicJobsIntent.PutExtra("ShouldInitializeFireBase", true);
                StartActivity(dynamicJobsIntent);
            });
        }

        #endregion


        #region Menu Dialog

        /// <summary>
        /// Maps fixed keys to resource ids as strings for GetSettingsItems; Dictionary.Add throws
        /// on a repeated key, so every key added here must be distinct.
        /// </summary>
        private Dictionary<string, string> GetIconDictionary()
        {
            Dictionary<string, string> IconDict = new Dictionary<string, string>();
            IconDict.Add("AppLogs", Resource.Drawable.icon_error.ToString());
            IconDict.Add("Services", Resource.Mipmap.webservices.ToString());
            IconDict.Add("Proxy", Resource.Drawable.icon_proxy.ToString());
            IconDict.Add("Feedback", Resource.Drawable.icon_feedback.ToString());
            IconDict.Add("About", Resource.Drawable.icon_about.ToString());
            IconDict.Add("Cancel", Resource.Drawable.icon_cancel.ToString());
            IconDict.Add("Sounds", Resource.Mipmap.sound.ToString());

            return IconDict;
        }

        /// <summary>
        /// Builds a list dialog in which one tap dispatches the chosen item and dismisses the
        /// dialog. If the list view is not in the inflated layout, it logs a warning and shows
        /// nothing.
        /// </summary>
        void ShowSettingsDialog()
        {
            View layout = LayoutInflater.Inflate(Resource.Layout.ItemSelection, null);

            //Setup
            ItemSelectionView LocView = layout.FindViewById<ItemSelectionView>(Resource.Id.settingsActionView);

            if (LocView == null)
            {
                LoggingHelper.Log("Inside ShowSettingsDialog , LocView is null!", LoggingHelper.Type.Warning);
                return;
            }

            LocView.UseItemIcon = true;
            LocView.OneClickSelect = true;
            LocView.HideSelectionButtons(true);
            LocView.SetTitle("Configurations");

            LocView.SetAdapterItems(ViewModel.GetSettingsItems(GetIconDictionary()), false);

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetCancelable(true);
            builder.SetView(layout);
            var _dialog = builder.Create();

            LocView.ItemClick += (sender, e) =>
            {
                SettingsItemSelected(LocView.GetSelectedItem());
                _dialog.Dismiss();
            };

            _dialog.Show();
        }

        /// <summary>
        /// Matches the exact displayed Title text, so these strings must agree with the titles
        /// GetSettingsItems produces; a title with no case does nothing.
        /// </summary>
        private void SettingsItemSelected(PorterTracking.Core.CheckBox_ListItem Item)
        {
            switch (Item.Title)
            {
                case "Application Logs":
                    StartActivity(typeof(ApplicationLogsActivity));
                    break;

                case "Sound Configurations":
                    ShowSoundConfigDialog();
                    break;

                case "Site Configuration":
                    ShowWebservicesConfigurationDialog();
                    break;

                case "Services":
                    break;

                case "Proxy":
                    break;

                case "Feedback":
                    break;

                case "About":
                    ShowAboutDialog();
                    break;
            }
        }


        /// <summary>
        /// Sound configuration
        /// </summary>
        void ShowSoundConfigDialog()
        {
            // When the DisableSoundConfigs flag is set, the alert's OK leads back to the settings
            // dialog instead of opening the sound settings.
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.DisableSoundConfigs))
            {
                Action DialogResponseAction = () =>
                            {
                                ShowSettingsDialog();
                            };

                ShowAlertOKWithAction("This feature is disabled for your site.", DialogResponseAction, "OK");
                return;
            }


            View layout = LayoutInflater.Inflate(Resource.Layout.SoundConfig, null);

            Button CancelButton = layout.FindViewById<Button>(Resource.Id.SoundConfigCancelButton);
            Button SetAlertToneBtn = layout.FindViewById<Button>(Resource.Id.setAlertToneBtn);
            Button SetNotificationToneBtn = layout.FindViewById<Button>(Resource.Id.setNotificationToneBtn);
            CheckBox VibrateOnTaskAlocationCheckBox = layout.FindViewById<CheckBox>(Resource.Id.vibrateOnTaskAlocationCheckBox);
            TextView NotificationToneValue = layout.FindViewById<TextView>(Resource.Id.notificationToneValue);
            TextView AlertToneValue = layout.FindViewById<TextView>(Resource.Id.alertToneValue);

            // Loaded once; the checkbox handler changes and saves this same object on every
            // toggle.
            UserPreferences Preferences = ViewModel.GetCurrentUserPreference();

            VibrateOnTaskAlocationCheckBox.Checked = Preferences.VibrateOnTask;
            // An empty saved tone shows the system default title for its type.
            AlertToneValue.Text = string.IsNullOrEmpty(Preferences.AlertTone) ? GetDefaultSoundTitleForType(RingtoneType.Alarm) : GetDefaultSoundTitleForURI(Preferences.AlertTone, RingtoneType.Alarm);
            NotificationToneValue.Text = string.IsNullOrEmpty(Preferences.NotificationTone) ? GetDefaultSoundTitleForType(RingtoneType.Notification) : GetDefaultSoundTitleForURI(Preferences.NotificationTone, RingtoneType.Notification);

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            // Not cancelable, so the user leaves through Cancel, which goes back to settings, or
            // through a tone button, which goes to the picker and then back here via
            // OnActivityResult.
            builder.SetCancelable(false);
            builder.SetView(layout);
            var _dialog = builder.Create();

            VibrateOnTaskAlocationCheckBox.CheckedChange += (sender, e) =>
                    {
                        Preferences.VibrateOnTask = VibrateOnTaskAlocationCheckBox.Checked;
                        ViewModel.SaveUserPreferences(Preferences);
                    };


            // Dismissed before the picker launches; OnActivityResult builds a new dialog so the
            // labels show the newly chosen tone.
            SetNotificationToneBtn.Click += (sender, e) =>
            {
                _dialog.Dismiss();
                ShowRingtonePicker(RingtoneType.Notification, "Select ringtone for notifications:", CODE_INTENT_SOUND_NOTIFICATION_PICK);
            };

            SetAlertToneBtn.Click += (sender, e) =>
            {
                _dialog.Dismiss();
                ShowRingtonePicker(RingtoneType.Alarm, "Select ringtone for Alerts:", CODE_INTENT_SOUND_ALERT_PICK);
            };

            CancelButton.Click += (sender, e) =>
            {
                _dialog.Dismiss();
                ShowSettingsDialog();
            };

            _dialog.Show();
        }

        /// <summary>
        /// Both the default and the existing URI are set to the system default for the type, so the
        /// picker opens with the default selected rather than the saved tone. The silent entry is
        /// hidden and the default entry is shown. The request code routes the result in
        /// OnActivityResult.
        /// </summary>
        void ShowRingtonePicker(RingtoneType rtype, string rTitle, int requestcode)
        {
            Intent intent = new Intent(RingtoneManager.ActionRingtonePicker);
            intent.PutExtra(RingtoneManager.ExtraRingtoneTitle, rTitle);
            intent.PutExtra(RingtoneManager.ExtraRingtoneType, (int)rtype);
            intent.PutExtra(RingtoneManager.ExtraRingtoneDefaultUri, RingtoneManager.GetDefaultUri(rtype));
            intent.PutExtra(RingtoneManager.ExtraRingtoneExistingUri, RingtoneManager.GetDefaultUri(rtype));
            intent.PutExtra(RingtoneManager.ExtraRingtoneShowSilent, false);
            intent.PutExtra(RingtoneManager.ExtraRingtoneShowDefault, true);
            StartActivityForResult(intent, requestcode);

        }

        /// <summary>
        /// Falls back to the type's default title for an empty string; otherwise it returns the
        /// title of the ringtone that the URI resolves to.
        /// </summary>
        string GetDefaultSoundTitleForURI(string UriString, RingtoneType rtype)
        {
            if (string.IsNullOrEmpty(UriString))
            {
                return GetDefaultSoundTitleForType(rtype);
            }

            var songUri = global::Android.Net.Uri.Parse(UriString);
            var ringtone = RingtoneManager.GetRingtone(this, songUri);
            return ringtone.GetTitle(this);
           
        }

        /// <summary>
        /// Looks up the default ringtone URI for the type and returns that ringtone's title.
        /// </summary>
        string GetDefaultSoundTitleForType(RingtoneType rtype)
        {
            var songUri = RingtoneManager.GetDefaultUri(rtype);
            var ringtone = RingtoneManager.GetRingtone(this, songUri);
            return ringtone.GetTitle(this);
        }

        /// <summary>
        /// About Dialog
        /// </summary>
        void ShowAboutDialog()
        {
            // Copies the login screen's version text into the dialog. OK returns to the settings
            // dialog, and tapping the link text opens a fixed web address in a viewer activity.
            View layout = LayoutInflater.Inflate(Resource.Layout.AboutDialog, null);

            Button okButton = layout.FindViewById<Button>(Resource.Id.okButton);
            TextView VersionLabel = layout.FindViewById<TextView>(Resource.Id.version);
            TextView linkTextView = layout.FindViewById<TextView>(Resource.Id.linkTextView);
            VersionLabel.Text = this.VersionLabel.Text;

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetView(layout);
            var _dialog = builder.Create();

            okButton.Click += (sender, e) =>
            {
                _dialog.Dismiss();
                ShowSettingsDialog();
            };

            linkTextView.Click += (a, b) =>
            {
                var uri = global::Android.Net.Uri.Parse("http://www.Renralia.example");
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };

            _dialog.Show();
        }

        /// <summary>
        /// Site Config
        /// </summary>

        void ShowAppstoreConfigWarning()
        {
            // OK opens the site configuration dialog, where the site id can be entered.
            Action DialogResponseAction = () =>
            {
                ShowWebservicesConfigurationDialog();
            };

            ShowAlertOKWithAction("Unconfigured client. Configure now?", DialogResponseAction, "OK");
        }

        /// <summary>
        /// An empty id leaves the dialog open with no action. An id that converts to the Appstore
        /// site is rejected as invalid. Otherwise the id is stored under ACTIVE_SITE, the changes
        /// are applied and the dialog closes.
        /// </summary>
        void ShowWebservicesConfigurationDialog()
        {
            View layout = LayoutInflater.Inflate(Resource.Layout.SiteConfiguration, null);

            Button cancelButton = layout.FindViewById<Button>(Resource.Id.cancelButton);
            Button okButton = layout.FindViewById<Button>(Resource.Id.SoundConfigCancelButton);
            var SiteIdEditText = layout.FindViewById<global::Android.Support.Design.Widget.TextInputEditText>(Resource.Id.siteIdTextEdit);

            global::Android.Support.V7.App.AlertDialog.Builder builder = new global::Android.Support.V7.App.AlertDialog.Builder(_Context);
            builder.SetCancelable(false);
            builder.SetView(layout);
            Dialog dialog = builder.Create();

            cancelButton.Click += (sender, e) =>
            {
                dialog.Dismiss();
            };

            okButton.Click += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(SiteIdEditText.Text))
                {
                    WebServicesConfig.DeploySite Site = AppConfig.ConvertStringToDeploySite(SiteIdEditText.Text);
                    if (Site == WebServicesConfig.DeploySite.Appstore)
                    {
                        ShowAlertOK("Invalid Id", true);
                        return;
                    }

                    MainApplication.SaveStringToPreference("ACTIVE_SITE", SiteIdEditText.Text);

                    ApplySiteConfigChanges();

                    dialog.Dismiss();
                }
            };

            dialog.Show();
        }

        /// <summary>
        /// Resets the web service manager, the database data and the config dictionaries for the
        /// new site, then refreshes the server label. After a delay it requests init data and
        /// clears FirstRun, so the next OnResume does not repeat the request.
        /// </summary>
        void ApplySiteConfigChanges()
        {
            //Recheck restrictions
            MainApplication.ApplyMDMRestrictions();
            DataManager.Instance.mSynch.ResetWebserviceManager();
            DataManager.Instance.ResetDBData();
            WebServicesConfig.Instance.ResetDicsToDefault();

            ServerLabel.Text = ViewModel.GetConnectedToInfo();

            ShowHUD("Please wait...");
            Task.Factory.StartNew(() =>
            {
                // The two-second wait runs on a background task, so the UI thread and the HUD stay
                // responsive.
                System.Threading.Thread.Sleep(2000);

                ViewModel.RequestInitDataFromWebservice();
                FirstRun = false;
                
            });

        }


        /// <summary>
        /// Shows the synchronisation errors one at a time, using an error's inner exception message
        /// when it has one and its own message otherwise. Navigation is hidden when there are zero
        /// or one errors. Example with 3 errors: two Next taps reach index 2, shown as "Showing
        /// error 3 of 3", and a third tap does nothing because 2 is not less than 2.
        /// </summary>
        void ShowSynchErrorsDialog()
        {
            View layout = LayoutInflater.Inflate(Resource.Layout.Errors, null);

            Button CloseButton = layout.FindViewById<Button>(Resource.Id.ErrorCancel);
            Button NextButton = layout.FindViewById<Button>(Resource.Id.ErrorNext);
            Button BackButton = layout.FindViewById<Button>(Resource.Id.ErrorBack);
            TextView ErrorsTextView = layout.FindViewById<TextView>(Resource.Id.CurrentErrorValue);
            TextView CurrentErrorLabel = layout.FindViewById<TextView>(Resource.Id.CurrentError);

            // A zero-based index into errors, shown to the user as index + 1.
            int currentErrorIndex = 0;
            var errors = DataManager.Instance.mSynch.ErrorList;
            ErrorsTextView.Text = string.Format("Showing error {0} of {1}:", 1, errors.Count);
            if (errors.Count <= 1)
            {
                NextButton.Visibility = BackButton.Visibility = ViewStates.Gone;
            }

            if (errors.Any())
            {
                CurrentErrorLabel.Text = errors.First().InnerException == null ? errors.First().Message : errors.First().InnerException.Message;
            }

            AlertDialog.Builder builder = new AlertDialog.Builder(_Context);
            builder.SetCancelable(false);
            builder.SetView(layout);
            var dialog = builder.Create();

            CloseButton.Click += (sender, e) =>
            {
                // Replaces the shared list with a new empty one so the next dialog starts clear;
                // the handlers keep using the list captured in errors.
                DataManager.Instance.mSynch.ErrorList = new List<Exception>();
                dialog.Dismiss();
            };

            NextButton.Click += (sender, e) =>
            {
                if (currentErrorIndex < errors.Count - 1)
                {
                    currentErrorIndex++;
                    CurrentErrorLabel.Text = errors.ElementAt(currentErrorIndex).InnerException == null ? errors.ElementAt(currentErrorIndex).Message : errors.ElementAt(currentErrorIndex).InnerException.Message;
                    ErrorsTextView.Text = string.Format("Showing error {0} of {1}: ", currentErrorIndex + 1, errors.Count);
                }


            };

            BackButton.Click += (sender, e) =>
            {
                if (currentErrorIndex > 0)
                {
                    currentErrorIndex--;
                    CurrentErrorLabel.Text = errors.ElementAt(currentErrorIndex).InnerException == null ? errors.ElementAt(currentErrorIndex).Message : errors.ElementAt(currentErrorIndex).InnerException.Message;
                    ErrorsTextView.Text = string.Format("Showing error {0} of {1}:", currentErrorIndex + 1, errors.Count);
                }

            };


            dialog.Show();
        }

        #endregion

        #region Online Status

        /// <summary>
        /// System.Timers.Timer takes its interval in milliseconds and raises Elapsed on a
        /// thread-pool thread, which is why UpdateOnlineStatus moves its work onto the UI thread.
        /// </summary>
        internal void InitStatusUpdateTimer()
        {
            if (OnlineStatusTimer != null)
            {
                OnlineStatusTimer.Stop();
            }

            //Sets an event to UpdateStatus with timer
            OnlineStatusTimer = new System.Timers.Timer(AppConfig.NetworkStatusUpdateInterval);
            OnlineStatusTimer.Elapsed += OnlineStatusTimer_Elapsed;
            OnlineStatusTimer.Start();
        }

        private void OnlineStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateOnlineStatus();
        }

        /// <summary>
        /// Detaches the handler and then stops the timer; the reference stays so the next
        /// InitStatusUpdateTimer can replace it.
        /// </summary>
        void StopOnlineStatusTimer()
        {
            if (OnlineStatusTimer != null)
            {
                OnlineStatusTimer.Elapsed -= OnlineStatusTimer_Elapsed;
                OnlineStatusTimer.Stop();
            }
        }
        /// <summary>
        /// Runs on the UI thread because the timer calls it from a worker thread. When offline it
        /// shows the offline icon, and when online it clears the icon with null. Exceptions are
        /// logged so a failing tick does not crash the app.
        /// </summary>
        void UpdateOnlineStatus()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (Menus != null)
                    {
                        IMenuItem OfflineicoItem = Menus.FindItem(Resource.Id.offline_icon);
                        if (OfflineicoItem != null)
                        {
                            if (!IsOnline)
                            {
                                OfflineicoItem.SetIcon(Resource.Mipmap.offline);
                            }
                            else
                            {
                                OfflineicoItem.SetIcon(null);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }

            });
        }


        #endregion

        #endregion
    }
}
