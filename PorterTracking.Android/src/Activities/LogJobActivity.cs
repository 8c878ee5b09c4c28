/*
 * Shows a job-logging checklist and submits it to the server. The view model supplies the template
 * fields, which are handed to LogJobAdapter; taps in the rows change those same JobLogField
 * objects. Confirm first checks for a connection and for a Conforms value on every row, then opens
 * a dialog whose Submit runs ConfirmInsertJob. ConfirmInsertJob serializes the rows to XML,
 * compresses the UTF-8 bytes, sends them with the session user id and this screen's RequestId, and
 * writes the JSON answer into the dialog text. Back and Cancel are ignored while the view model is
 * busy or synchronising.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using PorterTracking.Android.Adapters;
using PorterTracking.Core;
using Debug = System.Diagnostics.Debug;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.Animations;
using PorterTracking.Core.Models.Synch;
using Android.Locations;
using PorterTracking.Core.Models;

namespace PorterTracking.Android.Activities
{
    [Activity(Label = "LogJobActivity")]
    public class LogJobActivity : RecycleViewActivityController<LogJobViewModel>
    {
        DataManager DM { get { return DataManager.Instance; } }
		/// <summary>
		/// Created once per activity instance, so every Submit attempt from this screen sends the
		/// same id.
		/// </summary>
		string RequestId = Guid.NewGuid().ToString();

		public LogJobAdapter Adapter { get; set; }

		Button CancelButton { get; set; }
		Button ConfirmButton { get; set; }

		protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            InitInterfaceViews(Resource.Layout.LogJobView);
        }
        public override void InitInterfaceViews(int Layout)
        {
            base.InitInterfaceViews(Layout);

            CancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            ConfirmButton = FindViewById<Button>(Resource.Id.confirmButton);


			CancelButton.Click += CancelButton_Click;
			ConfirmButton.Click += ConfirmButton_Click;

			// The adapter keeps this list itself, not a copy, so the values set by tapping rows
			// are what ConfirmInsertJob later reads from Adapter.Items.
			List<JobLogField> viewModelJobLogField = ViewModel.GetCurrentTemplateFields();

			Adapter = new LogJobAdapter(viewModelJobLogField, this);
			_recyclerView.SetAdapter(Adapter);
		}
        /// <summary>
        /// Every menu item, the Up arrow included, falls to the default case and goes back.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Handle presses on the action bar items
            switch (item.ItemId)
            {
                default:
                    OnBackPressed();
                    break;
            }
            return true;
        }
        public override void OnBackPressed()
        {
            // The Cancel button also routes here, so it is ignored too while a sync or another
            // operation is running.
            if (ViewModel.IsSynchronising || ViewModel.IsBusy)
                return;

            SetResult(Result.Canceled);
            Finish();
        }
		/// <summary>
		/// Wraps the view model's options in a new list, so changes the caller makes to the list do
		/// not touch the view model's collection.
		/// </summary>
		public List<CheckBox_ListItem> GetOptionListFromType(JobLogField LogField)
		{
			return new List<CheckBox_ListItem>(ViewModel.GetOptionListFromTypeFromDictionnary(LogField));
		}
		public string GetOptionListItemDescriptionFromId(JobLogField LogField)
		{
			List<CheckBox_ListItem> OptionListItemFromLogFieldType = new List<CheckBox_ListItem>(ViewModel.GetOptionListFromTypeFromDictionnary(LogField));

			return string.Empty;
		}
		private void CancelButton_Click(object sender, EventArgs e)
		{
			OnBackPressed();
		}
		private void ConfirmButton_Click(object sender, EventArgs e)
		{
			if (!IsOnline)
			{
				ShowAlertOK("Please ensure the device is connected to the internet and try again.", false);
				return;
			}

			// A row counts as unfilled while Conforms is null or empty; in the adapter, tapping
			// only cycles rows that already hold "N", "NA" or "Y".
			if (Adapter.Items.Any(x => string.IsNullOrEmpty(x.Conforms)))
			{
				ShowAlertOK("Please fill all items.", false);
				return;
			}

			ShowConfirmDialog();
		}
		/// <summary>
		/// The dialog begins with Submit and Cancel showing. A successful submit hides them and
		/// shows Done, and Done closes both the dialog and the activity.
		/// </summary>
		private void ShowConfirmDialog()
		{
			View view = LayoutInflater.Inflate(Resource.Layout.ConfirmJobDialog, null);

			Button DoneButton = view.FindViewById<Button>(Resource.Id.doneButton);

			Button SubmitButton = view.FindViewById<Button>(Resource.Id.submitButton);
			Button CancelButton = view.FindViewById<Button>(Resource.Id.cancelButton);

			var ResponseTextView = view.FindViewById<TextView>(Resource.Id.responseTextView);

			if (view == null)
			{
				LoggingHelper.Log("Inside ShowConfirmDialog , LocView is null!", LoggingHelper.Type.Exception);
				return;
			}

			ResponseTextView.Text = "Press submit button below log the Job.";


			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			// Because the dialog cannot be cancelled, only its own buttons close it.
			builder.SetCancelable(false);
			builder.SetView(view);

			AlertDialog _dialog = builder.Create();

			CancelButton.Click += (object sender, EventArgs e) =>
			{
				_dialog.Dismiss();
			};

			DoneButton.Click += (object sender, EventArgs e) =>
			{
				SetResult(Result.Canceled);
				Finish();
				_dialog.Dismiss();
			};

			// Connectivity is checked again because it may have dropped since Confirm was pressed.
			SubmitButton.Click += async (object sender, EventArgs e) =>
			{
				if (!IsOnline)
				{
					ShowAlertOK("Please ensure the device is connected to the internet and try again.", false);
					return;
				}

				// Submit and Cancel stay disabled and dimmed for the whole await, so neither a
				// second request nor a dismissal can start mid-call.
				SubmitButton.Enabled = false;
				SubmitButton.Alpha = 0.6f;
				CancelButton.Enabled = false;
				CancelButton.Alpha = 0.6f;

				ResponseTextView.Text = "Awaiting server response, please wait...";

				bool dialogResponse = await ConfirmInsertJob(ResponseTextView);

				SubmitButton.Enabled = true;
				SubmitButton.Alpha = 1.0f;
				CancelButton.Enabled = true;
				CancelButton.Alpha = 1.0f;

				// On failure the buttons are restored and the server's message stays visible, so
				// the user can try Submit again.
				if (dialogResponse)
				{
					SubmitButton.Visibility = ViewStates.Gone;
					CancelButton.Visibility = ViewStates.Gone;

					DoneButton.Visibility = ViewStates.Visible;
				}
			};
			_dialog.Show();
		}

		public async Task<bool> ConfirmInsertJob(TextView ResponseTextView)
		{
			List<JobLogField> listJobLogField = new List<JobLogField>();
			// Copies the rows into a fresh list, which is then turned into the template's Field
			// array.
			foreach (JobLogField jobLogField in Adapter.Items)
			{
				listJobLogField.Add(jobLogField);
			}

			// An empty checklist sends nothing and returns false.
			if (listJobLogField.Any())
			{
				long userId = DM.Session.pkUserId;

				var new_jobLoggingTemplate = new Core.JobLoggingTemplate();
				new_jobLoggingTemplate.Field = listJobLogField.ToArray();

				// The XML text is turned into UTF-8 bytes and compressed, and the server receives
				// that byte array.
				string ser_JobLoggingTemplate = SerializationHelper.Instance.SerializeXML(new_jobLoggingTemplate).ToString();
				byte[] compressed_JobLoggingTemplate = SerializationHelper.Instance.CompressString_ToByteArray(Encoding.UTF8.GetBytes(ser_JobLoggingTemplate));

				SynchResult<string> job_serialResult = await DM.mSynch.InsertLoggedJobAsync<string>(IsOnline, userId, RequestId, compressed_JobLoggingTemplate);
				ServiceResponse deserResponse = null;
				try
				{
					if (!string.IsNullOrEmpty(job_serialResult.Result))
					{
						deserResponse = SerializationHelper.Instance.DeserializeObjectJson<ServiceResponse>(job_serialResult.Result);
						LoggingHelper.Log(job_serialResult.Result, LoggingHelper.Type.Info);
					}

					// Status holds a code first and a message second. The code is lower-cased
					// before each comparison, so "FAILED" and "Failed" both match.
					bool isInsertFailed = deserResponse.Status.ElementAt(0).ToLower().Equals("failed");
					bool isInsertSucceeded = deserResponse.Status.ElementAt(0).ToLower().Equals("success");
					// Only "failed" and "success" get their own branches; the other recognised
					// codes, like unknown ones, show the server's answer and return false.
					bool isInsertWithMissingPart = deserResponse.Status.ElementAt(0).ToLower().Equals("successwithmissingparts");
					bool isInsertOrderFailed = deserResponse.Status.ElementAt(0).ToLower().Equals("failedorder");
					bool isInsertOrderExists = deserResponse.Status.ElementAt(0).ToLower().Equals("orderexists");

					// Both branches show the second Status entry under the same heading; the text
					// is also logged at Info level.
					if (isInsertFailed)
					{
						string message = string.Empty;
						if (deserResponse.Status.ElementAt(1).ToLower().Contains("exception"))
						{
							message = $"Operation failed with error:\n\n{deserResponse.Status.ElementAt(1)}";
						}
						else
						{
							message = $"Operation failed with error:\n\n{deserResponse.Status.ElementAt(1)}";
						}

						ResponseTextView.Text = message;

						LoggingHelper.Log($"ConfirmInsertJob operation failed with error:\n\n{deserResponse.Status.ElementAt(1)}", LoggingHelper.Type.Info);

						return false;
					}
					else if (isInsertSucceeded)
					{
						// The success message from the server is read but not shown; the dialog
						// shows a fixed success text.
						string responseString = deserResponse.Status.ElementAt(1);
						ResponseTextView.Text = "Job created successfully.";

						return true;
					}
					else
					{
						// After this branch the method continues to the final return false.
						ResponseTextView.Text = $"Operation failed with error:\n\n{string.Join("\n", deserResponse.Status)}";
					}
				}
				catch (Exception ex)
				{
					// Any exception in parsing or branching ends here, including a Status with
					// fewer than two entries when ElementAt(1) is read. It is logged as Critical
					// and the user sees a generic message.
					LoggingHelper.Log(ex, LoggingHelper.Type.Critical);

					ResponseTextView.Text = "Ops, something went wrong... If this persist please contact your IT administrator.";

					return false;
				}
			}
			return false;
		}
	}
}
