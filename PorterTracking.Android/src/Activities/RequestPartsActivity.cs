/*
 * Lets a porter build a parts order for one job task, submit it to the server and show the outcome
 * in a dialog. The task id, user id, job type and comments arrive as intent extras in OnCreate,
 * and the adapter's list holds the chosen parts. Confirm leads through an optional
 * unavailable-parts warning and an optional time-spent dialog to the submit dialog, which awaits
 * ConfirmOrder. ConfirmOrder turns the adapter items into OrderParts, posts them, reads the
 * server's status list and records the order or postpones the task through the view model.
 * TimeSheet is the only state passed between the dialogs: the time dialog fills it and the
 * postpone call reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using PorterTracking.Android.Adapters;
using PorterTracking.Android.Helpers;
using PorterTracking.Core;
using PorterTracking.Core.Models.Synch;
using PorterTracking.Core.ViewModels;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace PorterTracking.Android.Activities
{
    [Activity(Label = "@string/ApplicationName",
              Theme = "@style/GreenActionTheme",
              ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait,
              LaunchMode = global::Android.Content.PM.LaunchMode.SingleTop
        )]
    public class RequestPartsActivity : RecycleViewActivityController<RequestPartsViewModel>
    {

        #region Properties
        /// <summary>
        /// Holds the parts list shown on screen. Index 0 is always the add-new placeholder built in
        /// InitInterfaceViews, so real parts start at index 1.
        /// </summary>
        public RequestPartsRecordsAdapter Adapter { get; set; }

        /// <summary>
        /// Shorthand for the shared DataManager singleton, used to load the job and to reach the
        /// sync client that submits the order.
        /// </summary>
        private DataManager DM
        {
            get { return DataManager.Instance; }
        }

        /// <summary>
        /// Read from the intent in OnCreate. It is 0 when the extra is absent, because GetLongExtra
        /// returns the given default.
        /// </summary>
        private long JobTaskId { get; set; }
        private long UserId { get; set; }

        private TextView JobTypeTextview { get; set; }
        private TextView JobCommentsTextview { get; set; }
        private Button CancelButton { get; set; }
        private Button ConfirmButton { get; set; }

        /// <summary>
        /// Last part list loaded by GetParts. It is kept so that a failed reload can still return
        /// the earlier items.
        /// </summary>
        private List<PartItem> PartItemList { get; set; }

        /// <summary>
        /// Hours and minutes entered in the sign-off dialog, as "h:m". ShowSignOffTime resets it to
        /// empty each time it opens, and ConfirmOrder passes it on when a task is postponed.
        /// </summary>
        private string TimeSheet { get; set; }
        #endregion

        #region Overriden methods
        protected override void OnCreate(Bundle savedInstanceState)
        {
            ExcludeFromSynchMessages = true;
            base.OnCreate(savedInstanceState);
            JobTaskId = Intent.GetLongExtra("TaskId", 0);
            UserId = Intent.GetLongExtra("UserId", 0);
            var JobType = Intent.GetStringExtra("JobType");
            var JobComments = Intent.GetStringExtra("JobComments");
            // The views must be bound before the job labels are filled below, because
            // InitInterfaceViews assigns the TextView properties.
            InitInterfaceViews(Resource.Layout.RequestPartsActivity);

            // The comments row is hidden only when a job type exists and no comments were passed.
            // With no job type, the job type label is cleared and the comments view keeps its
            // layout default.
            if (!string.IsNullOrEmpty(JobType))
            {
                JobTypeTextview.Text = string.Format("Job Type: {0}", JobType);
                if (!string.IsNullOrEmpty(JobComments))
                {
                    JobCommentsTextview.Text = string.Format("Comments: {0}", JobComments);
                }
                else
                {
                    JobCommentsTextview.Text = string.Empty;
                    JobCommentsTextview.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                JobTypeTextview.Text = string.Empty;
            }
        }

        public override void InitInterfaceViews(int Layout)
        {
            base.InitInterfaceViews(Layout);

            // The ids carry a JobTaskRecordsActivity prefix, so the layout this activity inflates
            // has to define views with those names.
            JobTypeTextview = FindViewById<TextView>(Resource.Id.JobTaskRecordsActivity_JobTypeTextview);
            JobCommentsTextview = FindViewById<TextView>(Resource.Id.JobTaskRecordsActivity_CommentsTextview);
            CancelButton = FindViewById<Button>(Resource.Id.JobTaskRecordsActivity_CancelBtn);
            ConfirmButton = FindViewById<Button>(Resource.Id.JobTaskRecordsActivity_ConfirmBtn);
            CancelButton.Click += CancelButton_Click;
            ConfirmButton.Click += ConfirmButton_Click;

            //add a dummy item in order to show the AddNew button 
            var items = new List<PartItem> { new PartItem { IsAddNewItem = true } };
            // The placeholder item makes the adapter draw its add-new row even when no parts have
            // been picked yet. Because of it, a list with no real parts still has Count 1.
            Adapter = new RequestPartsRecordsAdapter(items, JobTaskId, this);
            _recyclerView.SetAdapter(Adapter);
        }

        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            // Count must be above 1 because the add-new placeholder always takes one slot.
            var RecordsAvailable = Adapter.Items.Count > 1;

            if (!RecordsAvailable)
            {
                ShowAlertOK("No parts to submit an order!", false);
                return;
            }

            if (!IsOnline)
            {
                ShowAlertOK("Please ensure the device is connected to the internet and try again.", false);
                return;
            }

            // Runs either at once or after the porter accepts the unavailable-parts warning, so
            // the job checks and the dialog choice happen only once the porter has agreed to go
            // on.
            Action action = () =>
            {
                //get the job
                var job = DM.GetItem<PorterJob, long>(JobTaskId);

                // A completed job that needs time spent can only be ordered against once
                // AllowJobComplete is true. Otherwise the porter is told to get every sign-off
                // first, and no dialog opens.
                if (job.GetJobStatus() == JobStatus.Completed && job.RequirePorterJobTimeSpent)
                {
                    if (!job.AllowJobComplete)
                    {
                        var message = "Please make sure that all resources have signed off.";
                        ShowAlertOK(message, true);
                        return;
                    }
                }

                //if time is required show ShowSignOffTime otherwise go straight to submit
                if (job.RequirePorterJobTimeSpent)
                {
                    // The time dialog opens the confirm dialog itself on Save, so both paths end
                    // in ShowConfirmDialog.
                    ShowSignOffTime();
                }
                else
                {
                    //show confirm order dialog
                    ShowConfirmDialog();
                }
            };

            //if the order has some pending parts warn the porter that the order will postpone the job instead of completing it
            if (Adapter.Items.Any(x => !x.IsAvailable && !x.IsAdhoc))
            {
                // A part that is neither available nor ad hoc makes the server postpone the job.
                // The porter must choose "Yes" to continue, and that choice runs the same action
                // as the direct path below.
                ShowAlertOKWithAction("Order contains parts that are currently not available and will postpone the Job.\n\nContinue?", action, "Yes");
                return;
            }

            action();

        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel, the action bar item and the back key all go through OnBackPressed, so the
            // busy check there applies to each of them.
            OnBackPressed();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            OnBackPressed();
            return true;
        }

        public override void OnBackPressed()
        {
            // Leaving is ignored while the view model is syncing or busy, so the screen stays open
            // until that work ends.
            if (ViewModel.IsSynchronising || ViewModel.IsBusy)
            {
                return;
            }
            // The result is Canceled on every way out, the Done button included, even after an
            // order was accepted.
            SetResult(Result.Canceled);
            Finish();
        }

        #endregion


        private void ShowConfirmDialog()
        {
            // The dialog layout is inflated on its own each time, so each opening gets fresh
            // buttons and handlers.
            var LocView = LayoutInflater.Inflate(Resource.Layout.OrderPartsResultDialog, null);

            //assign views
            var DoneButton = LocView.FindViewById<Button>(Resource.Id.orderPartsResult_Done_btn);
            var SubmitButton = LocView.FindViewById<Button>(Resource.Id.orderPartsResult_Submit_btn);
            var CancelButton = LocView.FindViewById<Button>(Resource.Id.orderPartsResult_Cancel_btn);
            var ResponseTextView = LocView.FindViewById<TextView>(Resource.Id.orderPartsResult_Response_textview);

            if (LocView == null)
            {
                PorterTracking.Core.LoggingHelper.Log("Inside ShowConfirmDialog , LocView is null!", PorterTracking.Core.LoggingHelper.Type.Warning);
                return;
            }

            ResponseTextView.Text = "Press submit button below to finalise the order.";

            var builder = new AlertDialog.Builder(this);
            // The dialog cannot be dismissed from outside. It closes only through Cancel or Done,
            // so a submit that is in flight cannot be left behind by a stray tap.
            builder.SetCancelable(false);
            builder.SetView(LocView);

            var _dialog = builder.Create();

            CancelButton.Click += delegate
            {
                _dialog.Dismiss();
            };

            // Done is shown only after the order is accepted. It closes the whole activity as well
            // as the dialog.
            DoneButton.Click += delegate
            {
                SetResult(Result.Canceled);
                Finish();
                _dialog.Dismiss();
            };

            SubmitButton.Click += async delegate
            {
                // The connection is checked again here because time may have passed since the
                // Confirm press.
                if (!IsOnline)
                {
                    ShowAlertOK("Please ensure the device is connected to the internet and try again.", false);
                    return;
                }

                // Submit and Cancel are disabled and dimmed while the request runs, which stops a
                // second submit or a dismissal in the middle of it. Both are restored after the
                // await whatever the outcome.
                SubmitButton.Enabled = false;
                SubmitButton.Alpha = 0.6F;
                CancelButton.Enabled = false;
                CancelButton.Alpha = 0.6F;
                ResponseTextView.Text = "Awaiting server response, please wait...";
                var OrderAccepted = await ConfirmOrder(ResponseTextView);

                SubmitButton.Enabled = true;
                SubmitButton.Alpha = 1F;
                CancelButton.Enabled = true;
                CancelButton.Alpha = 1F;

                // On acceptance, the porter can only leave through Done, so an accepted order
                // cannot be submitted again from this dialog.
                if (OrderAccepted)
                {
                    SubmitButton.Visibility = ViewStates.Gone;
                    CancelButton.Visibility = ViewStates.Gone;
                    DoneButton.Visibility = ViewStates.Visible;
                }
            };

            _dialog.Show();
        }

        /// <summary>
        /// Shows the dialog that allows the user to input the time in hours and minutes for the activity
        /// </summary>
        private void ShowSignOffTime()
        {
            TimeSheet = string.Empty;
            // Opening the dialog clears any earlier time, so Cancel here leaves TimeSheet empty.
            var LocView = LayoutInflater.Inflate(Resource.Layout.OrderSignofDialog, null);

            //assign views
            var ResponseTextView = LocView.FindViewById<TextView>(Resource.Id.orderSignoff_Response_textview);
            var SaveButton = LocView.FindViewById<Button>(Resource.Id.orderSignoff_save_btn);
            var CancelButton = LocView.FindViewById<Button>(Resource.Id.orderSignoff_cancel_btn);
            var TimeHoursEditText = LocView.FindViewById<EditText>(Resource.Id.orderSignoff_time_hours_edit_text);
            var TimeMinutesEditText = LocView.FindViewById<EditText>(Resource.Id.orderSignoff_time_minutes_edit_text);

            //set the text empty intentionally
            TimeHoursEditText.Text = string.Empty;
            TimeMinutesEditText.Text = string.Empty;

            // The hints show the ranges that the TextChanged handlers below enforce.
            TimeHoursEditText.Hint = "0 - 999";
            TimeMinutesEditText.Hint = "0 - 59";

            // Setting Text inside the handler raises TextChanged again. The replacement values "0"
            // and "999" pass every check, so the second call changes nothing. For example, typing
            // "1234" becomes "999" with the cursor moved to the end, and "-5" becomes "0".
            TimeHoursEditText.TextChanged += (sender, e) =>
            {
                if (string.IsNullOrEmpty(TimeHoursEditText.Text.Trim())) { return; }
                var converted = 0;
                var IsNumber = int.TryParse(TimeHoursEditText.Text, out converted);

                //ensure to set it to 0 if the input is not a number
                if (!IsNumber)
                {
                    TimeHoursEditText.Text = "0";
                    return;
                }

                //ensure to not accept values higher than max
                if (converted > 999)
                {
                    TimeHoursEditText.Text = "999";
                    TimeHoursEditText.SetSelection(TimeHoursEditText.Length());
                    return;
                }

                if (converted < 0)
                {
                    TimeHoursEditText.Text = "0";
                }
            };

            // Same clamping as the hours field, with 59 as the upper bound. For example, "75"
            // becomes "59".
            TimeMinutesEditText.TextChanged += (sender, e) =>
            {
                if (string.IsNullOrEmpty(TimeMinutesEditText.Text.Trim())) { return; }
                var converted = 0;
                var IsNumber = int.TryParse(TimeMinutesEditText.Text, out converted);

                //ensure to set it to 0 if the input is not a number
                if (!IsNumber)
                {
                    TimeMinutesEditText.Text = "0";
                    return;
                }

                //ensure to not accept values higher than max
                if (converted > 59)
                {
                    TimeMinutesEditText.Text = "59";
                    TimeMinutesEditText.SetSelection(TimeMinutesEditText.Length());
                    return;
                }

                if (converted < 0)
                {
                    TimeMinutesEditText.Text = "0";
                }
            };
            // Both fields were just emptied, so these calls put the cursor at position 0.
            TimeMinutesEditText.SetSelection(TimeMinutesEditText.Length());
            TimeHoursEditText.SetSelection(TimeHoursEditText.Length());
            var builder = new AlertDialog.Builder(this);
            builder.SetCancelable(false);
            builder.SetView(LocView);

            var _dialog = builder.Create();

            CancelButton.Click += delegate
            {
                _dialog.Dismiss();
            };

            SaveButton.Click += delegate
            {
                // Only emptiness is checked here, because the text handlers already keep any
                // non-empty value a number within range.
                if (string.IsNullOrEmpty(TimeHoursEditText.Text.Trim()))
                {
                    ShowAlertOK("Please input a valid number for 'Hours'", true);
                    return;
                }

                if (string.IsNullOrEmpty(TimeMinutesEditText.Text.Trim()))
                {
                    ShowAlertOK("Please input a valid number for 'Minutes'", true);
                    return;
                }

                //format the time sheet like 00:00
                TimeSheet = string.Format("{0}:{1}", TimeHoursEditText.Text.Trim(), TimeMinutesEditText.Text.Trim());
                // The confirm dialog opens before this one is dismissed. TimeSheet is already set,
                // so a later postpone carries the entered time.
                ShowConfirmDialog();
                _dialog.Dismiss();
            };
            _dialog.Show();
        }

        /// <summary>
        /// Returns true when the server accepts the order, when it reports the order already
        /// exists, or when it accepts with missing parts. It returns false on any failure status, a
        /// failed request, an exception, or an empty list. All messages for the porter go into
        /// ResponseTextView, except a failed request, which shows an alert.
        /// </summary>
        public async Task<bool> ConfirmOrder(TextView ResponseTextView)
        {
            var PartsList = new List<OrderParts>();

            // Starts at 1 to skip the add-new placeholder at index 0. For example, Count 4 sends
            // items 1 to 3.
            for (int i = 1; i <= Adapter.Items.Count - 1; i++)
            {
                var item = Adapter.Items.ElementAt(i);

                if (item.IsAdhoc)
                {
                    // Ad hoc parts have no catalogue id, so partId is 0 and the description
                    // identifies the part. The Specified flags mark the matching values as set.
                    PartsList.Add(new OrderParts { partId = 0, quantity = item.SelectedQuantity, partIdSpecified = true, quantitySpecified = true, isAdhoc = true, isAdhocSpecified = true, partDescription = item.PartDescription });
                }
                else
                {
                    // Catalogue parts send only id and quantity, and their isAdhoc flag is left
                    // unset.
                    PartsList.Add(new OrderParts { partId = item.pkPartId, quantity = item.SelectedQuantity, partIdSpecified = true, quantitySpecified = true });
                }
            }

            // An empty list returns false without calling the server.
            if (PartsList.Any())
            {
                //submit the order and check resulting status
                var OrderResult = await DM.mSynch.SubmitPartsOrderAsync<string>(this.IsOnline, JobTaskId, UserId, PartsList.ToArray());
                ServiceResponse json = null;

                try
                {
                    if (!string.IsNullOrEmpty(OrderResult.Result))
                    {
                        json = SerializationHelper.Instance.DeserializeObjectJson<ServiceResponse>(OrderResult.Result);
                        LoggingHelper.Log(OrderResult.Result, LoggingHelper.Type.Info);
                    }

                    // Success reports whether the call itself went through. The order outcome
                    // comes only from the Status list below.
                    if (OrderResult.Success)
                    {
                        // The first Status entry selects the outcome. The meaning of the later
                        // entries depends on it. On failure, entry 1 holds the error text. On
                        // success, entry 2 holds the order id. On success with missing parts,
                        // entries 1 to 4 hold the task id, the order id, a postpone reason and the
                        // missing parts as JSON.
                        var HasFailed = json.Status.ElementAt(0).ToLower().Equals("failed");
                        var AllSuccess = json.Status.ElementAt(0).ToLower().Equals("success");
                        var SuccessWithMissingParts = json.Status.ElementAt(0).ToLower().Equals("successwithmissingparts");
                        var FailedOrder = json.Status.ElementAt(0).ToLower().Equals("failedorder");
                        var OrderExists = json.Status.ElementAt(0).ToLower().Equals("orderexists");

                        if (HasFailed)
                        {
                            // The second entry is shown to the porter only when it mentions an
                            // exception. Every failure is logged whatever its text.
                            if (json.Status.ElementAt(1).ToLower().Contains("exception"))
                            {
                                var ExceptionMessage = string.Format("Operation failed with error:\n\n{0}", json.Status.ElementAt(1));
                                ResponseTextView.Text = ExceptionMessage;
                            }

                            LoggingHelper.Log(string.Format("ConfirmOrder gperation failed with error:\n\n{0}", json.Status.ElementAt(1)), LoggingHelper.Type.Info);
                            return false;
                        }
                        else if (AllSuccess)
                        {
                            var OrderId = json.Status.ElementAt(2);
                            ResponseTextView.Text = string.Format("Your order has been accepted. Please collect the parts from the warehouse.\n\nThe order number is: {0}", OrderId);

                            if (PartsList.Any(x => x.isAdhoc))
                            {
                                // The old length marks where the note starts, so only the note
                                // turns red. For example, with 120 characters before it, the span
                                // covers 120 to 161 for the 41-character note.
                                var length = ResponseTextView.Text.Length;
                                ResponseTextView.Text = ResponseTextView.Text + "\n\nNote: AdHoc items may not be available.";
                                var sStr = new SpannableString(ResponseTextView.Text);
                                sStr.SetSpan(new ForegroundColorSpan(Color.Red), length, ResponseTextView.Text.Length, SpanTypes.ExclusiveExclusive);
                                ResponseTextView.SetText(sStr, TextView.BufferType.Spannable);
                            }

                            // The accepted order id is recorded against the task.
                            ViewModel.SetOrderToTask(JobTaskId, OrderId);
                            return true;
                        }
                        else if (OrderExists)
                        {
                            var OrderId = "0";

                            try
                            {
                                // A missing third entry makes ElementAt throw. That is logged, and
                                // "0" is recorded as the order id.
                                OrderId = json.Status.ElementAt(2);
                            }
                            catch(Exception ex)
                            {
                                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                            }
                            ResponseTextView.Text = json.Status.ElementAt(1);
                            ViewModel.SetOrderToTask(JobTaskId, OrderId);
                            return true;
                        }
                        else if (FailedOrder)
                        {
                            // The second entry is a JSON array of parts with too little stock.
                            // Each is matched to an on-screen part by pkPartId to show its
                            // description next to the quantity the server reports.
                            var faileditems = SerializationHelper.Instance.DeserializeObjectJson<RequestPartsFailed[]>(json.Status.ElementAt(1));
                            var ResultMessage = "Your order was not accepted. Parts below have insufficient quantity.";

                            foreach (var faileditem in faileditems)
                            {
                                var item = Adapter.Items.SingleOrDefault(x => x.pkPartId == faileditem.partId);
                                ResultMessage += string.Format("\n\n'{0}' - Current Quantity: {1}", item.PartDescription, faileditem.quantity);
                            }

                            ResponseTextView.Text = ResultMessage;
                            return false;
                        }
                        else if (SuccessWithMissingParts)
                        {
                            var TaskIdText = json.Status.ElementAt(1);
                            var OrderId = json.Status.ElementAt(2);
                            var Reason = json.Status.ElementAt(3);
                            var MissingParts = json.Status.ElementAt(4);
                            var failedparts = SerializationHelper.Instance.DeserializeObjectJson<RequestPartsFailed[]>(MissingParts);
                            var ResultMessage = "Your order was accepted but the parts below have insufficient quantity available.\n\nCurrent Job will be postponed until the parts are available.\n\nMissing parts:";

                            foreach (var faileditem in failedparts)
                            {
                                // A missing part with no matching on-screen item is left out of
                                // the message and keeps its partcode unset.
                                var item = Adapter.Items.SingleOrDefault(x => x.pkPartId == faileditem.partId);
                                if (item != null)
                                {
                                    ResultMessage += string.Format("\n\n{0}", item.PartDescription);
                                    // The local part code is copied onto the server's entry so
                                    // that PostponeTask receives it with the missing parts.
                                    faileditem.partcode = item.PartCode;
                                }
                            }

                            ResponseTextView.Text = ResultMessage;
                            // Both values keep their defaults (1 and the job task id) when the
                            // server field is empty or does not parse, because TryParse writes 0
                            // on failure. For example, a Reason of "abc" leaves postponeReasonId at 0,
                            // not 1.
                            var postponeReasonId = 1L;
                            var postponedTaskId = JobTaskId;

                            if (!string.IsNullOrEmpty(Reason))
                            {
                                long.TryParse(Reason, out postponeReasonId);
                            }

                            if (!string.IsNullOrEmpty(TaskIdText))
                            {
                                long.TryParse(TaskIdText, out postponedTaskId);
                            }

                            // The task id from the server is used when it is given, so the
                            // postponed task may differ from JobTaskId.
                            ViewModel.PostponeTask(postponedTaskId, postponeReasonId, failedparts, TimeSheet);
                            return true;
                        }
                        else
                        {
                            // An unknown status word shows every entry of the list, one per line.
                            ResponseTextView.Text = string.Format("Operation failed with error:\n\n{0}", string.Join("\n", json.Status));
                            return false;
                        }
                    }
                    else
                    {
                        ShowAlertOK("Ops.. something went wrong. Please ensure the device is connected to the internet and try again.", false);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                    ResponseTextView.Text = "Ops, something went wrong... If this persist please contact your IT administrator.";
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Starts from a copy of the previously loaded list. A successful reload replaces that
        /// copy, while an exception in the view model leaves the copy to be returned. The loading
        /// HUD is hidden on both paths.
        /// </summary>
        public async Task<PartItem[]> GetParts()
        {
            var items = new PartItem[] { };

            if (PartItemList != null && PartItemList.Any())
            {
                items = new PartItem[PartItemList.Count];
                PartItemList.CopyTo(items);
            }

            try
            {
                ShowHUD("Loading, please wait");
                // The fresh list replaces the cached one, so the next call falls back to this
                // result.
                PartItemList = await ViewModel.GetParts();
                items = new PartItem[PartItemList.Count];

                if (PartItemList != null && PartItemList.Any())
                {
                    PartItemList.CopyTo(items);
                }

                HideHUD();
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                HideHUD();
            }

            return items;
        }
    }
}
