// Stand-in for Mono.Android's Android.App: Activity (content view from layout XML, results, UI thread),
// Application, Service, the manifest attributes, dialogs that keep their title, message, view and
// buttons so the device can press them, date/time pickers, notifications (recorded by the device).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }
    [Flags] public enum NotificationDefaults { Vibrate = 2 }
    public enum NotificationImportance { Default = 3 }
    [Flags] public enum PendingIntentFlags { UpdateCurrent = 0x08000000 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }
    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { public string Theme { get; set; } }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { public bool Exported { get; set; } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    public class Application : Context
    {
        public Application() { }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) { }
        public virtual void OnCreate() { }
        // The process's application, set by the host before OnCreate.
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        public Intent Intent { get; internal set; }
        ViewGroup decor;
        internal ViewGroup Decor => decor ??= new ViewGroup(this);
        internal bool Created, Resumed, Stopped, Finishing;
        internal Activity ResultTo;
        internal Support.V4.App.Fragment ResultFragment;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal Menu OptionsMenu;
        internal Support.V7.Widget.Toolbar Toolbar;

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public MenuInflater MenuInflater => new MenuInflater();
        public T FindViewById<T>(int id) where T : View => View.Cast<T>(Decor.Find(id), id);
        public void SetContentView(int layoutResID) { Decor.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, Decor, true); }

        // On the main thread the action runs at once, otherwise it is queued to the main thread.
        public void RunOnUiThread(Action action) { if (Host.Main.OnThread) action(); else Host.Post(action); }

        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void Finish() { if (Finishing) return; Finishing = true; Host.Post(() => Host.Finish(this)); }
        public void StartActivityForResult(Intent intent, int requestCode) => Host.StartActivity(this, intent, requestCode, null);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnBackPressed() => Finish();

        // what the host drives
        internal void DoCreate() => OnCreate(null);
        internal void DoRestart() => OnRestart();
        internal void DoResume() => OnResume();
        internal void DoPause() => OnPause();
        internal void DoDestroy() => OnDestroy();
        /// <summary>
        /// The Bundle passed to OnSaveInstanceState is thrown away, DoCreate always passes null,
        /// and no host method here calls OnRestoreInstanceState, so saved state never comes back.
        /// On Android, the saved bundle is handed to OnCreate and OnRestoreInstanceState when an
        /// activity is recreated.
        /// </summary>
        internal void DoSaveState() => OnSaveInstanceState(new Bundle());
        internal void DoResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        internal virtual void DoResumeFragments() { }
    }

    public abstract class Service : Context
    {
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        public abstract IBinder OnBind(Intent intent);
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        internal int ForegroundId;
        public void StopSelf() => Host.StopService(this);
        public void StartForeground(int id, Notification notification) { ForegroundId = id; NotificationManager.Post(id, notification, "foreground "); }
        public void StopForeground(bool removeNotification)
        {
            if (removeNotification && ForegroundId != 0) lock (Host.notifications) if (Host.notifications.Remove(ForegroundId)) Host.Record("notification #" + ForegroundId + " removed");
            ForegroundId = 0;
        }
    }

    // ---- dialogs ------------------------------------------------------------------------------

    internal sealed class DialogButton
    {
        internal int Which; // -1 positive, -2 negative, -3 neutral
        internal string Text;
        internal EventHandler<DialogClickEventArgs> Handler;
    }

    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context) { Context = context; Owner = context as Activity; }
        internal readonly Context Context;
        internal readonly Activity Owner;
        internal string Title, Message;
        internal View View;
        internal bool Cancelable = true, Hud;
        internal readonly List<DialogButton> Buttons = new();
        internal View Content => View ?? new ViewGroup(Context);

        public bool IsShowing { get; private set; }
        public void Show()
        {
            lock (Host.Dialogs) { Host.Dialogs.Remove(this); Host.Dialogs.Add(this); }
            IsShowing = true;
        }
        public void Dismiss() { IsShowing = false; lock (Host.Dialogs) Host.Dialogs.Remove(this); }
        public void Hide() => IsShowing = false;

        internal void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            Buttons.RemoveAll(b => b.Which == which);
            Buttons.Add(new DialogButton { Which = which, Text = text, Handler = handler });
        }
        // An alert dialog's button runs its handler and closes the dialog.
        internal virtual void Press(DialogButton b) { b.Handler?.Invoke(this, new DialogClickEventArgs(b.Which)); Dismiss(); }
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog d;
            public Builder(Context context) { d = new AlertDialog(context); }
            public Builder SetTitle(string title) { d.Title = title; return this; }
            public Builder SetTitle(int titleId) { d.Title = Res.String(titleId); return this; }
            public Builder SetMessage(string message) { d.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { d.Cancelable = cancelable; return this; }
            public Builder SetView(View view) { d.View = view; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { d.SetButton(-1, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { d.SetButton(-2, text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { d.SetButton(-3, text, handler); return this; }
            /// <summary>
            /// Create always returns the one dialog held by this builder, so calling it twice gives
            /// the same object, and later Set calls change a dialog already created. Android's
            /// Builder builds a new AlertDialog on each Create call.
            /// </summary>
            public AlertDialog Create() => d;
        }
    }

    // OK reports the picker's values (month 0-11), as set by the device (Host.SetPicker).
    public class DatePickerDialog : AlertDialog
    {
        internal int[] Values;
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            Values = new[] { year, monthOfYear, dayOfMonth };
            SetButton(-1, "OK", (s, e) => callBack?.Invoke(this, new DateSetEventArgs(Values[0], Values[1], Values[2])));
            SetButton(-2, "Cancel", null);
        }

        public class DateSetEventArgs : EventArgs
        {
            internal DateSetEventArgs(int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }
            public int Year { get; }
            public int Month { get; }
            public int DayOfMonth { get; }
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        internal int[] Values;
        /// <summary>
        /// is24HourView is ignored; on Android it only changes how the picker shows hours, so the
        /// values reported by OK are the same.
        /// </summary>
        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            Values = new[] { hourOfDay, minute };
            SetButton(-1, "OK", (s, e) => callBack?.Invoke(this, new TimeSetEventArgs(Values[0], Values[1])));
            SetButton(-2, "Cancel", null);
        }

        public class TimeSetEventArgs : EventArgs
        {
            internal TimeSetEventArgs(int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }
    }

    // ---- notifications ------------------------------------------------------------------------

    public class Notification : Java.Lang.Object
    {
        public NotificationDefaults Defaults { get; set; }
        public Net.Uri Sound { get; set; }
        internal string ChannelId, Title, Text;
        internal int SmallIcon;
        internal Bitmap LargeIcon;
        internal PendingIntent ContentIntent;

        public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        { Title = contentTitle; Text = contentText; ContentIntent = contentIntent; }

        public override string ToString() => Title + ": " + Text;
    }

    public class NotificationChannel : Java.Lang.Object
    {
        internal readonly string Id;
        /// <summary>
        /// Only the id is kept, and the name and importance are dropped, so a channel cannot be
        /// read back or changed as it can on Android.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        static readonly HashSet<string> channels = new();
        public void CreateNotificationChannel(NotificationChannel channel) { lock (channels) channels.Add(channel.Id); }
        public void Notify(int id, Notification notification) => Post(id, notification, "");

        // Posts (or replaces) a notification; from Android O on, only on a created channel.
        internal static void Post(int id, Notification n, string kind)
        {
            lock (channels)
                if (Host.SdkInt >= (int)BuildVersionCodes.O && !channels.Contains(n.ChannelId ?? ""))
                { Host.Record("notification #" + id + " not shown: no channel " + n.ChannelId); return; }
            lock (Host.notifications) Host.notifications[id] = n;
            Host.Record(kind + "notification #" + id + " " + n + (n.Sound != null ? ", sound " + n.Sound : "") + (n.Defaults.HasFlag(NotificationDefaults.Vibrate) ? ", vibrates" : ""));
        }
    }

    public class PendingIntent : Java.Lang.Object
    {
        internal Intent Intent;
        /// <summary>
        /// requestCode and flags are ignored, so each call gives a new PendingIntent that wraps the
        /// given intent. On Android, a matching PendingIntent is reused, and UpdateCurrent replaces
        /// its extras.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent };
    }
}
