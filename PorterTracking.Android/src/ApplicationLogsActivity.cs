/*
 * Lists stored application logs, with an options menu to filter them by log type or to upload the
 * database over SFTP. Each load asks the view model for containers, wraps them in a new adapter
 * and sets it on the recycler view from the base controller. Resuming the screen reloads the
 * unfiltered list, so any chosen filter is reset. The upload runs on a background task behind a
 * progress HUD and reports its outcome in an alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Java.Interop;
using AlertDialog = Android.App.AlertDialog;
using DialogInterface = Android.Content.DialogInterface;
using PorterTracking.Core;
using System.Threading.Tasks;

namespace PorterTracking.Android
{
  [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
  public class ApplicationLogsActivity : RecycleViewActivityController<ApplicationLogsViewModel>
  {
    static AppLogsAdapter Source;

    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      InitInterfaceViews(Resource.Layout.fragment_generic_recyclerview);
    }

    protected override void OnResume()
    {
      base.OnResume();

      // LoadLogData treats -1 as no filter.
      LoadLogData(-1);
    }

    public override bool OnCreateOptionsMenu(IMenu menu)
    {
      MenuInflater.Inflate(Resource.Menu.app_logs_menu, menu);
      return base.OnCreateOptionsMenu(menu);
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      // The filter items pass the numeric value of a LoggingHelper.Type. Any item not matched
      // here, such as the home button, leaves the screen.
      switch (item.ItemId)
      {
        case Resource.Id.action_upload:
          UploadLogsToFTP();
          break;
        case Resource.Id.action_show_all:
          LoadLogData();
          break;
        case Resource.Id.action_show_trace:
          LoadLogData((int)LoggingHelper.Type.Info);
          break;
        case Resource.Id.action_show_error:
          LoadLogData((int)LoggingHelper.Type.Exception);
          break;
        case Resource.Id.action_show_fatal:
          LoadLogData((int)LoggingHelper.Type.Critical);
          break;
        case Resource.Id.action_show_debug:
          LoadLogData((int)LoggingHelper.Type.Warning);
          break;
        default:
          OnBackPressed();
          break;
      }
      // Returning true marks every item as handled, including the back case.
      return true;
    }

    private void UploadLogsToFTP()
    {
      // The check comes before the HUD is shown, so an offline tap only produces the alert.
      if (!IsOnline)
      {
        ShowAlertOK("Internet connection is required to upload data.", true);
        return;
      }

      ShowHUD("Uploading data, please wait...");
      Task.Factory.StartNew(async () =>
      {
        try
        {
          var generalHelper = new GeneralMethods();
          string db_location = generalHelper.GetDatabasePath();

          // The name is PorterTracking_, then the current site, then the local time as a two-digit
          // year, month and day, a literal T and 24-hour time, all separated by underscores, and
          // ends in .db.
          string FtpFileName = string.Format("PorterTracking_{0}_{1}.db", AppConfig.CurrentSite,
            DateTime.Now.ToString("yy_MM_ddTHH_mm_ss"));

          var FTPUploader = new SFTP_LIB.SFTP();
          // Uploads the local database file, passing PorterTracking and the generated name as the
          // remote target.
          var response = await FTPUploader.UploadFile_Async(db_location, "PorterTracking", FtpFileName);
          if (!response.Success)
          {
            HideHUD();

            if (response.Error != null)
            {
              // The alert shows the error message, a blank line, then its stack trace.
              string message = $"{response.Error.Message}\n\n{response.Error.StackTrace}";
              LoggingHelper.Log(response.Error, LoggingHelper.Type.Exception);
              ShowAlertOK(message, true);
              return;
            }
            else
              ShowAlertOK("Ops, something went wrong during upload.", true);

            return;
          }

          // The success path is posted to the UI thread because this code runs on a pool task.
          RunOnUiThread(() =>
            {
              HideHUD();
              ShowAlertOK("Upload complete", true);
              return;
            }
          );
        }
        catch (Exception ex)
        {
          HideHUD();
          string message = $"{ex.Message}\n\n{ex.StackTrace}";
          LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
          ShowAlertOK(message, true);
        }
      });
    }

    /// <summary>
    /// An omitted type or -1 fetches every log, and any other value is passed on as the type
    /// filter. If the view model yields null, it returns false and leaves the current adapter in
    /// place.
    /// </summary>
    private async Task<bool> LoadLogData(int logtype = -1)
    {
      IEnumerable<LogContainer> logcontainers = null;

      if (logtype == -1)
      {
        logcontainers = await ViewModel.GetLogs_Async();
      }
      else
      {
        logcontainers = await ViewModel.GetLogs_Async(logtype);
      }

      // A filter with no matches shows an empty list.
      if (logcontainers != null)
      {
        // Each load replaces the static adapter with a new one rather than updating the existing
        // list.
        Source = new AppLogsAdapter(logcontainers.ToList());
        _recyclerView.SetAdapter(Source);
        return true;
      }

      return false;
    }
  }
}
