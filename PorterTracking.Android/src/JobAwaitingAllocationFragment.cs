/*
 * Shows the awaiting-allocation screen: a message plus two optional buttons, one opening the host
 * activity's choose-task dialog and one launching LogJobActivity. OnCreate settles the message
 * text from the fragment arguments or a string resource. InitInterfaceViews then finds the views
 * through the host activity, hides both buttons, and reveals each one only when its condition
 * holds. The host is expected to be a DynamicJobsActivity, which DynamicActivity casts to.
 */
using System;
using PorterTracking.Core;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.App;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System.Linq;

namespace PorterTracking.Android
{
    public class JobAwaitingAllocationFragment : FragmentController<JobsAwaitingAllocationViewModel>
    {
        /// <summary>
        /// Null when the host activity is not a DynamicJobsActivity, and callers below dereference
        /// it.
        /// </summary>
        public DynamicJobsActivity DynamicActivity { get { return Activity as DynamicJobsActivity; } }
        public TextView Message { get; set; }

        public Button LogJob { get; set; }

        public Button ChooseTaskButton { get; set; }

        public string TitleText;
        private bool IsSchedule;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The resource string is the default. A non-empty "TitleText" argument replaces it; a
            // missing or empty one falls back to the default again.
            TitleText = GetString(Resource.String.runsheetevent_message_awaiting_descriptiontextview);
            if (Arguments != null) {
                TitleText = Arguments.GetString("TitleText");
                if (string.IsNullOrEmpty(TitleText)) {
                    TitleText = GetString(Resource.String.runsheetevent_message_awaiting_descriptiontextview);
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.joballocationawaitingview_view, container, false);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // Stores the host only if the context is an Activity; any other context leaves
            // Controller null.
            Controller = context as Activity;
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
            // Views are looked up through the whole activity hierarchy rather than this fragment's
            // View, so the IDs must be unique in the activity.
            Message = Activity.FindViewById<TextView>(Resource.Id.jobawaitingallocation_message);
            ChooseTaskButton = Activity.FindViewById<Button>(Resource.Id.jobawaitingallocation_choosetaskbutton);
            LogJob = Activity.FindViewById<Button>(Resource.Id.jobawaitingallocation_logjob);
            // Both buttons start hidden, so each one is visible only when its condition below
            // holds on this pass.
            if (ChooseTaskButton != null) {
                ChooseTaskButton.Visibility = ViewStates.Gone;
            }
            if (LogJob != null) {
                LogJob.Visibility = ViewStates.Gone;
            }
            if (IsSchedule)
                Message = Activity.FindViewById<TextView>(Resource.Id.jobawaitingallocation_schedule_message);

            if (ChooseTaskButton != null)
            {
                // Removing the handler before adding it keeps repeated calls to this method from
                // attaching it more than once; removing a handler that is not attached does
                // nothing.
                ChooseTaskButton.Click -= ChooseTaskButton_Click;
                ChooseTaskButton.Click -= ChooseTaskButton_Click;
                if (DynamicActivity.ShouldShowChooseButton)
                {
                    ChooseTaskButton.Visibility = ViewStates.Visible;
                    ChooseTaskButton.Click += ChooseTaskButton_Click;
                }
            }

            // Log Job is offered only when the current template has at least one field; an empty
            // template leaves the button hidden.
            var viewModel = new LogJobViewModel();
            var fields = viewModel.GetCurrentTemplateFields();
            bool hasFields = fields.Any();

            if (hasFields && LogJob != null)
            {
                LogJob.Click -= LogJob_Click;
                LogJob.Visibility = ViewStates.Visible;
                LogJob.Click += LogJob_Click;
            }

            if (Message != null) {
                Message.Text = TitleText;
            }
        }

        public void LogJob_Click(object sender, EventArgs e) {
            // Connectivity is checked before the activity, so an offline tap shows the alert even
            // if the fragment has been detached.
            if (IsOnline()) {
                // Activity is null once the fragment is detached, and the method returns quietly
                // instead of starting LogJobActivity.
                if (Activity == null) {
                    return;
                }
                var intent = new Intent(DynamicActivity, typeof(Activities.LogJobActivity));
                DynamicActivity.StartActivity(intent);
            } else {
                ShowAlertOK("Please ensure the device is connected to the internet and try again");
            }
        }

        public void ChooseTaskButton_Click(object sender, EventArgs e) {
            // The guard skips the dialog when the fragment is detached; the work itself is
            // delegated to the host's ShowChooseTaskDialog.
            if (Activity == null) {
                return;
            }
            DynamicActivity.ShowChooseTaskDialog();
        }
    }
}
