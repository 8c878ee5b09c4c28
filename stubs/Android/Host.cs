// Stand-in for the Android system around the app (not an Android API): the main thread and its queue,
// the activity stack and lifecycles, intents routed to activities, services and receivers, system
// screens (pickers, permission prompts, the barcode scanner) left pending until the device answers
// them, the record of toasts, notifications, sounds and vibrations, and the clock for long waits. `Host` is
// the small API the console device (stubs/Device) uses to set the device up and to use the app as a person would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    // The main (UI) thread: one thread running posted work in order; also the SynchronizationContext
    // there, so `await` in UI code comes back to it, as on Android.
    internal sealed class Looper : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new();
        internal readonly Thread Thread;
        internal int Pending;
        internal long Executed;

        internal Looper()
        {
            Thread = new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var (work, state) in queue.GetConsumingEnumerable())
                {
                    try { work(state); }
                    catch (Exception e) { Host.Crash(e); }
                    finally { Executed++; Interlocked.Decrement(ref Pending); }
                }
            }) { IsBackground = true, Name = "main" };
            Thread.Start();
        }

        internal bool OnThread => Thread.CurrentThread == Thread;
        public override void Post(SendOrPostCallback d, object state) { Interlocked.Increment(ref Pending); queue.Add((d, state)); }
        internal void Post(Action a) => Post(_ => a(), null);

        public override void Send(SendOrPostCallback d, object state)
        {
            if (OnThread) { d(state); return; }
            ExceptionDispatchInfo error = null;
            using var done = new ManualResetEventSlim();
            Post(_ => { try { d(state); } catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); } finally { done.Set(); } }, null);
            done.Wait();
            error?.Throw();
        }
    }

    // A system screen started by the app and waiting for the device: a permission prompt, a
    // picker started for a result, the barcode scanner, or any other activity outside the app.
    public sealed class Request
    {
        public string Kind { get; internal set; } // permission, scan, or the intent's action
        public Intent Intent { get; internal set; }
        public string[] Permissions { get; internal set; }
        internal Activity Caller;
        internal int Code = -1;
        internal Fragment Fragment;
        internal System.Threading.Tasks.TaskCompletionSource<ZXing.Result> Scan;
        public override string ToString() => Kind == "permission" ? "permission " + string.Join(",", Permissions)
            : Kind == "scan" ? "barcode scanner" : Kind + (Intent?.Data != null ? " " + Intent.Data : "") + (Code >= 0 ? " (for result " + Code + ")" : "");
    }

    // The device's clock for long waits. The app keeps time with .NET timers (System.Timers.Timer, Task.Delay),
    // not Android alarms, so letting time pass moves every pending timer of the process on by ms, in the
    // runtime's own timer queues: each one due within that time fires now (once), the others come ms nearer.
    static class Clock
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        static readonly Type Queue = typeof(object).Assembly.GetType("System.Threading.TimerQueue", true);
        static readonly Type Timer = typeof(object).Assembly.GetType("System.Threading.TimerQueueTimer", true);
        static object Get(Type t, object o, string name) => (t.GetField(name, Any) ?? throw new MissingFieldException(t.Name, name)).GetValue(o);

        internal static void Advance(long ms)
        {
            var change = Timer.GetMethod("Change", Any, new[] { typeof(uint), typeof(uint) });
            foreach (var queue in (Array)Queue.GetProperty("Instances", Any).GetValue(null))
            {
                // the queue's lock (re-entered by Change) keeps its timers from firing or moving meanwhile
                using (((Lock)Queue.GetProperty("SharedLock", Any).GetValue(queue)).EnterScope())
                {
                    long now = (long)Queue.GetProperty("TickCount64", Any).GetValue(null);
                    var timers = new List<object>();
                    foreach (var list in new[] { "_shortTimers", "_longTimers" })
                        for (var t = Get(Queue, queue, list); t != null; t = Get(Timer, t, "_next")) timers.Add(t);
                    foreach (var t in timers)
                    {
                        long left = (long)Get(Timer, t, "_startTicks") + (uint)Get(Timer, t, "_dueTime") - now;
                        change.Invoke(t, new object[] { (uint)Math.Max(0, left - ms), (uint)Get(Timer, t, "_period") });
                    }
                }
            }
        }
    }

    public static class Host
    {
        // ---- device settings ------------------------------------------------------------------

        static string dataFolder;
        // The app's data folder, set before the application's OnCreate: shared_prefs/ and the app's
        // own files (HOME is set to it, so the Personal folder the app keeps its files in is
        // <folder>/Documents, as .NET resolves it on Linux).
        public static string DataFolder
        {
            get => dataFolder ?? throw new InvalidOperationException("Host.DataFolder is not set");
            set
            {
                dataFolder = Path.GetFullPath(value);
                Directory.CreateDirectory(Path.Combine(dataFolder, "Documents"));
                Environment.SetEnvironmentVariable("HOME", dataFolder);
            }
        }
        // Device-management restrictions (RestrictionsManager.ApplicationRestrictions), e.g. ACTIVE_SITE.
        public static Dictionary<string, string> Restrictions { get; } = new();
        public static bool Online { get; set; } = true;           // network connected
        public static string UploadFolder { get; set; }           // where the SFTP stand-in puts uploads
        public static int SdkInt { get; set; } = 28;              // Build.VERSION.SdkInt
        public static bool IgnoringBatteryOptimizations { get; set; }
        public static HashSet<string> Granted { get; } = new();   // runtime permissions granted
        internal static readonly HashSet<string> Denied = new();

        // ---- records --------------------------------------------------------------------------

        static readonly List<string> events = new();
        internal static void Record(string text) { lock (events) events.Add(text); }
        // Toasts, snackbars, notifications, sounds, vibrations, started intents, crashes since the last call.
        public static string[] TakeEvents() { lock (events) { var a = events.ToArray(); events.Clear(); return a; } }
        public static List<Exception> Crashes { get; } = new();
        internal static void Crash(Exception e)
        {
            lock (Crashes) Crashes.Add(e);
            Record("CRASH " + e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine("CRASH on the main thread: " + e);
        }
        internal static readonly Dictionary<int, Notification> notifications = new();
        public static IReadOnlyDictionary<int, string> Notifications { get { lock (notifications) return notifications.ToDictionary(n => n.Key, n => n.Value.ToString()); } }

        // ---- main thread ----------------------------------------------------------------------

        internal static readonly Looper Main = new Looper();
        internal static void Post(Action a) => Main.Post(a);
        public static void Run(Action a) => Main.Send(_ => a(), null);
        public static T Run<T>(Func<T> f) { T r = default; Main.Send(_ => r = f(), null); return r; }

        // Lets time pass (ms), then waits until the main thread has had nothing to do for a moment.
        // The first second really passes; the rest moves the process's timers on (see Clock).
        public static void Idle(int ms = 0, int quietMs = 250, int maxMs = 15000)
        {
            if (ms > 0) Thread.Sleep(Math.Min(ms, 1000));
            if (ms > 1000) { Idle(); Clock.Advance(ms - 1000); }
            var end = Environment.TickCount64 + maxMs;
            while (Environment.TickCount64 < end)
            {
                long done = Main.Executed;
                Thread.Sleep(quietMs);
                if (Main.Pending == 0 && Main.Executed == done) return;
            }
        }

        // Waits until the condition (checked on the main thread) holds.
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 15000)
        {
            var end = Environment.TickCount64 + timeoutMs;
            while (true)
            {
                if (Run(condition)) return true;
                if (Environment.TickCount64 > end) return false;
                Thread.Sleep(50);
            }
        }

        // ---- start --------------------------------------------------------------------------

        // Makes `app` the process's application (Application.Context); call before app.OnCreate().
        public static void Attach(Application app)
        {
            Application.Context = app;
            Res.App = app.GetType().Assembly;
        }

        // Creates the application on the main thread: Application.OnCreate.
        public static void CreateApplication() => Run(() => ((Application)Application.Context).OnCreate());

        // Starts the launcher activity ([Activity(MainLauncher = true)], else the manifest's LAUNCHER activity).
        public static void StartLauncher()
        {
            var type = AppTypes.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true) ?? Res.LauncherFromManifest()
                ?? throw new InvalidOperationException("no launcher activity: mark one [Activity(MainLauncher = true)] or name it in the manifest");
            Start(type);
        }

        // Starts an activity of the app as the launcher would (a new task).
        public static void Start(Type activityType)
        {
            Run(() => Application.Context.StartActivity(new Intent(Application.Context, activityType).AddFlags(ActivityFlags.NewTask)));
            Idle();
        }

        internal static IEnumerable<Type> AppTypes => Res.App.GetTypes();

        // ---- the screen -----------------------------------------------------------------------

        internal static readonly List<Activity> Stack = new();
        internal static readonly List<Request> Requests = new();
        internal static readonly List<Dialog> Dialogs = new();
        internal static Snackbar Snackbar;

        public static Activity Current => Run(() => Stack.LastOrDefault());
        public static Request PendingRequest => Run(() => Requests.LastOrDefault());
        static Dialog TopDialog(Activity a) { lock (Dialogs) return Dialogs.LastOrDefault(d => d.IsShowing && !d.Hud && (d.Owner == null || d.Owner == a)); }
        // What a touch reaches: the open dialog's view, else the activity's window.
        static View Screen
        {
            get
            {
                var a = Stack.LastOrDefault() ?? throw new InvalidOperationException("no activity is running");
                var d = TopDialog(a);
                return d != null ? d.Content : a.Decor;
            }
        }

        // A shown view by its id name (as in Resource.Id): within `within` (e.g. a list row), else on
        // the open dialog, else on the activity's screen.
        public static View Find(string idName, View within = null) => Run(() =>
            Walk(within ?? Screen).FirstOrDefault(v => Res.Name(v.Id) == idName) ?? throw new InvalidOperationException("no view '" + idName + "' is shown"));
        static IEnumerable<View> Walk(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            foreach (var c in v.ShownChildren) foreach (var d in Walk(c)) yield return d;
        }

        // Row `index` of a shown list (the named one, else the first).
        public static View Row(int index, string listIdName = null) => Run(() =>
        {
            var list = (RecyclerView)Walk(Screen).FirstOrDefault(v => v is RecyclerView && (listIdName == null || Res.Name(v.Id) == listIdName))
                ?? throw new InvalidOperationException("no list is shown");
            if (index < 0 || index >= list.Rows.Count) throw new InvalidOperationException("the list has " + list.Rows.Count + " rows");
            return list.Rows[index].ItemView;
        });

        public static void Tap(string idName) => Tap(Find(idName));
        public static void PressRow(int index, string listIdName = null) => Tap(Row(index, listIdName));
        public static void Tap(View view) => Run(() => { Touchable(view); view.PerformClick(); });
        static void Touchable(View v) { if (!v.Enabled) throw new InvalidOperationException((Res.Name(v.Id) ?? v.GetType().Name) + " is disabled"); }

        // Types into a field (replacing its text), or into a search box.
        public static void Type(string idName, string text) => Type(Find(idName), text);
        public static void Type(View view, string text) => Run(() =>
        {
            Touchable(view);
            if (view is SearchView s) s.SetQuery(text, false);
            else if (view is EditText t) t.Text = text;
            else throw new InvalidOperationException((Res.Name(view.Id) ?? view.GetType().Name) + " takes no text");
        });

        // The keyboard's action key (Done) on a field, or submit on a search box.
        public static void Enter(string idName) => Enter(Find(idName));
        public static void Enter(View view) => Run(() =>
        {
            if (view is SearchView s) s.SetQuery(s.Query, true);
            else if (view is TextView t) t.OnEditorAction(Android.Views.InputMethods.ImeAction.Done);
            else throw new InvalidOperationException((Res.Name(view.Id) ?? view.GetType().Name) + " takes no text");
        });

        // Presses a button of the open alert dialog by its text (or positive / negative / neutral).
        public static void PressButton(string text) => Run(() =>
        {
            var d = TopDialog(Stack.LastOrDefault()) ?? throw new InvalidOperationException("no dialog is open");
            var b = d.Buttons.FirstOrDefault(x => string.Equals(x.Text, text, StringComparison.OrdinalIgnoreCase))
                ?? d.Buttons.FirstOrDefault(x => string.Equals(text, x.Which == -1 ? "positive" : x.Which == -2 ? "negative" : "neutral", StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException("the dialog has no button '" + text + "'");
            d.Press(b);
        });

        // Sets the values of an open date picker (year, month 0-11, day) or time picker (hour, minute).
        public static void SetPicker(params int[] values) => Run(() =>
        {
            var d = TopDialog(Stack.LastOrDefault());
            if (d is DatePickerDialog dp) dp.Values = values; else if (d is TimePickerDialog tp) tp.Values = values;
            else throw new InvalidOperationException("no picker is open");
        });

        // Draws one stroke on a signature pad: x1, y1, x2, y2, ...
        public static void Sign(string idName, params float[] xy) => Run(() =>
        {
            var pad = Find(idName) as Xamarin.Controls.SignaturePadView ?? throw new InvalidOperationException(idName + " is not a signature pad");
            pad.Strokes.Add(Enumerable.Range(0, xy.Length / 2).Select(i => new System.Drawing.PointF(xy[2 * i], xy[2 * i + 1])).ToArray());
        });

        // The options menu of the current activity: id name and title of each visible item.
        public static string[] Menu() => Run(() => Stack.LastOrDefault()?.OptionsMenu?.Items.Where(i => i.Visible).Select(i => Res.Name(i.ItemId) + " \"" + i.Title + "\"").ToArray() ?? new string[0]);
        public static void SelectMenu(string idNameOrTitle) => Run(() =>
        {
            var a = Uncovered();
            var item = a.OptionsMenu?.Items.FirstOrDefault(i => i.Visible && (Res.Name(i.ItemId) == idNameOrTitle || i.Title == idNameOrTitle))
                ?? throw new InvalidOperationException("no menu item '" + idNameOrTitle + "'");
            a.OnOptionsItemSelected(item);
        });
        // The toolbar's Up (home) button.
        public static void Up() => Run(() => Uncovered().OnOptionsItemSelected(new MenuItem(HomeId, "Up")));
        // The activity whose toolbar can be touched: none while a dialog or system screen covers it.
        static Activity Uncovered()
        {
            var a = Stack.LastOrDefault() ?? throw new InvalidOperationException("no activity is running");
            if (Requests.Count > 0 || TopDialog(a) != null) throw new InvalidOperationException("a dialog covers the screen");
            return a;
        }
        internal const int HomeId = 16908332; // android.R.id.home

        public static void SelectTab(int index) => Run(() =>
        {
            var tabs = (TabLayout)Walk(Uncovered().Decor).FirstOrDefault(v => v is TabLayout) ?? throw new InvalidOperationException("no tabs are shown");
            tabs.GetTabAt(index).Select();
        });

        public static void PressSnackbarAction() => Run(() =>
        {
            var s = Snackbar ?? throw new InvalidOperationException("no snackbar action is shown");
            Snackbar = null;
            s.Action?.Invoke(s.View);
        });

        // Back: cancels a pending system screen, closes a cancelable dialog, or goes back in the activity.
        public static void Back() => Run(() =>
        {
            if (Requests.Count > 0) { Answer(Requests.Last(), null); return; }
            var a = Stack.LastOrDefault();
            if (a == null) return;
            var d = TopDialog(a);
            if (d != null) { if (d.Cancelable) d.Dismiss(); return; }
            a.OnBackPressed();
        });

        // Answers the pending system screen: a permission ("allow" / "deny"), the scanner (the code
        // read; null cancels), a picker started for a result (the picked uri; null cancels), or any
        // other screen (closes it; "allow" also grants a battery-optimisation exemption).
        public static void Answer(string value) => Run(() => Answer(Requests.LastOrDefault() ?? throw new InvalidOperationException("nothing is pending"), value));

        static void Answer(Request r, string value)
        {
            Requests.Remove(r);
            if (r.Kind == "permission")
            {
                bool allow = value == "allow";
                foreach (var p in r.Permissions) { if (allow) { Granted.Add(p); Denied.Remove(p); } else Denied.Add(p); }
                r.Caller.OnRequestPermissionsResult(r.Code, r.Permissions, r.Permissions.Select(p => allow ? Permission.Granted : Permission.Denied).ToArray());
            }
            else if (r.Kind == "scan") r.Scan.SetResult(value == null ? null : new ZXing.Result { Text = value });
            else if (r.Code >= 0)
            {
                // "silent" is the ringtone picker's None: OK with no sound picked
                var data = value == null ? null : new Intent().SetData(value == "silent" ? null : Net.Uri.Parse(value));
                if (data != null && r.Kind == Media.RingtoneManager.ActionRingtonePicker) data.PutExtra(Media.RingtoneManager.ExtraRingtonePickedUri, data.Data);
                Deliver(r.Caller, r.Fragment, r.Code, value == null ? Result.Canceled : Result.Ok, data);
            }
            else if (r.Kind == Provider.Settings.ActionRequestIgnoreBatteryOptimizations && value == "allow") IgnoringBatteryOptimizations = true;
            // as on a phone, the caller resumes after the result is handed back, work it posted (a scan's continuation) included
            Post(() => { if (Requests.Count == 0 && Stack.Count > 0) Resume(Stack.Last()); });
        }

        internal static void Deliver(Activity to, Fragment fragment, int code, Result result, Intent data)
        {
            // a fragment gets its result only while it is still attached
            if (fragment != null) { if (fragment.Activity != null) fragment.OnActivityResult(code, (int)result, data); else Record("result " + code + " dropped: fragment gone"); }
            else to?.DoResult(code, result, data);
        }

        // ---- outside events -----------------------------------------------------------------

        // Sends a broadcast to the app's receivers whose [IntentFilter] has its action (e.g. BOOT_COMPLETED).
        public static void Broadcast(Intent intent)
        {
            var receivers = AppTypes.Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract && Handles(t, intent.Action)).ToList();
            Record("broadcast " + intent.Action + " -> " + (receivers.Count == 0 ? "nobody" : string.Join(", ", receivers.Select(t => t.Name))));
            foreach (var t in receivers) Run(() => ((BroadcastReceiver)Activator.CreateInstance(t, true)).OnReceive(Application.Context, intent));
            Idle();
        }

        // A push message from Firebase Cloud Messaging (delivered off the main thread, as FCM does).
        public static void Push(IDictionary<string, string> data, string from = "fcm")
        {
            var service = (Firebase.Messaging.FirebaseMessagingService)ServiceFor("com.google.firebase.MESSAGING_EVENT") ?? throw new InvalidOperationException("the app has no messaging service");
            service.OnMessageReceived(new Firebase.Messaging.RemoteMessage(from, data));
        }

        // Firebase issues a new registration token to the app.
        public static void NewToken(string token)
        {
            Firebase.Iid.FirebaseInstanceId.Instance.token = token;
            TokenRefreshed();
        }
        internal static void TokenRefreshed() => (ServiceFor("com.google.firebase.INSTANCE_ID_EVENT") as Firebase.Iid.FirebaseInstanceIdService)?.OnTokenRefresh();

        public static void TapNotification(int id)
        {
            Notification n;
            lock (notifications) n = notifications.GetValueOrDefault(id) ?? throw new InvalidOperationException("no notification " + id);
            if (n.ContentIntent == null) return;
            Run(() => Application.Context.StartActivity(n.ContentIntent.Intent));
            Idle();
        }

        // ---- activities ---------------------------------------------------------------------

        // Context.StartActivity and friends: the start happens on the main thread after the caller returns.
        internal static void StartActivity(Context from, Intent intent, int code, Fragment fragment)
        {
            var caller = from as Activity;
            if (intent.Component == null || !typeof(Activity).IsAssignableFrom(intent.Component))
            {
                // another app's or the system's screen: it stays on top until the device answers or goes back
                Record("start " + intent);
                Post(() =>
                {
                    var r = new Request { Kind = intent.Action, Intent = intent, Caller = caller, Code = code, Fragment = fragment };
                    Requests.Add(r);
                    if (Stack.Count > 0) Pause(Stack.Last());
                });
                return;
            }
            Post(() => Launch(intent, caller, code, fragment));
        }

        internal static void SystemRequest(Request r)
        {
            Record("shows " + r);
            Post(() => { Requests.Add(r); if (Stack.Count > 0) Pause(Stack.Last()); });
        }

        static void Launch(Intent intent, Activity caller, int code, Fragment fragment)
        {
            var type = intent.Component;
            var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
            var existing = Stack.LastOrDefault(a => a.GetType() == type && !a.Finishing);
            var top = Stack.LastOrDefault();
            bool reuse = existing != null && (mode == LaunchMode.SingleInstance || mode == LaunchMode.SingleTask
                || intent.Flags.HasFlag(ActivityFlags.ClearTop) || (mode == LaunchMode.SingleTop && existing == top));
            if (reuse)
            {
                if (mode != LaunchMode.SingleInstance)
                    foreach (var above in Stack.Skip(Stack.IndexOf(existing) + 1).ToList()) { above.Finishing = true; Pause(above); Stack.Remove(above); Destroy(above); }
                if (top != existing) Pause(top);
                Stack.Remove(existing);
                Stack.Add(existing);
                Resume(existing);
                return;
            }
            if (top != null) Pause(top);
            var activity = (Activity)Activator.CreateInstance(type, true);
            activity.Intent = intent;
            activity.ResultTo = code >= 0 ? caller : null;
            activity.ResultFragment = fragment;
            activity.RequestCode = code;
            Stack.Add(activity);
            try { activity.DoCreate(); }
            catch { Stack.Remove(activity); if (Stack.Count > 0) Resume(Stack.Last()); throw; }
            activity.Created = true;
            if (activity.Finishing) { Stack.Remove(activity); Destroy(activity); if (Stack.Count > 0) Resume(Stack.Last()); return; }
            Resume(activity);
        }

        internal static void Resume(Activity a)
        {
            if (a.Resumed || a.Finishing || Requests.Count > 0 || Stack.LastOrDefault() != a) return;
            if (a.Stopped) { a.DoRestart(); a.Stopped = false; }
            a.Resumed = true;
            a.DoResume();
            a.DoResumeFragments();
            if (a.OptionsMenu == null) { a.OptionsMenu = new Menu(); a.OnCreateOptionsMenu(a.OptionsMenu); }
        }

        static void Pause(Activity a)
        {
            if (a == null || !a.Resumed) return;
            a.Resumed = false;
            a.Stopped = true;
            a.DoPause();
            a.DoSaveState();
        }

        internal static void Finish(Activity a)
        {
            if (!Stack.Contains(a) || !a.Created) return;
            bool wasTop = Stack.Last() == a;
            Pause(a);
            Stack.Remove(a);
            if (a.ResultTo != null) Deliver(a.ResultTo, a.ResultFragment, a.RequestCode, a.ResultCode, a.ResultData);
            if (wasTop && Stack.Count > 0) Resume(Stack.Last());
            Destroy(a);
        }

        static void Destroy(Activity a)
        {
            a.DoDestroy();
            (a as FragmentActivity)?.SupportFragmentManager.RemoveAll();
            lock (Dialogs) Dialogs.RemoveAll(d => d.Owner == a);
        }

        // ---- services -----------------------------------------------------------------------

        static readonly Dictionary<Type, Service> services = new();
        static int startId;

        static bool Handles(Type t, string action) => action != null && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(action));

        // The running instance of the app's service for an action (created, with OnCreate, if not running).
        static Service ServiceFor(string action, Type type = null)
        {
            type ??= AppTypes.FirstOrDefault(t => typeof(Service).IsAssignableFrom(t) && !t.IsAbstract && Handles(t, action));
            if (type == null) return null;
            Service s;
            lock (services)
            {
                if (services.TryGetValue(type, out s)) return s;
                services[type] = s = (Service)Activator.CreateInstance(type, true);
            }
            Run(() => s.OnCreate());
            return s;
        }

        // Service.StopSelf: once the current work is done the service is destroyed; a later start creates it anew.
        internal static void StopService(Service s)
        {
            lock (services) if (!services.Remove(s.GetType())) return;
            // a service that is still in the foreground loses its notification when it is destroyed
            Post(() => { s.OnDestroy(); s.StopForeground(true); });
        }

        internal static void StartService(Intent intent) => Post(() =>
        {
            if (intent.Package != null && intent.Package != Res.Package) { Record("no service for " + intent.Action + " in " + intent.Package); return; }
            var s = ServiceFor(intent.Action, intent.Component);
            if (s == null) { Record("no service handles " + intent.Action); return; }
            s.OnStartCommand(intent, 0, ++startId);
        });

        // ---- what the screen shows --------------------------------------------------------------

        // The current screen as text: activity and title, menu, views with their id names, tabs, the
        // open dialog, HUD, snackbar, the pending system screen and the notifications.
        public static string Describe() => Run(() =>
        {
            var sb = new StringBuilder();
            var a = Stack.LastOrDefault();
            if (a == null) sb.AppendLine("(no activity: the app is in the background)");
            else
            {
                sb.AppendLine("== " + a.GetType().Name + (a.Toolbar?.Title is string t ? " \"" + t + "\"" : "") + ((a as Support.V7.App.AppCompatActivity)?.SupportActionBar?.HomeAsUp == true ? " [up]" : ""));
                if (a.OptionsMenu?.Items.Count > 0)
                    sb.AppendLine("menu: " + string.Join(" | ", a.OptionsMenu.Items.Where(i => i.Visible).Select(i => Res.Name(i.ItemId) + " \"" + i.Title + "\"" + (i.Icon != null ? " <" + i.Icon + ">" : ""))));
                Dump(sb, a.Decor, 1);
                List<Dialog> shown;
                lock (Dialogs) shown = Dialogs.Where(d => d.IsShowing && (d.Owner == null || d.Owner == a)).ToList();
                foreach (var d in shown)
                {
                    if (d.Hud) { sb.AppendLine("HUD: " + d.Message); continue; }
                    sb.AppendLine("-- dialog" + (d.Title != null ? " \"" + d.Title + "\"" : "") + (d.Message != null ? ": " + d.Message : ""));
                    if (d is DatePickerDialog dp) sb.AppendLine("  date picker: " + string.Join("-", dp.Values));
                    if (d is TimePickerDialog tp) sb.AppendLine("  time picker: " + string.Join(":", tp.Values));
                    if (d.View != null) Dump(sb, d.View, 1);
                    if (d.Buttons.Count > 0) sb.AppendLine("  buttons: " + string.Join(" ", d.Buttons.Select(b => "[" + b.Text + "]")));
                }
            }
            if (Snackbar != null) sb.AppendLine("snackbar: " + Snackbar.Text + (Snackbar.ActionText != null ? " [" + Snackbar.ActionText + "]" : ""));
            foreach (var r in Requests) sb.AppendLine("system screen: " + r);
            lock (notifications) foreach (var n in notifications) sb.AppendLine("notification #" + n.Key + ": " + n.Value);
            lock (Media.Ringtone.Playing) if (Media.Ringtone.Playing.Count > 0) sb.AppendLine("ringing: " + string.Join(", ", Media.Ringtone.Playing));
            return sb.ToString();
        });

        static void Dump(StringBuilder sb, View v, int depth)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            var line = Line(v);
            if (line != null) { sb.Append(' ', depth * 2).AppendLine((line + (v.Enabled ? "" : " (disabled)")).Replace("\n", "\n" + new string(' ', depth * 2 + 2))); depth++; }
            if (v is RecyclerView rv)
            {
                for (int i = 0; i < rv.Rows.Count; i++) { sb.Append(' ', depth * 2).AppendLine("#" + i); Dump(sb, rv.Rows[i].ItemView, depth + 1); }
                return;
            }
            foreach (var c in v.ShownChildren) Dump(sb, c, depth);
        }

        static string Line(View v)
        {
            var id = Res.Name(v.Id);
            var n = id ?? "";
            switch (v)
            {
                case CompoundButton c: return n + " [" + (c.Checked ? "x" : " ") + "] " + c.Text;
                case EditText e: return n + ": [" + e.Text + "]" + (string.IsNullOrEmpty(e.Text) && e.Hint != null ? " (" + e.Hint + ")" : "");
                case Button b: return n + " (" + b.Text + ")";
                case TextView t: return string.IsNullOrEmpty(t.Text) && id == null ? null : n + ": " + t.Text;
                case ImageView i: var img = i.Image ?? i.Background?.ToString(); return img == null && !i.HasClick ? null : n + (img != null ? " <" + img + ">" : "") + (i.HasClick ? " (tap)" : "");
                case RecyclerView r: return n + " list, " + r.Rows.Count + " rows";
                case Xamarin.Controls.SignaturePadView s: return n + " signature pad, " + s.Strokes.Count + " strokes";
                case SearchView s: return n + " search: [" + s.Query + "]";
                case TabLayout tl: return "tabs: " + string.Join(" | ", Enumerable.Range(0, tl.TabCount).Select(i => (tl.Pager?.CurrentItem == i ? "*" : "") + tl.GetTabAt(i).Label));
                case Toolbar: return null;
                default: return id != null && v.HasClick ? n + " (tap)" : null;
            }
        }
    }
}
