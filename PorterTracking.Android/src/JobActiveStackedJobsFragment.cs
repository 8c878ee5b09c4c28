/*
 * Fragment for an active stacked job. It lists the jobs returned for the current job's parent job
 * id and lets the user open one of them. The job comes from the constructor or, when present, from
 * JSON in the "CurrentJob" argument. InitInterfaceViews wires the header, buttons and job-info
 * line found in the host activity's layout. It then calls LoadDataForPorterJob, which fetches the
 * sibling jobs from the view model and installs a new adapter. Selecting a row passes that job to
 * the view model and shows it as the selected task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using PorterTracking.Core;
using PorterTracking.Android.Adapters;
using Android.Text;
using Android.Text.Style;

namespace PorterTracking.Android
{
	public class JobActiveStackedJobsFragment : JobActiveFragment, ISynchView
	{
		// This is an adapter of other jobs with the same parentJobId
		private static StackedJobAllocationItemsAdapter Source;
        TextView JobInfoTextView;
        public Button AcceptButton;
        public Button CancelButton;

        public JobActiveStackedJobsFragment() : base() { }

		public JobActiveStackedJobsFragment(PorterJob currentJob) : base(currentJob) {
			this.currentJob = currentJob;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// A serialized job in the arguments takes precedence over the one given to the
			// constructor.
			var currentJobJson = Arguments.GetString("CurrentJob");
			if (!string.IsNullOrEmpty(currentJobJson))
				currentJob = SerializationHelper.Instance.DeserializeObjectJson<PorterJob>(currentJobJson);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.Fragment_active_stackedjobs, container, false);
		}

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
			base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnAttach(Context context)
        {
			base.OnAttach(context);
			Controller = context as Activity;
        }

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
		}

		public override void InitInterfaceViews()
		{
			_recyclerView = View.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            _layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false); //We are Scrolling Vertically here.

			// These views are looked up in the host activity, not in this fragment's own view.
			JobInfoTextView = Activity.FindViewById<TextView>(Resource.Id.lblTaskDescription);
			HeaderTextView = Activity.FindViewById<TextView>(Resource.Id.lblHeaderText);

            AcceptButton = Activity.FindViewById<Button>(Resource.Id.btnAccept);
            CancelButton = Activity.FindViewById<Button>(Resource.Id.btnCancel);

            HeaderTextView.Text = "Stacked Job";
            CancelButton.Text = "Cancel";
            AcceptButton.Text = "Complete";

            AcceptButton.Click += AcceptButton_Click;
            CancelButton.Click += ButtonCancelJob_Click;

            // Only the Cancel button is offered; Accept stays hidden.
            AcceptButton.Visibility = ViewStates.Gone;

			if (_recyclerView != null)
            {
                _recyclerView.SetLayoutManager(_layoutManager);
            }

			LoadDataForPorterJob(currentJob);

            ConfigureJobInfoTextView();
        }

        void ConfigureJobInfoTextView()
        {
            string title = "Stacked Job: ";
            // The bold span covers just the prefix. "Stacked Job: " is 13 characters, so indices 0
            // to 13 are bold and the task description stays normal.
            string textValue = string.Format("{0}{1}", title, currentJob.taskDescription);
            try
            {
                var content = new SpannableString(textValue);
                content.SetSpan(new StyleSpan(global::Android.Graphics.TypefaceStyle.Bold), 0, title.Length, SpanTypes.ExclusiveExclusive);
                JobInfoTextView.SetText(content, TextView.BufferType.Spannable);
                JobInfoTextView.TextAlignment = TextAlignment.Center;
			    JobInfoTextView.Gravity = GravityFlags.Center;

            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                JobInfoTextView.Text = string.Empty;
            }

        }

		public override void SetCurrentPorterJob(PorterJob currentJob)
		{
			this.currentJob = currentJob;
		}

		public override void LoadDataForPorterJob(PorterJob currentJob = null)
		{
			// A null argument keeps the job already held.
			if (currentJob != null)
				this.currentJob = currentJob;

            try
            {
                // Header, cancel button and list are cleared first, so a load without a job shows
                // nothing. If any of these views is missing, the error is logged and loading
                // stops.
                HeaderTextView.Visibility = ViewStates.Gone;
                CancelButton.Visibility = ViewStates.Gone;
                _recyclerView.SetAdapter(null);
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                return;
            }

			if (this.currentJob == null)
				return;
            
			// Sibling jobs are those that share fkParentJobId with the current job.
			List<PorterJob> jobs = ViewModel.GetStackedJobsItemsFromParentJobId(this.currentJob.fkParentJobId);

			Source = new StackedJobAllocationItemsAdapter(jobs);
            Source.ShouldShowStatus = true;
			// Each load subscribes to the fresh adapter it has just created.
			Source.ItemClick += Source_ItemClick;

            HeaderTextView.Visibility = ViewStates.Visible;
            CancelButton.Visibility = ViewStates.Visible;

            _recyclerView.SetAdapter(Source);
        }

		void Source_ItemClick(object sender, int position)
		{
			// The position indexes the adapter's own Items list.
			PorterJob SelectedJob = Source.Items.ElementAt(position);
			ViewModel.SetStackedJobSelectedJob(SelectedJob, false);
			ShowStackedJobSelectedTask(SelectedJob, true);
		}

		public override void CancelJob(long RejectReasonId)
		{
			// Cancels with the chosen reason and the current connectivity, then silences the
			// notification sound and refreshes the view.
			ViewModel.CancelStackedJob(currentJob, RejectReasonId, IsOnline());
			StopNotificationSound();
			RefreshView(true);
		}

		private void AcceptButton_Click(object sender, EventArgs e)
        {
        }
    }
}
