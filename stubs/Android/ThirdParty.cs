// Stand-in for the Android-only packages the app uses: Firebase (Xamarin.Firebase.Common/Iid/Messaging),
// Google Play Services base (Android.Gms.Common), App Center (Microsoft.AppCenter*), AndroidHUD,
// ZXing.Net.Mobile (the scanner is a system screen the device answers), Xamarin.Controls.SignaturePad
// (strokes drawn by the device, image rendered to a bitmap), Plugin.Vibrate, Reachability.Net and
// SFTP_LIB (uploads copied into the device's upload folder). Only what the app calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Color = Android.Graphics.Color;

namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        static FirebaseApp instance;
        public static FirebaseApp InitializeApp(Context context) => instance ??= new FirebaseApp();
    }
}

namespace Firebase.Iid
{
    // The registration token Firebase issues: set by the device (Host.NewToken), or issued anew
    // when the app asks for one after deleting its instance id; a new token is announced to the
    // app's FirebaseInstanceIdService.
    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();
        internal volatile string token;
        public string Token => token;
        public void DeleteInstanceId() => token = null;
        public string GetToken(string authorizedEntity, string scope)
        {
            if (!Host.Online) throw new Java.Lang.Exception("SERVICE_NOT_AVAILABLE");
            if (token != null) return token;
            token = authorizedEntity + ":" + Guid.NewGuid().ToString("N");
            Host.Record("firebase token issued " + token);
            Task.Run(Host.TokenRefreshed);
            return token;
        }
    }

    public abstract class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh() { }
        public override IBinder OnBind(Intent intent) => null;
    }
}

namespace Firebase.Messaging
{
    public abstract class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
        public override IBinder OnBind(Intent intent) => null;
    }

    public class RemoteMessage : Java.Lang.Object
    {
        internal RemoteMessage(string from, IDictionary<string, string> data) { From = from; Data = data; }
        public string From { get; }
        public IDictionary<string, string> Data { get; }
        // Data messages only: no notification part.
        public Notification GetNotification() => null;
        public class Notification : Java.Lang.Object { public string Body { get; } }
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult { public const int Success = 0, ServiceMissing = 1, ServiceVersionUpdateRequired = 2, ServiceDisabled = 3, ServiceInvalid = 9; }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        // This device carries the Play Services the app was built against.
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
        public bool IsUserResolvableError(int errorCode) => errorCode is ConnectionResult.ServiceMissing or ConnectionResult.ServiceVersionUpdateRequired or ConnectionResult.ServiceDisabled or ConnectionResult.ServiceInvalid;
        public string GetErrorString(int errorCode) => errorCode switch
        {
            ConnectionResult.Success => "SUCCESS", ConnectionResult.ServiceMissing => "SERVICE_MISSING", ConnectionResult.ServiceVersionUpdateRequired => "SERVICE_VERSION_UPDATE_REQUIRED",
            ConnectionResult.ServiceDisabled => "SERVICE_DISABLED", ConnectionResult.ServiceInvalid => "SERVICE_INVALID", _ => "UNKNOWN_ERROR_CODE(" + errorCode + ")",
        };
    }
}

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        // There is no App Center here; what would be reported is recorded on the device instead.
        public static void Start(string appSecret, params Type[] services) => Host.Record("appcenter started: " + string.Join(", ", services.Select(s => s.Name)));
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null) => Host.Record("appcenter error: " + exception.GetType().Name + ": " + exception.Message);
    }
}

namespace AndroidHUD
{
    public enum MaskType { None = 1, Clear = 2, Black = 3 }

    // The progress overlay: a dialog with a status text, shown on the device as "HUD: ...".
    public class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();
        public Dialog CurrentDialog { get; private set; }

        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null,
            Action clickCallback = null, bool centered = true, Action cancelCallback = null)
        {
            var d = CurrentDialog != null && CurrentDialog.Owner == context as Activity ? CurrentDialog : new Dialog(context) { Hud = true };
            d.Message = status;
            d.Show();
            CurrentDialog = d;
            if (timeout != null) Task.Delay(timeout.Value).ContinueWith(_ => Host.Post(d.Dismiss));
        }
    }
}

namespace ZXing
{
    public class Result
    {
        public string Text { get; internal set; }
    }
}

namespace ZXing.Mobile
{
    public class CameraResolution
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public delegate CameraResolution CameraResolutionSelectorDelegate(List<CameraResolution> availableResolutions);

    public class MobileBarcodeScanningOptions
    {
        public CameraResolutionSelectorDelegate CameraResolutionSelector { get; set; }
    }

    // Opens the scanner screen (a pending request); the device answers with the code it reads, or
    // cancels (null).
    public class MobileBarcodeScanner
    {
        internal bool AutoFocusing;
        public string CameraUnsupportedMessage { get; set; }
        public void AutoFocus() => AutoFocusing = true;

        public Task<Result> Scan(Context context, MobileBarcodeScanningOptions options)
        {
            var camera = options?.CameraResolutionSelector?.Invoke(new List<CameraResolution> { new() { Width = 640, Height = 480 }, new() { Width = 1280, Height = 720 } });
            var request = new Request { Kind = "scan", Caller = context as Activity, Scan = new TaskCompletionSource<Result>(TaskCreationOptions.RunContinuationsAsynchronously) };
            Host.SystemRequest(request);
            if (camera != null) Host.Record("scanner camera " + camera.Width + "x" + camera.Height);
            return request.Scan.Task;
        }
    }
}

namespace Xamarin.Controls
{
    // The strokes are drawn by the device (Host.Sign); Points lists them, PointF.Empty between strokes.
    [Android.Runtime.Register("signaturepad.SignaturePadView")]
    public class SignaturePadView : Android.Views.ViewGroup
    {
        internal readonly List<PointF[]> Strokes = new();
        public SignaturePadView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Color BackgroundColor { get; set; } = Color.White;
        public Color StrokeColor { get; set; } = Color.Black;
        public float StrokeWidth { get; set; } = 2;

        public PointF[] Points => Strokes.SelectMany((s, i) => i == 0 ? s : new[] { PointF.Empty }.Concat(s)).ToArray();

        public void LoadPoints(PointF[] points)
        {
            Strokes.Clear();
            var stroke = new List<PointF>();
            foreach (var p in points.Append(PointF.Empty))
                if (p.IsEmpty) { if (stroke.Count > 0) Strokes.Add(stroke.ToArray()); stroke.Clear(); }
                else stroke.Add(p);
        }

        // The signature drawn on the background colour; cropped to the strokes (plus the pen width).
        public Android.Graphics.Bitmap GetImage(bool shouldCrop, bool keepAspectRatio)
        {
            var all = Strokes.SelectMany(s => s).ToList();
            float pad = StrokeWidth, x0 = 0, y0 = 0, x1 = 320, y1 = 160;
            if (shouldCrop && all.Count > 0) { x0 = all.Min(p => p.X) - pad; y0 = all.Min(p => p.Y) - pad; x1 = all.Max(p => p.X) + pad; y1 = all.Max(p => p.Y) + pad; }
            var bmp = new Android.Graphics.Bitmap(Math.Max(1, (int)Math.Ceiling(x1 - x0)), Math.Max(1, (int)Math.Ceiling(y1 - y0)), BackgroundColor);
            foreach (var s in Strokes)
                for (int i = 0; i < s.Length; i++)
                {
                    var a = s[i]; var b = i + 1 < s.Length ? s[i + 1] : s[i];
                    int steps = Math.Max(1, (int)Math.Ceiling(Math.Max(Math.Abs(b.X - a.X), Math.Abs(b.Y - a.Y))));
                    for (int k = 0; k <= steps; k++)
                        bmp.Dot(a.X + (b.X - a.X) * k / steps - x0, a.Y + (b.Y - a.Y) * k / steps - y0, StrokeWidth / 2, StrokeColor);
                }
            return bmp;
        }
    }
}

namespace Plugin.Vibrate
{
    public interface IVibrate { void Vibration(TimeSpan? duration = null); }

    public static class CrossVibrate
    {
        public static IVibrate Current { get; } = new Vibrator();
        sealed class Vibrator : IVibrate
        {
            public void Vibration(TimeSpan? duration = null) => Host.Record("vibrates " + (duration ?? TimeSpan.FromMilliseconds(500)).TotalMilliseconds + " ms");
        }
    }
}

namespace Reachability.Net.XamarinAndroid
{
    // Whether the host can be reached: on this device, whether its network is connected.
    public class Reachability
    {
        public Reachability(string host) { }
        public bool IsHostReachable(string host) => Host.Online;
    }
}

namespace SFTP_LIB
{
    public class SFTPResult
    {
        public bool Success { get; internal set; }
        public Exception Error { get; internal set; }
    }

    // The upload server is a folder of the device (Host.UploadFolder): the file is copied to
    // <folder>/<target>/<fileName>.
    public class SFTP
    {
        public Task<SFTPResult> UploadFile_Async(string localPath, string target, string fileName) => Task.Run(() =>
        {
            try
            {
                if (Host.UploadFolder == null) throw new IOException("No upload server is configured on this device.");
                var dir = Path.Combine(Host.UploadFolder, target);
                Directory.CreateDirectory(dir);
                File.Copy(localPath, Path.Combine(dir, fileName), true);
                Host.Record("uploaded " + localPath + " to " + Path.Combine(dir, fileName));
                return new SFTPResult { Success = true };
            }
            catch (Exception e) { return new SFTPResult { Success = false, Error = e }; }
        });
    }
}
