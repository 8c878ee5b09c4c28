/*
 * Shows one active porter job, either as its item list or, for security jobs, as a checklist of
 * locations, and shows or hides each action button from the job's state and the app-wide flags.
 * OnCreate rebuilds the job from the "CurrentJob" JSON argument and derives the stacked, offline
 * and order flags. InitInterfaceViews binds the views, wires the click handlers and then calls
 * LoadDataForPorterJob, which every checklist answer calls again to redraw. Button presses go
 * through confirmation, reason, comment, time sign-off, handover or signature dialogs before a
 * ViewModel call, usually followed by RefreshView. The handlers share currentJob, the static
 * Source adapter and the captured signature.
 */
using System;
using System.Linq;

using System.Threading.Tasks;
using Xamarin.Controls;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using PorterTracking.Core;
using PorterTracking.Android.Activities;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using PorterTracking.Core.Models;
using PorterTracking.Android.Adapters;
using System.Collections.Generic;
using Android.Graphics;
using static PorterTracking.Core.AppConfig;
using PorterTracking.Android.Helpers;
using System.IO;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace PorterTracking.Android
{
    /// <summary>
    /// Keeps one PorterJob in currentJob; every handler and dialog below reads and changes that
    /// same object, so a job set through SetCurrentPorterJob or LoadDataForPorterJob becomes the
    /// target of all later actions.
    /// </summary>
    public class JobActiveFragment : RecycleViewFragmentController<JobsActiveViewModel>, ISynchView
    {
        /// <summary>
        /// Static, so all instances of this fragment share one adapter reference;
        /// LoadDataForPorterJob detaches the checklist click handlers from the previous adapter
        /// before it replaces it.
        /// </summary>
        static global::Android.Support.V7.Widget.RecyclerView.Adapter Source;

        #region UI

        /// <summary>
        /// Set by the constructor, by the "CurrentJob" argument in OnCreate, by SetCurrentPorterJob
        /// and by LoadDataForPorterJob when that method is given a job.
        /// </summary>
        public PorterJob currentJob;

        public TextView HeaderTextView;
        public LinearLayout CollectLayout;
        public LinearLayout SignatureLayout;
        public EditText AcceptedByEditText;
        public Button
            ButtonComplete,
            ButtonArrived,
            ButtonRequestParts,
            ButtonSignOffTime,
        ButtonStartTask,
        ButtonSetTaskOnHold,
        ButtonCall,
        ButtonProcessDelivery,
        ButtonCancelDelivery,
        ButtonCancelJob,
        ButtonPostponeJob,
        ButtonRequestPorter,
        ButtonDealocatePorter;
        public ImageView
        ImageSignature,
        BackButton;

        /// <summary>
        /// Stays null until the signature dialog is accepted with at least one stroke;
        /// ButtonProcessDelivery_Click refuses to complete while it is null.
        /// </summary>
        private Bitmap SignatureImage;
        /// <summary>
        /// The raw strokes are kept so that reopening the signature dialog reloads the previous
        /// drawing onto the pad.
        /// </summary>
        private System.Drawing.PointF[] SignaturePoints;
        #endregion

        #region Properties

        /// <summary>
        /// These four values are copied from currentJob in the constructor and in OnCreate only;
        /// SetCurrentPorterJob and LoadDataForPorterJob do not recompute them.
        /// </summary>
        public bool IsStackedJob { get; set; }
        public bool IsOfflineJob { get; set; }
        public bool HasOrder { get; set; }
        public bool OrderCollected { get; set; }

        /// <summary>
        /// Each flag property combines a bit from AppConfig.AppFlags with this job's state. For
        /// example, with UseConcurrentTasks set in AppFlags, a stacked child job still gets false
        /// here, so its on-hold button stays hidden.
        /// </summary>
        private bool UseConcurrentTasks { get { return (PorterTracking.Core.AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UseConcurrentTasks) && !IsStackedJob); } }
        private bool RequestParts { get { return (PorterTracking.Core.AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.RequestParts) && !IsStackedJob); } }
        private bool SkipStartStep { get { return (PorterTracking.Core.AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.SkipStartStep) && !IsStackedJob); } }
        /// <summary>
        /// Resource add and remove buttons are also turned off for offline jobs, not only for
        /// stacked ones.
        /// </summary>
        private bool EnableResourceAddRemoveButtons { get { return (PorterTracking.Core.AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.EnableResourceAddRemoveButtons) && !IsStackedJob && !IsOfflineJob); } }
        private bool AddPostpone { get { return (PorterTracking.Core.AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.AddPostpone) && !IsStackedJob && !IsOfflineJob); } }
        /// <summary>
        /// Unlike the other step flags, skipping the arrive step is not turned off for stacked
        /// jobs.
        /// </summary>
        private bool SkipArriveStep { get { return (PorterTracking.Core.AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.SkipArriveStep)); } }
        /// <summary>
        /// True only while the job has a parts order that has not been collected;
        /// LoadDataForPorterJob uses it to offer on-hold for jobs that have not started.
        /// </summary>
        private bool ShowOnHoldForRequestParts { get { return (PorterTracking.Core.AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.RequestParts) && HasOrder && !OrderCollected); } }

        #endregion

        #region LOCAL_VARS

        /// <summary>
        /// Request code passed to StartActivityForResult for RequestPartsActivity and matched again
        /// in OnActivityResult.
        /// </summary>
        int REQUESTCODE_RP = 9862;
        /// <summary>
        /// One scanner instance is reused for every QR scan this fragment starts.
        /// </summary>
        private PorterTracking.Android.Helpers.BarcodeScanner TheScanner = new BarcodeScanner();
        /// <summary>
        /// Request code passed with every camera permission request made here.
        /// </summary>
        int REQUEST_CAMERA_CODE = 9023;
       
        #endregion

        #region Constructor(S)

        /// <summary>
        /// Parameterless constructor that Android uses when it recreates the fragment; in that case
        /// the job comes only from the "CurrentJob" argument read in OnCreate.
        /// </summary>
        public JobActiveFragment() { }

        /// <summary>
        /// Derives the flags at once from the given job; OnCreate derives them again, so any job in
        /// the arguments overrides this one.
        /// </summary>
        public JobActiveFragment(PorterJob currentJob) : base()
        {
            this.currentJob = currentJob;
            IsStackedJob = ViewModel.IsStackedJob(currentJob.fkParentJobId);
            IsOfflineJob = currentJob.IsOfflineJob;
            HasOrder = currentJob.HasOrder;
            OrderCollected = currentJob.OrderCollected;
        }

        #endregion

        #region Fragment Lifecycle

        /// <summary>
        /// When the "CurrentJob" argument holds JSON, it replaces the job given to the constructor.
        /// The flags are then recomputed from whichever job results.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            //initial the fragment from its arguments
            String jobobj = Arguments.GetString("CurrentJob");
            if (!String.IsNullOrEmpty(jobobj))
            {
                currentJob = SerializationHelper.Instance.DeserializeObjectJson<PorterJob>(jobobj);
            }
            IsStackedJob = ViewModel.IsStackedJob(currentJob.fkParentJobId);
            IsOfflineJob = currentJob.IsOfflineJob;
            HasOrder = currentJob.HasOrder;
            OrderCollected = currentJob.OrderCollected;
        }

        /// <summary>
        /// Inflates without attaching to the container; the views are looked up later in
        /// InitInterfaceViews.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Use this to return your custom view for this Fragment
            return inflater.Inflate(Resource.Layout.activity_job_active_fragment, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// Controller is the hosting activity; ShowStackedJobSelectedTask and the request-parts
        /// intent both depend on it.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The as-cast leaves Controller null when the context is not an Activity.
            Controller = context as Activity;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }

        /// <summary>
        /// The click handlers are wired before LoadDataForPorterJob runs, because that method may
        /// swap the handler on ButtonComplete when time sign-off is required.
        /// </summary>
        public override void InitInterfaceViews()
        {
            base.InitInterfaceViews();
            View.StartAnimation(fadeIn);

            HeaderTextView = View.FindViewById<TextView>(Resource.Id.headerText);
            CollectLayout = View.FindViewById<LinearLayout>(Resource.Id.collect_layout);

            ButtonComplete = View.FindViewById<Button>(Resource.Id.buttonComplete);
            ButtonSignOffTime = View.FindViewById<Button>(Resource.Id.buttonSignOffTime);
            ButtonCancelJob = View.FindViewById<Button>(Resource.Id.buttonCancelJob);
            ButtonPostponeJob = View.FindViewById<Button>(Resource.Id.buttonPostponeJob);
            ButtonCall = View.FindViewById<Button>(Resource.Id.buttonCall);
            ButtonStartTask = View.FindViewById<Button>(Resource.Id.buttonStartTask);
            ButtonArrived = View.FindViewById<Button>(Resource.Id.buttonArrived);
            ButtonRequestPorter = View.FindViewById<Button>(Resource.Id.buttonRequestPorter);
            ButtonDealocatePorter = View.FindViewById<Button>(Resource.Id.buttonDeallocatePorter);
            ButtonSetTaskOnHold = View.FindViewById<Button>(Resource.Id.buttonSetOnHoldTask);
            ButtonRequestParts = View.FindViewById<Button>(Resource.Id.buttonRequestParts);
            BackButton = View.FindViewById<ImageView>(Resource.Id.buttonBack);

            ButtonComplete.Click += ButtonComplete_Click;
            ButtonSignOffTime.Click += ButtonSignOffTime_Click;
            ButtonCancelJob.Click += ButtonCancelJob_Click;
            ButtonPostponeJob.Click += ButtonPostponeJob_Click;
            ButtonCall.Click += ButtonCall_Click;
            ButtonStartTask.Click += ButtonStart_Click;
            ButtonArrived.Click += ButtonArrive_Click;
            ButtonRequestPorter.Click += ButtonRequestPorter_Click;
            ButtonDealocatePorter.Click += ButtonDealocatePorter_Click;
            ButtonSetTaskOnHold.Click += ButtonSetTaskOnHold_Click;
            ButtonRequestParts.Click += ButtonRequestParts_Click;
            BackButton.Click += BackButton_Click;

            ButtonProcessDelivery = View.FindViewById<Button>(Resource.Id.buttonProcessDelivery);
            ButtonCancelDelivery = View.FindViewById<Button>(Resource.Id.buttonCancelDelivery);
            AcceptedByEditText = View.FindViewById<EditText>(Resource.Id.acceptedByEditText);

            ButtonProcessDelivery.Click += ButtonProcessDelivery_Click;
            // Cancel Delivery shares the cancel-job handler, so both go through the same
            // confirmation and reason dialog.
            ButtonCancelDelivery.Click += ButtonCancelJob_Click;

            // Only stacked child jobs show the back arrow, which returns to the parent job's task
            // list.
            BackButton.Visibility = IsStackedJob ? ViewStates.Visible : ViewStates.Gone;

            SignatureLayout = View.FindViewById<LinearLayout>(Resource.Id.signature_layout);
            ImageSignature = View.FindViewById<ImageView>(Resource.Id.signatureImageView);
            ImageSignature.Click += ImageSignature_Click;

            // A signature captured before the view was rebuilt is shown again in the preview.
            if (SignatureImage != null) ImageSignature.SetImageBitmap(SignatureImage);

            LoadDataForPorterJob(currentJob);
        }

        #endregion

        /// <summary>
        /// Marks this job as the stacked job's selected job through the view model, then asks the
        /// host to show the parent list with no task selected.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            ViewModel.SetStackedJobSelectedJob(currentJob, true);
            ShowStackedJobSelectedTask(null, true);
        }

        /// <summary>
        /// Works only when Controller implements IDynamicJobs; otherwise the null-conditional call
        /// does nothing. Exceptions are logged and not rethrown.
        /// </summary>
        public void ShowStackedJobSelectedTask(PorterJob SelectedJob, bool Notify = false)
        {
            try
            {
                (Controller as IDynamicJobs)?.ShowStackedJobSelectedTask(SelectedJob, Notify);
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex);
            }
        }

        /// <summary>
        /// Only stores the job; the screen keeps its old content until LoadDataForPorterJob runs.
        /// </summary>
        public virtual void SetCurrentPorterJob(PorterJob currentJob)
        {
            this.currentJob = currentJob;
        }

        /// <summary>
        /// Rebuilds the whole screen for the current job. It picks the list adapter, resets the
        /// visibility of the layouts and buttons, and then applies status, flag, primary and
        /// stacked rules in order. Later rules override earlier ones.
        /// </summary>
        public virtual async void LoadDataForPorterJob(PorterJob currentJob = null)
        {
            // The parameter hides the field; after these two lines both point at the same job: the
            // one passed in, or else the one already stored.
            if (currentJob != null) this.currentJob = currentJob;
            currentJob = this.currentJob;

            // When time spent must be recorded, Complete opens the time sign-off dialog instead.
            // Removing both handlers first leaves exactly one ButtonSignOffTime_Click attached,
            // however often this method runs.
            if (currentJob.RequirePorterJobTimeSpent)
            {
                ButtonComplete.Click -= ButtonComplete_Click;
                ButtonComplete.Click -= ButtonSignOffTime_Click;
                ButtonComplete.Click += ButtonSignOffTime_Click;
            }

            List<JobActiveItem> items;

            try
            {
                // Hides the layouts and detaches the adapter before rebuilding. If this fails, for
                // example because the views are not bound yet, the exception is logged and nothing
                // else changes.
                CollectLayout.Visibility = SignatureLayout.Visibility = ViewStates.Gone;
                HeaderTextView.Visibility = ViewStates.Gone;
                _recyclerView.SetAdapter(null);
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex);
                return;
            }

            if (this.currentJob == null) return;
            // The plain item adapter is the default; security jobs replace it below.
            items = ViewModel.GetActiveJobItems(this.currentJob);


            // Exact type match: only a JobActiveCheckListAdapter has its click handlers detached
            // here.
            if (Source != null && Source.GetType() == typeof(JobActiveCheckListAdapter))
            {
                (Source as JobActiveCheckListAdapter).ItemClick -= JobActiveCheckList_ItemClick;
                (Source as JobActiveCheckListAdapter).ItemCommentsClick -= JobActiveCheckList_ItemCommentsClick;
            }

            Source = new JobActiveItemAdapter(items);

            if (currentJob.isSecurity)
            {
                // Complete starts disabled and dimmed for security jobs and is enabled only once
                // every checklist location has an answer.
                ButtonComplete.Enabled = false;
                ButtonComplete.Alpha = 0.5f;

                var checkList = ViewModel.GetCheckListItems(currentJob);
                // Example: answers "1", "0", "" give false, so Complete stays at 0.5 alpha; "1",
                // "0", "1" give true. All over zero entries returns true, so an empty checklist
                // enables Complete.
                var hasconfirms = checkList?.Entries != null && checkList.Entries
                    .ToList()
                    .All(x => !string.IsNullOrEmpty(x.Conforms));

                if (hasconfirms)
                {
                    ButtonComplete.Enabled = true;
                    ButtonComplete.Alpha = 1f;
                }

                // This dereferences checkList without the null guard used on the line above.
                // Checklist rows accept clicks only while the job is Active, so the list is
                // read-only in any other state.
                Source = new JobActiveCheckListAdapter(checkList.Entries.ToList(), currentJob.GetJobStatus() == JobStatus.In_Progress);

                // The item and comment click handlers are attached only for in-progress jobs,
                // matching the adapter's clickable flag.
                if (currentJob.GetJobStatus() == JobStatus.In_Progress)
                {
                    (Source as JobActiveCheckListAdapter).ItemClick += JobActiveCheckList_ItemClick;
                    (Source as JobActiveCheckListAdapter).ItemCommentsClick += JobActiveCheckList_ItemCommentsClick;
                }
            }

            // The defaults below are applied on every load, so that visibility left over from an
            // earlier job or state does not carry over.
            HeaderTextView.Visibility = ViewStates.Visible;
            _recyclerView.SetAdapter(Source);

            CollectLayout.Visibility = ViewStates.Visible;
            ButtonSetTaskOnHold.Visibility = ViewStates.Gone;
            ButtonRequestParts.Visibility = ViewStates.Gone;
            ButtonSignOffTime.Visibility = ViewStates.Gone;


            // With RequestParts the button is shown for any status; the not-started branch below
            // may hide it again when an order already exists.
            if (RequestParts)
            {
                ButtonRequestParts.Visibility = ViewStates.Visible;
                ButtonStartTask.Enabled = true;
                ButtonStartTask.Alpha = 1;
            }

            // Branch for a started job: Start is hidden, and Arrived or Complete is shown
            // depending on whether the porter has arrived.
            if (currentJob.GetJobStatus() == JobStatus.In_Progress)
            {
                ButtonStartTask.Visibility = ViewStates.Gone;

                bool SkipArriveAfterCollect = SkipArriveStep;
                // A job with a RIS order number shows the button as COLLECTED and always needs it
                // pressed, even when SkipArriveStep is set. Example: SkipArriveStep on, no order
                // number, arrived false → Arrived is hidden and Complete is shown at once.
                if (currentJob.RisOrderNumber.HasValue)
                {
                    SkipArriveAfterCollect = false;
                    ButtonArrived.Text = "COLLECTED";
                }
                else
                {
                    ButtonArrived.Text = "ARRIVED";
                }

                if (currentJob.arrived || SkipArriveAfterCollect)
                {
                    ButtonArrived.Visibility = ViewStates.Gone;
                    ButtonComplete.Visibility = ViewStates.Visible;
                    // A secondary porter on a time-tracked job also gets the separate sign-off
                    // button; the primary signs off through the rewired Complete button.
                    if (currentJob.RequirePorterJobTimeSpent && !currentJob.primary)
                    {
                        ButtonSignOffTime.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    ButtonArrived.Visibility = ViewStates.Visible;
                    ButtonComplete.Visibility = ViewStates.Gone;
                }

                if (UseConcurrentTasks)
                {
                    // On-hold for concurrent tasks is offered only to the primary porter, only
                    // when the job allows it and only for jobs that are not offline.
                    if (currentJob.primary && currentJob.AllowOnHold && !IsOfflineJob) ButtonSetTaskOnHold.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                // Branch for any status other than In_Progress: Arrived is hidden, and Start or
                // Complete is shown depending on SkipStartStep.
                if (ShowOnHoldForRequestParts)
                {
                    ButtonSetTaskOnHold.Visibility = ViewStates.Visible;
                }

                // With SkipStartStep, Complete replaces Start, so the job can be finished without
                // being started.
                if (SkipStartStep)
                {
                    ButtonComplete.Visibility = ViewStates.Visible;
                }
                else
                {
                    ButtonComplete.Visibility = ViewStates.Gone;
                }

                ButtonArrived.Visibility = ViewStates.Gone;

                if (SkipStartStep)
                {
                    ButtonStartTask.Visibility = ViewStates.Gone;
                }
                else
                {
                    ButtonStartTask.Visibility = ViewStates.Visible;
                }

                // With a parts order pending, Start and Postpone are disabled until the order is
                // collected; missing items re-enable only Postpone. Example: HasOrder true,
                // OrderCollected false, orderHasMissingItems true → Start is dimmed to 0.6 and
                // Postpone is enabled.
                if (currentJob.HasOrder && RequestParts)
                {
                    ButtonRequestParts.Visibility = ViewStates.Gone;
                    ButtonStartTask.Enabled = false;
                    ButtonStartTask.Alpha = 0.6f;

                    ButtonPostponeJob.Enabled = false;
                    ButtonPostponeJob.Alpha = 0.6f;

                    if (currentJob.OrderCollected)
                    {
                        ButtonStartTask.Enabled = true;
                        ButtonStartTask.Alpha = 1;

                        ButtonPostponeJob.Enabled = true;
                        ButtonPostponeJob.Alpha = 1f;
                    }

                    if (currentJob.orderHasMissingItems)
                    {
                        ButtonPostponeJob.Enabled = true;
                        ButtonPostponeJob.Alpha = 1f;
                    }
                }
                else if (RequestParts)
                {
                    ButtonRequestParts.Visibility = ViewStates.Visible;
                    ButtonStartTask.Enabled = true;
                    ButtonStartTask.Alpha = 1;
                    ButtonPostponeJob.Enabled = true;
                    ButtonPostponeJob.Alpha = 1f;
                }
            }

            // Both cancel buttons follow allowsCancellation here but can still be hidden by the
            // primary and stacked rules below.
            if (!currentJob.allowsCancellation)
            {
                ButtonCancelJob.Visibility =
                    ButtonCancelDelivery.Visibility = ViewStates.Gone;
            }
            else
            {
                ButtonCancelJob.Visibility =
                    ButtonCancelDelivery.Visibility = ViewStates.Visible;
            }

            // A secondary porter never gets the primary-only actions, whatever was decided above;
            // the on-hold and sign-off buttons keep their earlier state.
            if (!currentJob.primary)
            {
                ButtonCancelJob.Visibility = ViewStates.Gone;
                ButtonCancelDelivery.Visibility = ViewStates.Gone;
                ButtonComplete.Visibility = ViewStates.Gone;
                ButtonArrived.Visibility = ViewStates.Gone;
                ButtonStartTask.Visibility = ViewStates.Gone;
                ButtonRequestParts.Visibility = ViewStates.Gone;
                ButtonPostponeJob.Visibility = ViewStates.Gone;
            }

            var Started = currentJob.GetJobStatus() == Core.JobStatus.In_Progress;
            // The resource buttons need the flag and a started job, or a job whose start step is
            // skipped. Then a secondary porter gets deallocate, and a primary gets request only
            // when allowRequestPorter is set.
            if (EnableResourceAddRemoveButtons && (Started || SkipStartStep))
            {
                if (!currentJob.primary)
                {
                    ButtonRequestPorter.Visibility = ViewStates.Gone;
                    ButtonDealocatePorter.Visibility = ViewStates.Visible;
                }
                else
                {
                    if (currentJob.allowRequestPorter)
                    {
                        ButtonRequestPorter.Visibility = ViewStates.Visible;
                        ButtonDealocatePorter.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        ButtonRequestPorter.Visibility = ViewStates.Gone;
                        ButtonDealocatePorter.Visibility = ViewStates.Gone;
                    }
                }
            }
            else
            {
                ButtonRequestPorter.Visibility = ViewStates.Gone;
                ButtonDealocatePorter.Visibility = ViewStates.Gone;
            }

            // Postpone visibility is decided here for every status, after the secondary-porter
            // rule. The Enabled state set in the order logic above still applies.
            if (AddPostpone && currentJob.primary)
            {
                ButtonPostponeJob.Visibility = ViewStates.Visible;
            }
            else
            {
                ButtonPostponeJob.Visibility = ViewStates.Gone;
            }

            // Stacked child jobs that are Cancelled or already Completed show no action
            // buttons. This runs last so that it overrides every earlier visibility decision.
            if (IsStackedJob)
            {
                if (currentJob.GetJobStatus() == Core.JobStatus.Cancelled ||
                    currentJob.GetJobStatus() == Core.JobStatus.Completed)
                {
                    ButtonComplete.Visibility = ViewStates.Gone;
                    ButtonArrived.Visibility = ViewStates.Gone;
                    ButtonRequestParts.Visibility = ViewStates.Gone;
                    ButtonStartTask.Visibility = ViewStates.Gone;
                    ButtonSetTaskOnHold.Visibility = ViewStates.Gone;
                    ButtonProcessDelivery.Visibility = ViewStates.Gone;
                    ButtonCancelDelivery.Visibility = ViewStates.Gone;
                    ButtonCancelJob.Visibility = ViewStates.Gone;
                    ButtonPostponeJob.Visibility = ViewStates.Gone;
                    ButtonRequestPorter.Visibility = ViewStates.Gone;
                    ButtonDealocatePorter.Visibility = ViewStates.Gone;
                    ButtonSignOffTime.Visibility = ViewStates.Gone;
                }
            }

        }

         /// <summary>
         /// Offers the actions for one checklist location; which options appear depends on its
         /// current answer.
         /// </summary>
         private void ShowChecklistOptionsSelectionWindow(ChecklistLocation model)
        {
            var view = LayoutInflater.Inflate(Resource.Layout.dialog_selection, null);
            var LocView = view.FindViewById<ItemSelectionView>(Resource.Id.Selection_View);

            var items = new List<CheckBox_ListItem>();

            // Unanswered ("" or null): scan or unable to scan. Answered "0": scan only, so a
            // skipped location can still be confirmed. Any other answer, such as "1": only Back.
            if (string.IsNullOrEmpty(model.Conforms))
            {
                items.Add(new CheckBox_ListItem() { pkItemId = 0, Title = "Scan QR Code" });
                items.Add(new CheckBox_ListItem() { pkItemId = 1, Title = "Unable to Scan QR Code" });
            }
            else if (model.Conforms == "0")
            {
                items.Add(new CheckBox_ListItem() { pkItemId = 0, Title = "Scan QR Code" });
            }

            items.Add(new CheckBox_ListItem() { pkItemId = 2, Title = "Back", TextHexColor = "#FF0000", IsBold = true });

            LocView.SetAdapterItems(items);
            LocView.SetTitle("Select Action");
            LocView.HideSelectionButtons();
            // With one-click selection, a single tap raises ItemClickItemId, so no separate choose
            // button is needed.
            LocView.OneClickSelect = true;
            LocView.CenterText(true);
            LocView.SetCustomAdapterItemLayout(Resource.Layout.dialog_selection_item);

            var dialogBuilder = new global::Android.App.AlertDialog.Builder(Activity);
            dialogBuilder.SetCancelable(false);
            dialogBuilder.SetView(view);
            var _dialog = dialogBuilder.Create();

            LocView.ItemClickItemId += async (object sender, long itemId) =>
            {
                if (itemId == 2)
                {
                    _dialog.Dismiss();
                }
                else if (itemId == 3)
                {
                    ShowChecklistCommentsPopup(model, model.Conforms == "0");
                }
                else if (itemId == 1)
                {
                    model.Conforms = "0";
                    ShowChecklistCommentsPopup(model, true);
                }
                else if (itemId == 0)
                {
                    // The scan is started without awaiting it, and the dialog is dismissed right
                    // away; the scan's result is handled inside PerformQRScan.
                    PerformQRScan(model);
                }
                
                _dialog.Dismiss();
            };

            _dialog?.Show();
        }

        /// <summary>
        /// When Android reports that a rationale should be shown, the porter is asked first and the
        /// permission is requested only on Yes; otherwise it is requested directly.
        /// </summary>
        private void GrandCameraPermisions()
        {
            var explain = ActivityCompat.ShouldShowRequestPermissionRationale(Activity, global::Android.Manifest.Permission.Camera);
            if (explain)
            {
                string[] requiredPermissions = { global::Android.Manifest.Permission.Camera };
                Action positiveaction = () => {
                    ActivityCompat.RequestPermissions(Activity, requiredPermissions, this.REQUEST_CAMERA_CODE);
                };

                Action negativeaction = () => {
                    return;
                };

                ShowAlertYesNoWithAction("Camera permission is required to scan QR code. Grand now?", positiveaction, negativeaction);
            }
            else
            {
                ActivityCompat.RequestPermissions(Activity, new[] { global::Android.Manifest.Permission.Camera }, REQUEST_CAMERA_CODE);
            }
        }

        /// <summary>
        /// Returns false at once after triggering the permission request when the camera is not
        /// allowed, so the porter must choose Scan again once the permission is granted.
        /// </summary>
        private async Task<bool> PerformQRScan(ChecklistLocation model)
        {
            var cameraPermissionGranted = ContextCompat.CheckSelfPermission(Activity, global::Android.Manifest.Permission.Camera) == global::Android.Content.PM.Permission.Granted;
            if(!cameraPermissionGranted)
            {
                GrandCameraPermisions();
                return false;
            }

            var scannerResult = await TheScanner.ScanCode(Activity);

            // An empty barcode means nothing was read; a camera-unsupported message, when present,
            // is shown, and otherwise the porter is not told anything.
            if (string.IsNullOrEmpty(scannerResult.BarcodeValue)) {
                if (!string.IsNullOrEmpty(scannerResult.CameraUnsupportedMessage))
                {
                    ShowAlertOK(scannerResult.CameraUnsupportedMessage);
                }
                return false;
            }

            try
            {

                // The QR payload is expected to be JSON describing a ChecklistLocation. If the
                // payload does not parse, the exception is logged, the porter is told the code
                // does not match, and the location stays unanswered.
                var scannedLocation = SerializationHelper.Instance.DeserializeObjectJson<ChecklistLocation>(scannerResult.BarcodeValue);
                // The view model decides whether the scanned location is this checklist location
                // for the current job.
                var locationMatches = ViewModel.QRLocationExist(scannedLocation, model, currentJob);
                if (locationMatches)
                {
                    // A match records the answer "1", commits it, stores the job's updated answers
                    // and redraws, which also re-evaluates whether Complete may be enabled.
                    model.Conforms = "1";
                    currentJob.CheckListLocationsConforms = ViewModel.CommitChecklistAnswer(model, currentJob);
                    LoadDataForPorterJob(currentJob);
                }
                else
                {
                    ShowAlertOK("QR code doesnt match the current location.");
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex);
                ShowAlertOK("QR code doesnt match the current location.");
            }

            return false;
        }

        /// <summary>
        /// Edits the comments of one checklist location. When IsMandadory is true, the comment
        /// cannot be empty, as for locations that were skipped with "0".
        /// </summary>
        private void ShowChecklistCommentsPopup(ChecklistLocation model, bool IsMandadory)
        {
            View addCommentsView = Activity.LayoutInflater.Inflate(Resource.Layout.popup_add_comments, null);

            TextView CommentBoxHeader = addCommentsView.FindViewById<TextView>(Resource.Id.textViewHeader);
            EditText CommentBox = addCommentsView.FindViewById<EditText>(Resource.Id.editTextComments);
            Button CommentBtn = addCommentsView.FindViewById<Button>(Resource.Id.buttonDismissComments);
            Button CancelBtn = addCommentsView.FindViewById<Button>(Resource.Id.buttonCancelComments);

            CommentBoxHeader.Text = "Comments";
            CommentBox.Hint = "Enter comments.";

            // Existing comments are prefilled so that editing keeps earlier text.
            if (!string.IsNullOrEmpty(model.Comments))
                CommentBox.Text = model.Comments;

            AlertDialog.Builder addCommentDialog = new AlertDialog.Builder(Activity);
            addCommentDialog.SetCancelable(false);
            addCommentDialog.SetView(addCommentsView);

            var _dialog = addCommentDialog.Create();

            CancelBtn.Click += delegate
            {
                // Cancel reloads the list from the job's committed answers, so a location set to
                // "0" here but never committed is shown unanswered again.
                LoadDataForPorterJob(currentJob);
                _dialog?.Dismiss();
            };

            CommentBtn.Click += delegate
            {
                var comments = CommentBox.Text.Trim();
                // Example: "   " with IsMandadory true trims to empty, so an alert is shown, the
                // list is reloaded and the dialog stays open because the handler returns before
                // Dismiss.
                if (IsMandadory && string.IsNullOrEmpty(comments.Trim()))
                {
                    ShowAlertOK("Enter comments for skipping this location.");
                    LoadDataForPorterJob(currentJob);
                    return;
                }
                model.Comments = comments;
                // The answer and comments are committed together, and the job's stored answers are
                // replaced with the result.
                currentJob.CheckListLocationsConforms = ViewModel.CommitChecklistAnswer(model, currentJob);
                LoadDataForPorterJob(currentJob);
                _dialog?.Dismiss();

            };
            _dialog?.Show();
        }

        /// <summary>
        /// pos indexes the current checklist adapter's items, so it relies on Source still being
        /// the adapter that raised the event.
        /// </summary>
        private void JobActiveCheckList_ItemCommentsClick(object sender, int pos)
        {
            var item = (Source as JobActiveCheckListAdapter).Items.ElementAt(pos);
            ShowChecklistCommentsPopup(item, item.Conforms == "0");
        }

        private void JobActiveCheckList_ItemClick(object sender, int pos)
        {
            var item = (Source as JobActiveCheckListAdapter).Items.ElementAt(pos);
            ShowChecklistOptionsSelectionWindow(item);
        }

        #region Button Actions

        /// <summary>
        /// Runs only after the porter presses OK in the warning dialog; the screen is not refreshed
        /// here.
        /// </summary>
        void ButtonDealocatePorter_Click(object sender, EventArgs e)
        {
            Action AcceptAction = () => { 
                ViewModel.DeallocatePorter(currentJob, IsOnline());
            };

            var Message = "This action will release you as a required resource for this task.\nContinue?";

            ShowTwoStepsWarningDialog(AcceptAction, Message);
        }

        /// <summary>
        /// Same flow as deallocation: OK requests an extra resource with the current connectivity,
        /// and the screen is not refreshed here.
        /// </summary>
        void ButtonRequestPorter_Click(object sender, EventArgs e)
        {
            Action AcceptAction = () =>
            {
                ViewModel.RequestAdditionalPorter(currentJob, IsOnline());
            };

            var Message = "This action will request an additional resource for this task.\nContinue?";

            ShowTwoStepsWarningDialog(AcceptAction, Message);
        }

        /// <summary>
        /// Stacked child jobs start at once with no delay reason or minutes; other jobs first show
        /// the accept dialog with the delay reasons.
        /// </summary>
        void ButtonStart_Click(object sender, EventArgs e)
        {
            if (IsStackedJob)
            {
                ViewModel.StartTask(currentJob, IsOnline(), 0, 0);
                RefreshView();
            }
            else
            {
                // ShowAcceptDialog receives two callbacks: StartTask for an on-time start and
                // StartTaskWithDelay for a start with a chosen reason and minutes.
                ShowAcceptDialog(ViewModel.GetDelayReasons(), StartTask, StartTaskWithDelay);
            }
        }

        private void StartTask()
        {
            ViewModel.StartTask(currentJob, IsOnline(), 0, 0);
            RefreshView();
        }

        /// <summary>
        /// Passes the chosen delay reason and minutes to the view model; StartTask passes zero for
        /// both.
        /// </summary>
        private void StartTaskWithDelay(long DelayReasonId, short minutes)
        {
            ViewModel.StartTask(currentJob, IsOnline(), DelayReasonId, minutes);
            RefreshView();
        }

        /// <summary>
        /// Records arrival and refreshes; the next load shows Complete in place of Arrived.
        /// </summary>
        void ButtonArrive_Click(object sender, EventArgs e)
        {
            ViewModel.TaskArrived(currentJob, IsOnline());
            RefreshView();
        }

        /// <summary>
        /// Collects hours and minutes spent. IsPostponed chooses what follows for a primary porter:
        /// completion, or the postpone reasons.
        /// </summary>
        private void ShowSignOffTime(bool IsPostponed)
        {
            // The primary porter cannot sign off time until the job reports that all resources
            // have signed off.
            if (currentJob.primary && currentJob.RequirePorterJobTimeSpent && !currentJob.AllowJobComplete)
            {
                ShowAlertOK("Please make sure that all resources have signed off.");
                return;
            }

            View TimeSpentView = Activity.LayoutInflater.Inflate(Resource.Layout.dialog_time_spent, null);

            TextView TimeSpentHeader = TimeSpentView.FindViewById<TextView>(Resource.Id.textViewHeader);
            Button SignOffTimeBtn = TimeSpentView.FindViewById<Button>(Resource.Id.buttonSignOffTime);
            Button CancelBtn = TimeSpentView.FindViewById<Button>(Resource.Id.buttonCancelComments);
            EditText TimeHoursEditText = TimeSpentView.FindViewById<EditText>(Resource.Id.editTextTimeSpentHours);
            EditText TimeMinutesEditText = TimeSpentView.FindViewById<EditText>(Resource.Id.editTextTimeSpentMinutes);

            TimeHoursEditText.Text = string.Empty;
            TimeMinutesEditText.Text = string.Empty;

            TimeHoursEditText.Hint = "0 - 999";
            TimeMinutesEditText.Hint = "0 - 59";
          

            // Clamps hours while typing. Example: "1000" becomes "999" with the cursor at the end,
            // and "abc" becomes "0". Empty text is allowed here and rejected on submit. Setting
            // Text fires this handler again, but the new value passes the checks, so it stops.
            TimeHoursEditText.TextChanged += delegate (object sender, TextChangedEventArgs e) {

                if (string.IsNullOrEmpty(TimeHoursEditText.Text.Trim())) return;

                var check = 0;
                var success = int.TryParse(TimeHoursEditText.Text, out check);
                if(!success)
                {
                    TimeHoursEditText.Text = "0";
                    return;
                }

                if (check > 999)
                {
                    TimeHoursEditText.Text = "999";
                    TimeHoursEditText.SetSelection(TimeHoursEditText.Length());
                }
                else if (check < 0)
                {
                    TimeHoursEditText.Text = "0";
                }
            };

            // Same clamping for minutes: "75" becomes "59", and text that does not parse becomes
            // "0".
            TimeMinutesEditText.TextChanged += delegate (object sender, TextChangedEventArgs e) {

                if (string.IsNullOrEmpty(TimeMinutesEditText.Text.Trim())) return;

                var check = 0;
                var success = int.TryParse(TimeMinutesEditText.Text, out check);
                if (!success)
                {
                    TimeMinutesEditText.Text = "0";
                    return;
                }

                if (check > 59)
                {
                    TimeMinutesEditText.Text = "59";
                    TimeMinutesEditText.SetSelection(TimeMinutesEditText.Length());
                }
                else if (check < 0)
                {
                    TimeMinutesEditText.Text = "0";
                }
            };

            TimeMinutesEditText.SetSelection(TimeMinutesEditText.Length());
            TimeHoursEditText.SetSelection(TimeHoursEditText.Length());

            AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
            alert.SetCancelable(false);
            alert.SetView(TimeSpentView);
            var _dialog = alert.Create();

            CancelBtn.Click += delegate
            {
                _dialog?.Dismiss();
            };

            SignOffTimeBtn.Click += delegate (object sender, EventArgs e)
            {
                if(string.IsNullOrEmpty(TimeHoursEditText.Text.Trim()))
                {
                    ShowAlertOK("Please input a valid number for 'Hours'");
                    return;
                }

                if (string.IsNullOrEmpty(TimeMinutesEditText.Text.Trim()))
                {
                    ShowAlertOK("Please input a valid number for 'Minutes'");
                    return;
                }

                // Example: hours "2" and minutes "5" give TimeSheet "2:5"; the values are not
                // zero-padded.
                var timespent = $"{TimeHoursEditText.Text.Trim()}:{TimeMinutesEditText.Text.Trim()}";
                currentJob.TimeSheet = timespent;
                // The sign-off moment is stored as ticks of the device's local time.
                currentJob.SignOffTime = DateTime.Now.Ticks;

                if (currentJob.primary)
                {
                    if (!IsPostponed)
                    {
                        // The primary porter continues into the normal completion flow, which may
                        // still ask for a signature, handover or comments.
                        ButtonComplete_Click(sender, e);
                    }
                    else
                    {
                        ShowPostponeDialog();
                    }
                }
                else
                {
                    // A secondary porter's sign-off completes only their part of the job, with the
                    // secondary sign-off modification type.
                    CompleteJob(PorterJob.ModificationType.TaskFinishedSecondarySignOff);
                }

                _dialog?.Dismiss();
            };

            _dialog?.Show();
        }

        private void ButtonSignOffTime_Click(object sender, EventArgs e)
        {
            ShowSignOffTime(false);
        }

        /// <summary>
        /// Chooses the completion path: signature and delivery details, direct completion, handover
        /// question or completion comments.
        /// </summary>
        void ButtonComplete_Click(object sender, EventArgs e)
        {
            if (currentJob.signOffRequired)
            {
                // Completion does not happen here when sign-off is required; the signature layout
                // appears, and Process Delivery finishes the job.
                CollectLayout.Visibility = ViewStates.Gone;
                SignatureLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                // Security jobs are reported with their own finished type; the comment and
                // handover steps below carry this choice through.
                PorterJob.ModificationType ModType = PorterJob.ModificationType.TaskFinished;
                if (currentJob.isSecurity)
                {
                    ModType = PorterJob.ModificationType.TaskSecurityFinished;
                }

                if (!currentJob.requirePorterJobCompletionComments)
                {
                    CompleteJob(ModType);
                }
                else
                {
                    if (currentJob.requiresHandoverOption)
                    {
                        ShowHandoverOption(ModType);
                    }
                    else
                    {
                        ShowJobCompletionCommentsPopup(ModType);
                    }
                }
            }
        }

        /// <summary>
        /// All completion paths end here: the view model records the finish with the chosen type
        /// and current connectivity, then the screen refreshes.
        /// </summary>
        private void CompleteJob(PorterJob.ModificationType ModType)
        {
            ViewModel.CompleteJob(currentJob, ModType, IsOnline());
            RefreshView();
        }

        /// <summary>
        /// Needs an accepted-by name and a captured signature before completing with a sign-off
        /// modification type.
        /// </summary>
        void ButtonProcessDelivery_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(AcceptedByEditText.Text))
            {
                ShowAlertOK("Please enter a responsible person name.");
                return;
            }

            if (SignatureImage == null)
            {
                ShowAlertOK("Please sign off the delivery.");
                return;
            }

            currentJob.ResponsiblePerson = AcceptedByEditText.Text;

            // The signature bitmap is stored on the job as a Base64 PNG string.
            currentJob.SignatureImage = ProcessImageForSaving(SignatureImage);

            PorterJob.ModificationType ModType = PorterJob.ModificationType.TaskFinishedWithSignOff;
            if (currentJob.isSecurity)
            {
                ModType = PorterJob.ModificationType.TaskSecurityFinishedWithSignOff;
            }

            if (!currentJob.requirePorterJobCompletionComments)
            {
                CompleteJob(ModType);
            }
            else
            {
                ShowJobCompletionCommentsPopup(ModType);
            }
        }

        /// <summary>
        /// Compresses the bitmap into memory as PNG and returns the bytes as Base64; the stream is
        /// disposed before the string is returned.
        /// </summary>
        private string ProcessImageForSaving(Bitmap signatureImage)
        {
            string image;
            using (var stream = new MemoryStream())
            {
                signatureImage.Compress(Bitmap.CompressFormat.Png, 85, stream);
                Byte[] byteArray = stream.ToArray();
                image = Convert.ToBase64String(byteArray);
            }
            return image;
        }

        void ButtonCall_Click(object sender, EventArgs e)
        {
            // ActionDial with no number opens the phone dialer empty and places no call.
            Intent callIntent = new Intent(Intent.ActionDial);
            StartActivity(callIntent);
        }

        /// <summary>
        /// Virtual; a Yes confirmation opens the cancel-reason list, and the chosen reason is
        /// passed to CancelJob.
        /// </summary>
        public virtual void ButtonCancelJob_Click(object sender, EventArgs e)
        {
            ShowAlertOKWithAction("Are you sure you want to cancel this job?", () => { ShowCancelDialog(); });
        }

        void ButtonPostponeJob_Click(object sender, EventArgs e)
        {
            // A started, time-tracked job cannot be postponed until all resources have signed off.
            if (currentJob.GetJobStatus() == Core.JobStatus.In_Progress && currentJob.RequirePorterJobTimeSpent && !currentJob.AllowJobComplete)
            {
                ShowAlertOK("Please make sure that all resources have signed off.");
                return;
            }

            if (RequestParts)
            {
                if (currentJob.HasOrder && currentJob.orderHasMissingItems)
                {
                    // Missing parts postpone at once, without asking, using the job's default
                    // reason. Example: a default ID of 0 falls back to 1, and 7 is used as given;
                    // the comment is always "Missing Items".
                    var postponereasonId = currentJob.DefaultPostponeMissingItemsID > 0 ? currentJob.DefaultPostponeMissingItemsID : 1;
                    PostponeJob(postponereasonId, "Missing Items");
                    return;
                }
                
            }
            // After confirmation, time-tracked jobs sign off time first; that dialog then opens
            // the postpone reasons for the primary porter.
            Action ShowPostponeOptionsPopup = () =>
            {
                if (currentJob.RequirePorterJobTimeSpent)
                {
                    ShowSignOffTime(true);
                }
                else
                {
                    ShowPostponeDialog();
                }
            };

            ShowAlertOKWithAction("Are you sure you want to postpone this job?", ShowPostponeOptionsPopup);
        }

        void ImageSignature_Click(object sender, EventArgs e)
        {
            ShowSignatureDialog();
        }

        /// <summary>
        /// Virtual. After the cancel is recorded and the screen refreshed, a stacked child job
        /// sends the host back to the parent list.
        /// </summary>
        public virtual void CancelJob(long RejectReasonId)
        {
            ViewModel.CancelTask(currentJob, RejectReasonId, IsOnline());
            RefreshView();
            if (IsStackedJob) ShowStackedJobSelectedTask(null, true);
        }

        /// <summary>
        /// Records the postpone with the reason and comment, then refreshes.
        /// </summary>
        private void PostponeJob(long PostponeReasonId, string Comment)
        {
            ViewModel.PostponeTask(currentJob, PostponeReasonId, Comment, IsOnline());
            RefreshView();
        }

        /// <summary>
        /// Confirms first; on OK the task is put on hold and the screen refreshes.
        /// </summary>
        void ButtonSetTaskOnHold_Click(object sender, EventArgs e)
        {
            Action AcceptAction = () => { 
                ViewModel.SetTaskOnHold(currentJob, IsOnline());
                RefreshView();
            };

            var Message = "This action will set the task 'On Hold'.\n\nContinue?";

            ShowAlertOKWithAction(Message, AcceptAction);
        }

        /// <summary>
        /// Passes the task, user, job type and comments to the parts screen, and dims the button so
        /// that it cannot be pressed twice before a result returns.
        /// </summary>
        void ButtonRequestParts_Click(object sender, EventArgs e)
        {
            var requestPartsIntent = new Intent(Controller, typeof(RequestPartsActivity));
            requestPartsIntent.PutExtra("TaskId", currentJob.pkJobTaskId);
            requestPartsIntent.PutExtra("UserId", currentJob.pkUserId);
            requestPartsIntent.PutExtra("JobType", currentJob.JobType);
            requestPartsIntent.PutExtra("JobComments", currentJob.Comments);
            ButtonRequestParts.Enabled = false;
            ButtonRequestParts.Alpha = 0.6f;
            StartActivityForResult(requestPartsIntent, REQUESTCODE_RP);
        }

        /// <summary>
        /// The screen refreshes only on an Ok result from the parts screen, but the request-parts
        /// button is re-enabled after any activity result.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == REQUESTCODE_RP)
            {
                if (resultCode == (int)Result.Ok)
                {
                    RefreshView();
                }
            }
            ButtonRequestParts.Enabled = true;
            ButtonRequestParts.Alpha = 1;
        }

        #endregion
        /// <summary>
        /// Asks whether handover was done. Yes records it and goes on to comments or completion; No
        /// asks for the reason first.
        /// </summary>
        public void ShowHandoverOption(PorterJob.ModificationType ModType)
        {
            var Message = "Handover completed?";

            Action NegativeAction = () =>
            {
                ShowJobHandoverCommentsPopup(ModType);
            };

            // Handover is marked complete on the job and through the view model before the
            // completion step runs.
            Action PositiveAction = () =>
            {
                currentJob.HandoverCompleted = true;
                ViewModel.SetJobHandoverCompleted(currentJob, true);
                if (currentJob.requirePorterJobCompletionComments)
                {
                    if (currentJob.isSecurity)
                    {
                        ModType = PorterJob.ModificationType.TaskSecurityFinished;
                    }
                    ShowJobCompletionCommentsPopup(ModType);
                }
                else
                {
                    CompleteJob(ModType);
                }
            };

            ShowAlertYesNoWithAction(Message, PositiveAction, NegativeAction);
        }

        /// <summary>
        /// Collects the reason why handover was not completed; the button reads Next when
        /// completion comments follow.
        /// </summary>
        private void ShowJobHandoverCommentsPopup(PorterJob.ModificationType ModType)
        {
            View addCommentsView = Activity.LayoutInflater.Inflate(Resource.Layout.popup_add_comments, null);

            TextView CommentBoxHeader = addCommentsView.FindViewById<TextView>(Resource.Id.textViewHeader);
            EditText CommentBox = addCommentsView.FindViewById<EditText>(Resource.Id.editTextComments);
            Button CommentBtn = addCommentsView.FindViewById<Button>(Resource.Id.buttonDismissComments);
            Button CancelBtn = addCommentsView.FindViewById<Button>(Resource.Id.buttonCancelComments);

            CommentBoxHeader.Text = "Handover comments";
            CommentBox.Hint = "Enter reason for not completing the handover.";

            if (currentJob.requirePorterJobCompletionComments)
            {
                CommentBtn.Text = "Next";
            }

            AlertDialog.Builder addCommentDialog = new AlertDialog.Builder(Activity);
            addCommentDialog.SetCancelable(false);
            addCommentDialog.SetView(addCommentsView);

            var _dialog = addCommentDialog.Create();

            CancelBtn.Click += delegate
            {
                _dialog?.Dismiss();
            };

            CommentBtn.Click += delegate
            {
                var handovercomments = CommentBox.Text;

                // An empty or blank reason keeps the dialog open without any message.
                if (string.IsNullOrEmpty(handovercomments.Trim()))
                {
                    //Needs a comment
                    return;
                }
                currentJob.HandoverCompleted = false;
                currentJob.HandoverComments = handovercomments;
                ViewModel.SetJobHandoverCompleted(currentJob, false, handovercomments);

                // When completion comments follow, the type is worked out again from isSecurity,
                // not taken from ModType.
                if (currentJob.requirePorterJobCompletionComments)
                {
                    PorterJob.ModificationType completionType = PorterJob.ModificationType.TaskFinished;
                    if (currentJob.isSecurity)
                    {
                        completionType = PorterJob.ModificationType.TaskSecurityFinished;
                    }
                    ShowJobCompletionCommentsPopup(completionType);
                }
                else
                {
                    CompleteJob(ModType);
                }
                _dialog.Dismiss();
            };

            _dialog?.Show();
        }

        /// <summary>
        /// Completion comments are mandatory: a blank entry keeps the dialog open, and a filled one
        /// is saved to the job and the view model before completing.
        /// </summary>
        private void ShowJobCompletionCommentsPopup(PorterJob.ModificationType ModType)
        {
            View addCommentsView = Activity.LayoutInflater.Inflate(Resource.Layout.popup_add_comments, null);

            TextView CommentBoxHeader = addCommentsView.FindViewById<TextView>(Resource.Id.textViewHeader);
            EditText CommentBox = addCommentsView.FindViewById<EditText>(Resource.Id.editTextComments);
            Button CommentBtn = addCommentsView.FindViewById<Button>(Resource.Id.buttonDismissComments);
            Button CancelBtn = addCommentsView.FindViewById<Button>(Resource.Id.buttonCancelComments);

            CommentBox.Hint = "Enter job completion comments";

            AlertDialog.Builder addCommentDialog = new AlertDialog.Builder(Activity);
            addCommentDialog.SetCancelable(false);
            addCommentDialog.SetView(addCommentsView);

            var _dialog = addCommentDialog.Create();

            CancelBtn.Click += delegate
            {
                _dialog?.Dismiss();
            };

            CommentBtn.Click += delegate
            {
                var comment = CommentBox.Text;
                if (string.IsNullOrEmpty(comment.Trim()))
                {
                    return;
                }
                currentJob.JobCompletionComments = comment;
                ViewModel.SetJobComments(currentJob, comment);
                CompleteJob( ModType);
                _dialog.Dismiss();
            };

            _dialog?.Show();
        }

        /// <summary>
        /// Shows the signature pad over the previous strokes. Accepting stores both the points and
        /// the rendered image; Cancel keeps the previous signature.
        /// </summary>
        private void ShowSignatureDialog()
        {
            View view = Activity.LayoutInflater.Inflate(Resource.Layout.dialog_signature, null);

            SignaturePadView SignaturePad = view.FindViewById<SignaturePadView>(Resource.Id.Signature_Pad);
            Button DismissBtn = view.FindViewById<Button>(Resource.Id.buttonDismissSignature);
            Button CancelBtn = view.FindViewById<Button>(Resource.Id.buttonCancelComments);

            SignaturePad.BackgroundColor = Color.White;
            SignaturePad.StrokeColor = Color.Black;
            SignaturePad.StrokeWidth = 8.0f;

            if (SignaturePoints != null)
            {
                SignaturePad.LoadPoints(SignaturePoints);
            }

            global::Android.App.AlertDialog.Builder alert = new global::Android.App.AlertDialog.Builder(Activity);
            alert.SetCancelable(false);
            alert.SetView(view);
            var _dialog = alert.Create();

            CancelBtn.Click += delegate
            {
                _dialog?.Dismiss();
            };

            DismissBtn.Click += delegate
            {
                SignaturePoints = SignaturePad.Points;
                SignatureImage = SignaturePad.GetImage(true, true);
                // Accepting an empty pad clears the saved signature and restores the placeholder
                // image, so Process Delivery again asks for a signature.
                if (SignaturePoints != null && SignaturePoints.Count() == 0)
                {
                    SignaturePoints = null;
                    SignatureImage = null;
                    ImageSignature.SetImageResource(Resource.Drawable.SignatureImage);
                    _dialog?.Dismiss();
                    return;
                }
                ImageSignature.SetImageBitmap(SignatureImage);
                _dialog?.Dismiss();
            };

            _dialog?.Show();
        }

        /// <summary>
        /// Lists the postpone reasons from the view model; choosing one moves on to the comment
        /// dialog, and choosing none shows a prompt.
        /// </summary>
        private void ShowPostponeDialog()
        {
            View postponeView = Activity.LayoutInflater.Inflate(Resource.Layout.dialog_selection, null);
            ItemSelectionView LocView = postponeView.FindViewById<ItemSelectionView>(Resource.Id.Selection_View);

            var items = LocView.GetCheckboxItems<PostponeReason, int>(ViewModel.GetPostponeReason());
            LocView.SetAdapterItems(items);
            LocView.SetTitle("Select a postpone reason");
            LocView.HideSelectionButtons(false);

            AlertDialog.Builder postponeTasksDialog = new AlertDialog.Builder(Activity);
            postponeTasksDialog.SetCancelable(false);
            postponeTasksDialog.SetView(postponeView);
            var _dialog = postponeTasksDialog.Create();

            LocView.ButtonCancel.Click += delegate
            {
                _dialog?.Dismiss();
            };

            LocView.ButtonChoose.Click += delegate
            {
                var SelectedReason = LocView.GetSelectedItem();
                if (SelectedReason == null)
                {
                    ShowDialog("Please select a postpone reason.");
                    return;
                }
                _dialog?.Dismiss();
                // The reason list is closed before the comment dialog opens, passing the selected
                // item's id as the postpone reason.
                ShowPostponeCommentDialog(SelectedReason.pkItemId);
            };

            _dialog?.Show();
        }

        /// <summary>
        /// The comment is optional here: any text, including empty, is passed to PostponeJob when
        /// the button is pressed.
        /// </summary>
        private void ShowPostponeCommentDialog(long PostponeReasonId)
        {
            View addCommentsView = Activity.LayoutInflater.Inflate(Resource.Layout.popup_add_comments, null);

            TextView CommentBoxHeader = addCommentsView.FindViewById<TextView>(Resource.Id.textViewHeader);
            EditText CommentBox = addCommentsView.FindViewById<EditText>(Resource.Id.editTextComments);
            Button CommentBtn = addCommentsView.FindViewById<Button>(Resource.Id.buttonDismissComments);
            Button CancelBtn = addCommentsView.FindViewById<Button>(Resource.Id.buttonCancelComments);

            AlertDialog.Builder addCommentDialog = new AlertDialog.Builder(Activity);
            addCommentDialog.SetCancelable(false);
            addCommentDialog.SetView(addCommentsView);

            var _dialog = addCommentDialog.Create();

            CancelBtn.Click += delegate
            {
                _dialog?.Dismiss();
            };

            CommentBtn.Click += delegate
            {
                var comment = CommentBox.Text;
                _dialog?.Dismiss();
                PostponeJob(PostponeReasonId, comment);

            };
            _dialog?.Show();
        }

        /// <summary>
        /// Lists the cancel reasons through an ExpandableCheckBoxAdapter; choosing one closes the
        /// list and cancels the job with that reason's id.
        /// </summary>
        private void ShowCancelDialog()
        {
            View cancelView = Activity.LayoutInflater.Inflate(Resource.Layout.dialog_selection, null);
            ItemSelectionView LocView = cancelView.FindViewById<ItemSelectionView>(Resource.Id.Selection_View);

            var items = LocView.GetCheckboxItems<TaskRejectReason, int>(ViewModel.GetJobCancelReasons());
            LocView.SetCustomAdapterItems(items, new ExpandableCheckBoxAdapter(items));
            LocView.SetTitle("Select a cancel reason");
            LocView.HideSelectionButtons(false);

            AlertDialog.Builder cancelDialogBuilder = new AlertDialog.Builder(Activity);
            cancelDialogBuilder.SetCancelable(false);
            cancelDialogBuilder.SetView(cancelView);
            var _dialog = cancelDialogBuilder.Create();

            LocView.ButtonCancel.Click += delegate
            {
                _dialog?.Dismiss();
            };

            LocView.ButtonChoose.Click += delegate
            {
                var SelectedItem = LocView.GetSelectedItem();
                if (SelectedItem == null)
                {
                    ShowDialog("Please select a reason for canceling the job");
                    return;
                }
                _dialog?.Dismiss();
                CancelJob(SelectedItem.pkItemId);
            };

            _dialog?.Show();
        }

        /// <summary>
        /// One non-cancelable dialog: OK runs the action, and Cancel closes it without doing
        /// anything.
        /// </summary>
        private void ShowTwoStepsWarningDialog(Action AcceptAction, string Warning)
        {
            var alert = new AlertDialog.Builder(Activity);
            alert.SetCancelable(false);
            alert.SetTitle("Help Desk");
            alert.SetMessage(Warning);

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                AcceptAction.Invoke();
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) => { return; });

            Dialog dialog = alert.Create();
            dialog.Show();
        }
    }
}
