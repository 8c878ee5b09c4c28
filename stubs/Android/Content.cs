// Stand-in for Mono.Android's Android.Content (Context, Intent, BroadcastReceiver, shared preferences
// kept as XML files in the device's data folder, restrictions), Android.Content.PM, Android.OS (Bundle,
// Build, PowerManager, Binder), Android.Preferences, Android.Provider, Android.Net(.Wifi) (connectivity
// from the device's network setting), Android.Media (ringtones that record when they play),
// Android.Manifest and the Android.Locations namespace.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.OS;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Locations
{
    // imported by the app, nothing in it is used
    internal static class Namespace { }
}

namespace Android.Content
{
    [Flags] public enum ActivityFlags { ClearTop = 0x04000000, NewTask = 0x10000000 }

    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity", NotificationService = "notification", PowerService = "power",
            RestrictionsService = "restrictions", WifiService = "wifi";

        public virtual Context ApplicationContext => Application.Context;
        public string PackageName => App.Res.Package;
        public PM.PackageManager PackageManager => new PM.PackageManager();
        public Res.Resources Resources => new Res.Resources();
        public string GetString(int resId) => App.Res.String(resId);

        public Java.Lang.Object GetSystemService(string name) => name switch
        {
            ConnectivityService => new Net.ConnectivityManager(),
            NotificationService => new NotificationManager(),
            PowerService => new PowerManager(),
            RestrictionsService => new RestrictionsManager(),
            WifiService => new Net.Wifi.WifiManager(),
            _ => null,
        };

        public virtual void StartActivity(Intent intent) => Host.StartActivity(this, intent, -1, null);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public void StartService(Intent service) => Host.StartService(service);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED", ActionDial = "android.intent.action.DIAL", ActionView = "android.intent.action.VIEW";

        internal readonly Dictionary<string, object> Extras = new();
        internal Type Component;
        internal Net.Uri Data;
        internal ActivityFlags Flags;
        internal string Package;

        public Intent() { }
        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Net.Uri uri) { Action = action; Data = uri; }

        public string Action { get; private set; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Net.Uri data) { Data = data; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent PutExtra(string name, IParcelable value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, long value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }

        public bool GetBooleanExtra(string name, bool defaultValue) => Extras.TryGetValue(name, out var v) && v is bool b ? b : defaultValue;
        public long GetLongExtra(string name, long defaultValue) => Extras.TryGetValue(name, out var v) && v is long l ? l : defaultValue;
        public string GetStringExtra(string name) => Extras.TryGetValue(name, out var v) ? v as string : null;
        public IParcelable GetParcelableExtra(string name) => Extras.TryGetValue(name, out var v) ? v as IParcelable : null;

        public override string ToString() => (Action ?? Component?.Name) + (Data != null ? " " + Data : "") +
            (Extras.Count > 0 ? " {" + string.Join(", ", Extras.Select(e => e.Key + "=" + e.Value)) + "}" : "");
    }

    public class DialogClickEventArgs : EventArgs
    {
        internal DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    // what the app aliases; no members are used
    public static class DialogInterface { }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
    }

    // Preferences as Android keeps them: <data>/shared_prefs/<name>.xml, <map><string name="k">v</string></map>.
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly object gate = new();
        readonly string file;
        internal SharedPreferences(string name) { file = Path.Combine(Host.DataFolder, "shared_prefs", name + ".xml"); }

        /// <summary>
        /// The file is read again on every GetString and every Apply, and each
        /// GetDefaultSharedPreferences call makes a new instance. Android keeps one in-memory map
        /// per preferences name and reads the file only once.
        /// </summary>
        Dictionary<string, string> Read() => File.Exists(file)
            ? XElement.Load(file).Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value) : new Dictionary<string, string>();

        public string GetString(string key, string defValue) { lock (gate) return Read().TryGetValue(key, out var v) ? v : defValue; }
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, string> changes = new();
            internal Editor(SharedPreferences prefs) { this.prefs = prefs; }
            public ISharedPreferencesEditor PutString(string key, string value) { changes[key] = value; return this; }
            /// <summary>
            /// The file is written before Apply returns, under the shared gate. On Android, Apply
            /// updates the in-memory map at once and writes the disk in the background.
            /// </summary>
            public void Apply()
            {
                lock (gate)
                {
                    var all = prefs.Read();
                    foreach (var c in changes) all[c.Key] = c.Value;
                    Directory.CreateDirectory(Path.GetDirectoryName(prefs.file));
                    new XElement("map", all.Select(e => new XElement("string", new XAttribute("name", e.Key), e.Value))).Save(prefs.file);
                }
            }
        }
    }

    public class RestrictionsManager : Java.Lang.Object
    {
        // What device management has pushed to the app (Host.Restrictions).
        public Bundle ApplicationRestrictions
        {
            // Every restriction is stored as a string, whatever its intended type. On Android, the
            // bundle carries booleans, integers and other types as the restrictions define them.
            get { var b = new Bundle(); foreach (var r in Host.Restrictions) b.PutString(r.Key, r.Value); return b; }
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    public enum ScreenOrientation { Portrait = 1, Sensor = 4 }
    public enum Permission { Denied = -1, Granted = 0 }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager() { }
        public PackageInfo GetPackageInfo(string packageName, int flags) =>
            packageName == App.Res.Package ? new PackageInfo { VersionName = App.Res.VersionName } : throw new NameNotFoundException(packageName);
        public class NameNotFoundException : Exception { public NameNotFoundException(string name) : base(name) { } }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Content.ISharedPreferences GetDefaultSharedPreferences(Content.Context context) => new Content.SharedPreferences(App.Res.Package + "_preferences");
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionRequestIgnoreBatteryOptimizations = "android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS";
        public const string ActionWirelessSettings = "android.settings.WIRELESS_SETTINGS";
    }
}

namespace Android.OS
{
    public interface IParcelable { }
    public interface IBinder { }
    public class Binder : Java.Lang.Object, IBinder { }

    public enum BuildVersionCodes { M = 23, N = 24, O = 26 }
    public static class Build
    {
        public static class VERSION { public static BuildVersionCodes SdkInt => (BuildVersionCodes)Host.SdkInt; }
    }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new();
        public void Clear() => map.Clear();
        public bool ContainsKey(string key) => map.ContainsKey(key);
        public string GetString(string key) => map.TryGetValue(key, out var v) ? v as string : null;
        public void PutString(string key, string value) => map[key] = value;
        public void PutBoolean(string key, bool value) => map[key] = value;
    }

    public enum WakeLockFlags { Partial = 1 }

    public class PowerManager : Java.Lang.Object
    {
        public bool IsIgnoringBatteryOptimizations(string packageName) => packageName == App.Res.Package && Host.IgnoringBatteryOptimizations;
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock(tag);

        public class WakeLock : Java.Lang.Object
        {
            readonly string tag;
            int held;
            bool counted = true;
            internal WakeLock(string tag) { this.tag = tag; }
            public void SetReferenceCounted(bool value) => counted = value;
            public void Acquire() { if ((counted || held == 0) && held++ == 0) Host.Record("wake lock " + tag + " acquired"); }
            public void Release()
            {
                if (held == 0) { if (counted) throw new Java.Lang.Exception("WakeLock under-locked " + tag); return; }
                if (!counted) held = 1;
                if (--held == 0) Host.Record("wake lock " + tag + " released");
            }
        }
    }
}

namespace Android.Net
{
    public enum WifiMode { Full = 1 }

    public class Uri : Java.Lang.Object, IParcelable
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        /// <summary>
        /// A null string throws ArgumentNullException here. Through the Android binding, a null
        /// reaches Java's Uri.parse, which throws a Java NullPointerException instead.
        /// </summary>
        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));
        public override string ToString() => text;
    }

    public class Network : Java.Lang.Object { }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected { get; internal set; }
    }

    // The device's connection is Host.Online: one connected network, or none.
    public class ConnectivityManager : Java.Lang.Object
    {
        public Network[] GetAllNetworks() => Host.Online ? new[] { new Network() } : new Network[0];
        public NetworkInfo GetNetworkInfo(Network network) => new NetworkInfo { IsConnected = Host.Online };
    }
}

namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object
    {
        public WifiLock CreateWifiLock(WifiMode lockType, string tag) => new WifiLock(tag);

        public class WifiLock : Java.Lang.Object
        {
            readonly string tag;
            int held;
            bool counted = true;
            internal WifiLock(string tag) { this.tag = tag; }
            public void SetReferenceCounted(bool value) => counted = value;
            public void Acquire() { if ((counted || held == 0) && held++ == 0) Host.Record("wifi lock " + tag + " acquired"); }
            public void Release()
            {
                if (held == 0) { if (counted) throw new Java.Lang.Exception("WifiLock under-locked " + tag); return; }
                if (!counted) held = 1;
                if (--held == 0) Host.Record("wifi lock " + tag + " released");
            }
        }
    }
}

namespace Android.Media
{
    public enum RingtoneType { Notification = 2, Alarm = 4 }

    public static class RingtoneManager
    {
        public const string ActionRingtonePicker = "android.intent.action.RINGTONE_PICKER";
        public const string ExtraRingtoneDefaultUri = "android.intent.extra.ringtone.DEFAULT_URI";
        public const string ExtraRingtoneExistingUri = "android.intent.extra.ringtone.EXISTING_URI";
        public const string ExtraRingtonePickedUri = "android.intent.extra.ringtone.PICKED_URI";
        public const string ExtraRingtoneShowDefault = "android.intent.extra.ringtone.SHOW_DEFAULT";
        public const string ExtraRingtoneShowSilent = "android.intent.extra.ringtone.SHOW_SILENT";
        public const string ExtraRingtoneTitle = "android.intent.extra.ringtone.TITLE";
        public const string ExtraRingtoneType = "android.intent.extra.ringtone.TYPE";

        public static Net.Uri GetDefaultUri(RingtoneType type) =>
            Net.Uri.Parse(type == RingtoneType.Alarm ? "content://settings/system/alarm_alert" : "content://settings/system/notification_sound");

        /// <summary>
        /// The context is ignored and a Ringtone is always returned. Android returns null when it
        /// cannot create one for the uri.
        /// </summary>
        public static Ringtone GetRingtone(Content.Context context, Net.Uri uri) => new Ringtone(uri);
    }

    // A sound; playing and stopping are recorded, and what is playing shows on the device.
    public class Ringtone : Java.Lang.Object
    {
        internal static readonly List<string> Playing = new();
        readonly Net.Uri uri;
        internal Ringtone(Net.Uri uri) { this.uri = uri; }
        // The title is the last part of the uri (e.g. alarm_alert).
        public string GetTitle(Content.Context context) => uri.ToString().TrimEnd('/').Split('/', ':').Last();
        public void Play() { lock (Playing) if (!Playing.Contains(uri.ToString())) Playing.Add(uri.ToString()); Host.Record("sound plays " + uri); }
        public void Stop() { lock (Playing) if (Playing.Remove(uri.ToString())) Host.Record("sound stops " + uri); }
    }
}
