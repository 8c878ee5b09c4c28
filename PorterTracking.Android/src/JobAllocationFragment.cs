/*
 * Shows one porter job offered to the user, lists its items and lets the user accept it, reject it
 * or switch task. The job is held in currentJob and can come from the constructor, from a
 * serialized "CurrentJob" argument read in OnCreate, or from LoadDataForPorterJob. Every accept
 * and reject path reads currentJob. InitInterfaceViews looks up the buttons, wires their handlers
 * and then loads the job, keeping the buttons hidden until the view model has returned items. The
 * host activity's PropertyChanged events decide whether the switch button is shown.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using PorterTracking.Android.Adapters;
using PorterTracking.Core;

namespace PorterTracking.Android
{
    public class JobAllocationFragment : RecycleViewFragmentController<JobsAllocationViewModel>, ISynchView
    {
        /// <summary>
        /// Null when the fragment is detached or hosted by another activity type; OnCreate and the
        /// handlers dereference it.
        /// </summary>
        public DynamicJobsActivity DynamicActivity { get { return Activity as DynamicJobsActivity; } }
        public Button AcceptButton;
        public Button ButtonReject;
        public Button ButtonSwitch;
        public TextView HeaderTextView;
        public PorterJob currentJob;
        /// <summary>
        /// Static, so it is shared by every instance of this fragment, and each completed load
        /// replaces it.
        /// </summary>
        private static JobAllocationItemsAdapter Source;

        public JobAllocationFragment()
        {

        }
        /// <summary>
        /// A job given here is replaced in OnCreate when the "CurrentJob" argument holds a
        /// non-empty string.
        /// </summary>
        public JobAllocationFragment(PorterJob currentJob)
        {
            this.currentJob = currentJob;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // get the job if provided when the fragment was constructed
            var jobObjectJsonString = Arguments.GetString("CurrentJob");
            if (!string.IsNullOrEmpty(jobObjectJsonString))
            {
                // The argument is JSON, so the job survives being recreated through the default
                // constructor.
                currentJob = SerializationHelper.Instance.DeserializeObjectJson<PorterJob>(jobObjectJsonString);
            }

            // subscribe to property changed events
            DynamicActivity.PropertyChanged += DynamicActivity_PropertyChanged;
        }
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // Controller stays null if the context is not an Activity.
            Controller = context as Activity;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment machinery adds the returned view to the
            // container itself.
            return inflater.Inflate(Resource.Layout.fragment_job_allocation, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }

        public override void InitInterfaceViews()
        {
            base.InitInterfaceViews();
            View.StartAnimation(fadeIn);
            // Looked up through the host activity rather than this fragment's View, so these ids
            // must be unique in the activity's hierarchy.
            AcceptButton = Activity.FindViewById<Button>(Resource.Id.btnAcceptAllocation);
            ButtonReject = Activity.FindViewById<Button>(Resource.Id.btnRejectAllocation);
            ButtonSwitch = Activity.FindViewById<Button>(Resource.Id.btnSwitchAllocation);
            HeaderTextView = Activity.FindViewById<TextView>(Resource.Id.tvJobAllocationHeader);

            // Detached before they are attached, as for the switch button below, so views
            // initialised again hold one handler each.
            AcceptButton.Click -= AcceptButton_Click;
            AcceptButton.Click += AcceptButton_Click;
            ButtonReject.Click -= ButtonReject_Click;
            ButtonReject.Click += ButtonReject_Click;
            // Only the switch button is null-checked; the accept, reject and header views are used
            // without a check.
            if (ButtonSwitch != null)
            {
                // remove click handlers
                ButtonSwitch.Click -= ChooseTaskButton_Click;
                // Hiding it and removing the handler first means a repeat call leaves at most one
                // handler, and the button stays hidden unless ShouldShowSwitchButton is true.
                ButtonSwitch.Visibility = ViewStates.Gone;
                // show button if we have scheduled jobs
                if (DynamicActivity.ShouldShowSwitchButton)
                {
                    // add click handler again
                    ButtonSwitch.Visibility = ViewStates.Visible;
                    ButtonSwitch.Click += ChooseTaskButton_Click;
                }
            }
            // Called with no argument, so it reloads whatever currentJob is at this point.
            LoadDataForPorterJob();
        }
        void AcceptButton_Click(object sender, EventArgs e)
        {
            Activity.RunOnUiThread(() => { 
                // A stacked pair is accepted at once, as it is started at once; a single job may be
                // accepted with a delay.
                if (currentJob.IsStackedJob)
                    JobAccepted();
                else
                    ShowAcceptDialog(new JobsActiveViewModel().GetDelayReasons(), JobAccepted, JobAcceptedWithDelay);
            });
        }
        void ButtonReject_Click(object sender, EventArgs e)
        {
            Activity.RunOnUiThread(() => { 
                ShowRejectDialog(); 
            });
        }
        /// <summary>
        /// Any property change resets the switch button. It is shown again only when the changed
        /// property is "CurrentScheduledJobs" and ShouldShowSwitchButton is true, so a change to
        /// any other property hides it. Exceptions are swallowed.
        /// </summary>
        void DynamicActivity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // The handler stays subscribed on the host after detach, so Activity can be null
                // here.
                if (Activity == null)
                    return;
                Activity.RunOnUiThread(() => {
                    if (ButtonSwitch == null)
                        return;
                    ButtonSwitch.Click -= ChooseTaskButton_Click;
                    ButtonSwitch.Visibility = ViewStates.Gone;
                    // show button if we have scheduled jobs
                    if (e.PropertyName == "CurrentScheduledJobs" && DynamicActivity.ShouldShowSwitchButton)
                    {
                        // add click handler again
                        ButtonSwitch.Visibility = ViewStates.Visible;
                        ButtonSwitch.Click += ChooseTaskButton_Click;
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }

        public void ChooseTaskButton_Click(object sender, EventArgs e)
        {
            Activity.RunOnUiThread(() =>
            {
                // Checked again inside the lambda because Activity may be detached by the time it
                // runs.
                if (Activity == null)
                {
                    return;
                }
                DynamicActivity.ShowChooseTaskDialog();
            });
        }

        /// <summary>
        /// Only stores the job; nothing is redrawn until LoadDataForPorterJob runs.
        /// </summary>
        public virtual void SetCurrentPorterJob(PorterJob currentJob)
        {
            this.currentJob = currentJob;
        }
        /// <summary>
        /// async void, so exceptions thrown after the await never reach the caller. It first clears
        /// the screen: buttons, header and adapter are hidden or removed. If the views are missing,
        /// it logs a critical error and stops. Otherwise it loads the items and shows everything
        /// again.
        /// </summary>
        public async virtual void LoadDataForPorterJob(PorterJob currentJob = null)
        {
            if (currentJob != null)
            {
                this.currentJob = currentJob;
            }
            try
            {
                AcceptButton.Visibility = ViewStates.Gone;
                ButtonReject.Visibility = ViewStates.Gone;
                HeaderTextView.Visibility = ViewStates.Gone;
                _recyclerView.SetAdapter(null);
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Critical);
                return;
            }
            // With no job, the screen stays blank and the buttons stay hidden.
            if (this.currentJob == null)
            {
                return;
            }
            var items = await ViewModel.GetItemsFromJob(this.currentJob, false);
            Source = new JobAllocationItemsAdapter(items);
            // The buttons appear only after the items arrive, so the user cannot accept or reject
            // before the list is shown.
            AcceptButton.Visibility = ViewStates.Visible;
            HeaderTextView.Visibility = ViewStates.Visible;
            ButtonReject.Visibility = ViewStates.Visible;
            _recyclerView.SetAdapter(Source);
        }

        /// <summary>
        /// The user picks one reject reason, and the chosen reason decides whether a free-text
        /// reason is also asked for.
        /// </summary>
        public virtual void ShowRejectDialog()
        {
            View view = Activity.LayoutInflater.Inflate(Resource.Layout.dialog_reject_reasons, null);
            var LocView = view.FindViewById<ItemSelectionView>(Resource.Id.locationPickerView);
            var TaskRejectReasons = ViewModel.GetTaskRejectReason();
            var rejectReasonCheckBoxItems = LocView.GetCheckboxItems<TaskRejectReason, int>(TaskRejectReasons, null);
            LocView.SetCustomAdapterItems(rejectReasonCheckBoxItems, new ExpandableCheckBoxAdapter(rejectReasonCheckBoxItems));
            LocView.SetTitle("Select a reject reason");
            LocView.HideSelectionButtons(false);

            var _builder = new global::Android.App.AlertDialog.Builder(Activity);
            // Not cancelable, so only the two buttons close it.
            _builder.SetCancelable(false);
            _builder.SetView(view);
            var _dialog = _builder.Create();

            LocView.ButtonCancel.Click += (object sender, EventArgs e) =>
            {
                _dialog.Dismiss();
            };
            LocView.ButtonChoose.Click += (object sender, EventArgs e) =>
            {
                var rejectReason = LocView.GetSelectedItem();
                // With nothing selected, the user sees a prompt and the dialog stays open.
                if (rejectReason == null)
                {
                    ShowDialog("Please select reason for rejecting the job");
                    return;
                }
                // SingleOrDefault throws if two reasons share the selected id; if none matches,
                // the job is rejected directly.
                var selRejectReason = TaskRejectReasons.SingleOrDefault(x => x.Id == rejectReason.pkItemId);
                // The free-text path is taken only for a non-stacked job whose reason has
                // allowCustomReason set. In every other case RejectJob gets an empty custom
                // reason. This dialog is dismissed in both cases, so it closes while the
                // custom-reason dialog is still open.
                if (selRejectReason != null && selRejectReason.allowCustomReason && !currentJob.IsStackedJob)
                {
                    RejectJobWithCustomReason(rejectReason.pkItemId);
                }
                else
                {
                    RejectJob(rejectReason.pkItemId);
                }
                _dialog.Dismiss();
            };
            _dialog.Show();
        }
        public void RejectJobWithCustomReason(long pkItemId)
        {
            View view = Activity.LayoutInflater.Inflate(Resource.Layout.dialog_custom_reject_reason, null);
            var CustomReasonTextView = view.FindViewById<TextView>(Resource.Id.tvCustomReason);
            var CommentBox = view.FindViewById<EditText>(Resource.Id.inputCommentReason);
            var ConfirmButton = view.FindViewById<Button>(Resource.Id.btnConfirmAllocationCustomReason);
            var CancelButton = view.FindViewById<Button>(Resource.Id.btnCancelAllocationCustomReason);
            CommentBox.Hint = "Enter reject reason";
            CustomReasonTextView.Text = "Reject Reason";
            var _builder = new global::Android.Support.V7.App.AlertDialog.Builder(Activity);
            _builder.SetCancelable(false);
            _builder.SetView(view);
            var _dialog = _builder.Create();
            CancelButton.Click += (object sender, EventArgs e) =>
            {
                _dialog.Dismiss();
            };
            ConfirmButton.Click += (object sender, EventArgs e) =>
            {
                var CustomReason = CommentBox.Text;
                // Empty or whitespace-only text keeps the dialog open without any message. For
                // example, "  " trims to "" and is ignored.
                if (string.IsNullOrEmpty(CustomReason.Trim()))
                {
                    return;
                }
                // The untrimmed text is passed on.
                RejectJob(pkItemId, CustomReason);
                _dialog.Dismiss();
            };
            _dialog.Show();
        }
        public virtual void JobAccepted()
        {
            // A delay reason id of 0 and 0 minutes go through the same AcceptTask call as a
            // delayed accept.
            ViewModel.AcceptTask(currentJob, IsOnline(), 0, 0);
            StopNotificationSound();
            RefreshView(true);
        }
        /// <summary>
        /// Reached from the accept dialog with the chosen delay reason id and minutes.
        /// </summary>
        public virtual void JobAcceptedWithDelay(long DelayReasonId, short minutes)
        {
            ViewModel.AcceptTask(currentJob, IsOnline(), DelayReasonId, minutes);
            StopNotificationSound();
            RefreshView(true);
        }
        public virtual void RejectJob(long RejectReasonId, string CustomReason = "")
        {
            // RefreshView(true) runs right after this call returns, as it does for both accept
            // paths.
            ViewModel.RejectTask(currentJob, RejectReasonId, CustomReason, IsOnline());
            StopNotificationSound();
            RefreshView(true);
        }
    }
}
