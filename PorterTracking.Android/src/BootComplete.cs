/*
 * When the device finishes booting, opens the login screen in a new task if the autostart flag is
 * set in the app configuration.
 */
using Android.App;
using Android.Content;
using PorterTracking.Core;

namespace PorterTracking.Android
{
  [BroadcastReceiver(Enabled = true)]
  [IntentFilter(new[] { Intent.ActionBootCompleted })]
  public class BootComplete : BroadcastReceiver
  {
    public override void OnReceive(Context context, Intent intent)
    {
      bool StartOnBoot = AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.AutostartAppOnBoot);
      if (StartOnBoot && intent.Action.Equals(Intent.ActionBootCompleted))
      {
        Intent i = new Intent(context, typeof(LoginActivity));
        // Starting an activity from a receiver's context requires a new task.
        i.AddFlags(ActivityFlags.NewTask);
        context.StartActivity(i);
      }
    }
  }
}
