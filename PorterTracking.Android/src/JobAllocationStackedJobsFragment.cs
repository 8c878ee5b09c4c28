/*
 * Shows one stacked job on the job allocation screen, reusing the base allocation fragment's
 * accept and reject buttons, header and recycler view. The job comes in through the constructor or
 * as JSON under the "CurrentJob" argument, and OnCreate's deserialized copy replaces any
 * constructor value. InitInterfaceViews finds the info text view, runs the base setup, then writes
 * a bold "Stacked Job: " label in front of the task description. LoadDataForPorterJob hides the
 * buttons and clears the list, then loads the jobs sharing the current job's parent id and shows
 * the buttons again. Accepting or rejecting hands the current job and online state to the view
 * model, stops the notification sound and refreshes the view.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;

using PorterTracking.Android.Adapters;
using PorterTracking.Core;

namespace PorterTracking.Android
{
    public class JobAllocationStackedJobsFragment: JobAllocationFragment, ISynchView
    {
        // Constructors
        public JobAllocationStackedJobsFragment() { }

        /// <summary>
        /// Passes the job to the base constructor and also keeps it, with the stacked jobs array,
        /// in this fragment's own fields.
        /// </summary>
        public JobAllocationStackedJobsFragment(PorterJob CurrentJob, PorterJob[] StackedJobs): base(CurrentJob)
        {
            this.currentJob = CurrentJob;
            this.StackedJobs = StackedJobs;
        }


        //
        // Adapters
        //
        static StackedJobAllocationItemsAdapter Source;

        //
        // Interface views
        //
        private TextView JobInfoTextView;

        // Properties
        private PorterJob[] StackedJobs;

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Parent class methods
            base.OnCreate(savedInstanceState);

            // Retrieve args
            string taskJson = Arguments.GetString("CurrentJob");

            // A missing or empty argument leaves currentJob as the constructor or base class set
            // it.
            if (!string.IsNullOrEmpty(taskJson))
            {
                currentJob = SerializationHelper.Instance.DeserializeObjectJson<PorterJob>(taskJson);
            }
        }
        //
        // Initializations and setup.
        //
        public override void OnAttach(Context context)
        {
            // Parent class methods
            base.OnAttach(context);

            // Bind to activity
            Controller = context as Activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Interface view
            return inflater.Inflate(Resource.Layout.fragment_job_allocation_stacked_job, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Parent class methods
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // Parent class methods
            base.OnActivityCreated(savedInstanceState);
        }

        /// <summary>
        /// The text view is looked up through the hosting activity, so the lookup finds it only
        /// once the inflated layout is part of the activity's view hierarchy; the label is
        /// configured after the base setup.
        /// </summary>
        public override void InitInterfaceViews()
        {
            // Interface views
            JobInfoTextView = Activity.FindViewById<TextView>(Resource.Id.job_information);

            // Base class methods
            base.InitInterfaceViews();

            // Task description
            ConfigureJobInfoTextView();
        }

        private void ConfigureJobInfoTextView()
        {
            string label = "Stacked Job: ";
            string fulltext = $"{label}{currentJob.taskDescription}";

            try
            {
                SpannableString ss = new SpannableString(fulltext);
                // The bold span runs from 0 to label.Length, which is 13 for "Stacked Job: ", so
                // only the label is bold; ExclusiveExclusive keeps text inserted at either edge
                // from taking the bold style.
                ss.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, label.Length, SpanTypes.ExclusiveExclusive);
                JobInfoTextView.SetText(ss, TextView.BufferType.Spannable);
                JobInfoTextView.TextAlignment = TextAlignment.Center;
                JobInfoTextView.Gravity = GravityFlags.Center;
            }
            catch (Exception ex)
            {
                // The text is blanked so the view does not keep text from a previous job after a
                // failure.
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);

                JobInfoTextView.Text = string.Empty;
            }
        }

        public override void SetCurrentPorterJob(PorterJob currentJob)
        {
            this.currentJob = currentJob;
        }

        /// <summary>
        /// The argument replaces the stored job only when it is non-null; otherwise the job already
        /// held is reloaded. If any view is missing, the exception is logged and the method returns
        /// with the controls hidden and the list empty.
        /// </summary>
        public override void LoadDataForPorterJob(PorterJob currentJob = null)
        {
            // Override from parent
            if (currentJob != null)
            {
                this.currentJob = currentJob;
            }

            try
            {
                // Hide accept and reject buttons
                AcceptButton.Visibility = ViewStates.Gone;
                ButtonReject.Visibility = ViewStates.Gone;
                HeaderTextView.Visibility = ViewStates.Gone;

                // Clear the list view before fetching and making changes.
                _recyclerView.SetAdapter(null);
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);

                return;
            }

            // With no job the buttons and header stay hidden and the list stays empty.
            if (this.currentJob == null)
            {
                return;
            }

            // Source is static, so every instance of this fragment shares the adapter most
            // recently built here.
            List<PorterJob> Items = ViewModel.GetStackedJobsItemsFromParentJobId(this.currentJob.fkParentJobId);

            // Load stacked job items
            Source = new StackedJobAllocationItemsAdapter(Items);

            // Show accept and reject buttons
            AcceptButton.Visibility = ViewStates.Visible;
            HeaderTextView.Visibility = ViewStates.Visible;
            ButtonReject.Visibility = ViewStates.Visible;

            // Load source to recycle view
            _recyclerView.SetAdapter(Source);
        }

        /// <summary>
        /// The view model records the acceptance with the current connectivity before the sound
        /// stops and the view reloads; RejectJob below follows the same order.
        /// </summary>
        public override void JobAccepted()
        {
            // Call view model method
            ViewModel.AcceptStackedTask(currentJob, IsOnline());

            // Stop notification sound
            StopNotificationSound();

            // Reload from parent
            RefreshView(true);
        }

        public override void RejectJob(long RejectReasonId, string CustomReason = "")
        {
            // Call view model method
            ViewModel.RejectStackedTask(currentJob, RejectReasonId, CustomReason, IsOnline());

            // Stop notification sound
            StopNotificationSound();

            // Reload from parent
            RefreshView(true);
        }
    }
}
