/*
 * Lists jobs that are on hold and lets the user resume one. The fragment receives the jobs as JSON
 * under "OnHoldJobs", and InitInterfaceViews fades the view in and binds an OnHoldJobsAdapter only
 * when there is at least one job. Each row shows the task id or number, description, pickup and
 * time with bold labels, plus a resume button that is visible only when concurrent tasks are
 * enabled and the job is primary. Pressing it passes the row's job to SetJobResume, which refuses
 * while the DynamicJobsActivity already has an active task. Otherwise it asks for confirmation
 * before the view model sets the job active and the view refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using PorterTracking.Core;

namespace PorterTracking.Android
{
    public class OnHoldJobsFragment: RecycleViewFragmentController<OnHoldJobsViewModel>
    {
        /// <summary>
        /// Static, so it is shared by all instances and replaced each time a non-empty list is
        /// bound.
        /// </summary>
        static OnHoldJobsAdapter Adapter;

        // Properties
        public IEnumerable<PorterJob> Items { get; set; }

        //
        // Lifecycle methods.
        //
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Retrieve args
            if (Arguments != null)
            {
                // With no arguments or an empty string, Items stays null and no adapter is set.
                string onHoldJobsJson = Arguments.GetString("OnHoldJobs");

                if (!string.IsNullOrEmpty(onHoldJobsJson))
                {
                    Items = SerializationHelper.Instance.DeserializeObjectJson<IEnumerable<PorterJob>>(onHoldJobsJson);
                }
            }
        }

        public override void OnAttach(Context context)
        {
            // Parent class methods
            base.OnAttach(context);

            // Bind to activity
            Controller = context as Activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.background_tasks, container, false);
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
        //
        // Initializations and setup.
        //
        public override void InitInterfaceViews()
        {
            // Base class methods
            base.InitInterfaceViews();

            // Animations
            View.StartAnimation(fadeIn);

            // Populate recycle list view
            if (Items != null && Items.Any())
            {
                // Items is copied into a List because the adapter reads rows by index. When Items
                // is null or empty, the recycler view keeps whatever adapter it already had.
                Adapter = new OnHoldJobsAdapter(Items.ToList(), this);
                _recyclerView.SetAdapter(Adapter);
            }
        }

        //
        // Interaction methods
        // 
        public void SetJobResume(PorterJob job)
        {
            // When the fragment is not hosted by a DynamicJobsActivity, the request is ignored
            // without a message.
            var activity = Activity as DynamicJobsActivity;

            if (activity == null)
            {
                return;
            }

            // Only one task may be active at a time, so the user is told to finish or hold the
            // current one first.
            if (activity.HasActiveTask())
            {
                ShowAlertOK("A task is already active. Complete or put on hold before resuming a task.");
                return;
            }

            // The resume work is wrapped in an action handed to the confirmation dialog, so the
            // job is set active and the view refreshed only through that action.
            Action onResume = () =>
            {
                // Set task active
                ViewModel.SetTaskResume(job, IsOnline());

                // Reload view
                RefreshView(false);
            };

            string promptText = "This action will set the task as 'Active'.\n\nContinue?";
            ShowAlertOKWithAction(promptText, onResume);
        }
    }

    public class OnHoldJobsAdapter: RecyclerView.Adapter
    {
        // Properties
        public List<PorterJob> Items;
        OnHoldJobsFragment Controler;

        // Event Handlers
        public event EventHandler<int> ItemClick;

        /// <summary>
        /// Keeps the fragment so that resume clicks in a row can be routed back to SetJobResume.
        /// </summary>
        public OnHoldJobsAdapter(List<PorterJob> Items, OnHoldJobsFragment Controler)
        {
            this.Items = Items;
            this.Controler = Controler;
        }

        public override int ItemCount
        {
            get { return Items.Count; }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.on_hold_tasks_item, parent, false);
            // Each holder reports clicks on its whole item view through OnClick, which raises
            // ItemClick with the row position.
            return new OnHoldTasks_ItemHolder(view, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as OnHoldTasks_ItemHolder;
            PorterJob model = Items.ElementAt(position);

            // Configure cell
            ConfigureCell(model, viewHolder, position);
        }

        /// <summary>
        /// The bold span covers the label only, for example the first 8 characters of "Task Id:
        /// 42", or 12 characters when TaskNumber is set and the label becomes "Task Number:".
        /// </summary>
        private void ConfigureCell(PorterJob model, OnHoldTasks_ItemHolder viewHolder, int position)
        {
            string label = "Task Id:";
            string fulltext = $"{label} {model.pkJobTaskId}";

            if (model.TaskNumber != null)
            {
                label = "Task Number:";
                fulltext = $"{label} {model.TaskNumber}";
            }

            SpannableString ss = new SpannableString(fulltext);
            ss.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, label.Length, SpanTypes.ExclusiveExclusive);
            viewHolder.TaskIdTextView.SetText(ss, TextView.BufferType.Spannable);

            label = "Description:";
            fulltext = $"{label} {model.taskDescription}";
            ss = new SpannableString(fulltext);
            ss.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, label.Length, SpanTypes.ExclusiveExclusive);
            viewHolder.DescriptionTextView.SetText(ss, TextView.BufferType.Spannable);

            label = "Pickup:";
            fulltext = $"{label} {model.PickupFromLocation}";
            ss = new SpannableString(fulltext);
            ss.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, label.Length, SpanTypes.ExclusiveExclusive);
            viewHolder.PickupTextView.SetText(ss, TextView.BufferType.Spannable);

            label = "Time:";
            // The format gives the full month name, a two-digit day and 24-hour time whose hour is
            // not zero-padded.
            fulltext = $"{label} {model.taskStartTime.ToString("MMMM dd, H:mm:ss")}";
            ss = new SpannableString(fulltext);
            ss.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, label.Length, SpanTypes.ExclusiveExclusive);
            viewHolder.TimeTextView.SetText(ss, TextView.BufferType.Spannable);

            // The resume button is shown only when the UseConcurrentTasks flag is set and the job
            // is primary; any other combination hides it.
            bool isStackedEnabled = AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UseConcurrentTasks);

            if (!isStackedEnabled ||
                !model.primary)
            {
                viewHolder.ResumeTaskButton.Visibility = ViewStates.Gone;
            }
            else
            {
                viewHolder.ResumeTaskButton.Visibility = ViewStates.Visible;
            }

            // The tag stores the bound position for the shared handler. Removing the handler
            // before adding it keeps exactly one subscription when a recycled holder is bound
            // again.
            viewHolder.ResumeTaskButton.Tag = position;
            viewHolder.ResumeTaskButton.Click -= ResumeTaskButton_Click;
            viewHolder.ResumeTaskButton.Click += ResumeTaskButton_Click;
        }

        private void ResumeTaskButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // The position is the one stored at bind time and is unboxed from the tag to find the
            // job in Items.
            int position = (int)button.Tag;
            PorterJob job = Items.ElementAt(position);
            Controler.SetJobResume(job);
        }

        /// <summary>
        /// With no subscribers to ItemClick, a row click is ignored.
        /// </summary>
        private void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }
    }

    public class OnHoldTasks_ItemHolder: RecyclerView.ViewHolder
    {
        // Properties
        public LinearLayout RootView { get; set; }
        public TextView TaskIdTextView { get; set; }
        public TextView DescriptionTextView { get; set; }
        public TextView PickupTextView { get; set; }
        public TextView TimeTextView { get; set; }
        public Button ResumeTaskButton { get; set; }

        /// <summary>
        /// Caches the row's views once, so binding does not search the layout again; the click
        /// handler reads AdapterPosition at click time, so it reports the row's current position
        /// rather than the one it had when the holder was created.
        /// </summary>
        public OnHoldTasks_ItemHolder(View itemView, Action<int> listener): base(itemView)
        {
            // Locate and cache view references
            RootView = itemView.FindViewById<LinearLayout>(Resource.Id.card);
            TaskIdTextView = itemView.FindViewById<TextView>(Resource.Id.task_id);
            DescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.summary);
            PickupTextView = itemView.FindViewById<TextView>(Resource.Id.pickup);
            TimeTextView = itemView.FindViewById<TextView>(Resource.Id.time);
            ResumeTaskButton = itemView.FindViewById<Button>(Resource.Id.ResumeTask);

            // Detect user clicks on the item view and report which item
            // was clicked (by position) to the given callback
            itemView.Click += (sender, e) => listener(AdapterPosition);
        }
    }
}
