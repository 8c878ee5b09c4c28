/*
 * Renders a list of log containers in a RecyclerView, each row showing HTML built from the JSON
 * log that the container holds. Rows reuse the scheduled-tasks item layout and holder. Binding
 * deserializes the container string, formats the timestamp with either the message or the stack
 * trace, and hides the reject view. Row taps pass from the holder's callback through OnClick to
 * ItemClick subscribers with the row position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Widget;

using Android.Support.V7.Widget;
using PorterTracking.Core;

namespace PorterTracking.Android
{
  public class AppLogsAdapter : RecyclerView.Adapter
  {
    public List<LogContainer> Items;

    public event EventHandler<int> ItemClick;

    public AppLogsAdapter(List<LogContainer> Items)
    {
      this.Items = Items;
    }

    public override int ItemCount
    {
      get { return Items.Count(); }
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
      var itemView = LayoutInflater.From(parent.Context).
        Inflate(Resource.Layout.scheduledtasks_item, parent, false);

      return new ScheduledTasks_ItemHolder(itemView, OnClick);
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
      var _holder = holder as ScheduledTasks_ItemHolder;
      var logEntry = Items[position];

      // From Android N the flags overload of FromHtml is needed; legacy mode renders like the
      // single-argument call used on older versions.
      if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
      {
        _holder.DescriptionTextView.TextFormatted = global::Android.Text.Html.FromHtml(GetDescriptionFromLogContainer(logEntry.Container), global::Android.Text.FromHtmlOptions.ModeLegacy);
      }
      else
      {
        _holder.DescriptionTextView.TextFormatted = global::Android.Text.Html.FromHtml(GetDescriptionFromLogContainer(logEntry.Container));
      }

      // The shared layout includes a reject field that log rows do not use.
      _holder.RejectTextView.Visibility = ViewStates.Gone;
    }

    /// <summary>
    /// Returns an empty string for null or empty input. If deserialization throws, it logs the
    /// exception and returns whatever HTML was built before the failure.
    /// </summary>
    private string GetDescriptionFromLogContainer(string LogContainer)
    {
      string html = string.Empty;

      try
      {
        Log log = null;

        if (!string.IsNullOrEmpty(LogContainer))
        {
          log = SerializationHelper.Instance.DeserializeObjectJson<Log>(LogContainer);

          html += "<b>Timestamp: </b>" + log.Timestamp.ToString();
          // A log with an exception shows its stack trace under an Exception label; otherwise only
          // the message is shown.
          if (log.Exception != null)
          {
            html += "<br/><b>Exception: </b>" + log.Message;
            html += "<br/><b>Stacktrace: </b>" + log.StackTrace;
          }
          else
          {
            html += "<br/><b>Message: </b>" + log.Message;
          }
        }
      }
      catch (Exception ex)
      {
        LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
      }

      return html;
    }

    private void OnClick(int position)
    {
      if (ItemClick != null)
        ItemClick(this, position);
    }
  }
}
