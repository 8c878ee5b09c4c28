/*
 * Drives a tabbed porter screen and the scheduled-task list inside it, and forwards refreshed
 * messaging tokens to the server. ViewPagerAdapter decides which tabs exist from AppConfig flags,
 * builds a fresh fragment per tab from the current job lists, and renders tab captions with counts
 * and colored due-time text. SceduledJobsFragment reads its jobs as JSON from its Arguments, binds
 * them to a ScheduledJobsAdapter and runs a one-second timer that re-renders rows whose due state
 * has worsened. ScheduledJobsAdapter formats each job as HTML and runs a one- or two-step reject
 * dialog that removes the job locally before sending the rejection through
 * JobsAllocationViewModel. FirebaseIdService pushes a new token only while a session exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using PorterTracking.Core;
using Firebase.Iid;
using Firebase.Messaging;
using Android.Gms.Common;
using Android.Support.V4.App;
using Android.Media;

namespace PorterTracking.Android
{
    #region ViewPagerAdapter

    /// <summary>
    /// Tab positions are worked out once in the constructor; Count, GetItem and the title methods
    /// all compare against those stored positions, so flags changed after construction are not
    /// reflected.
    /// </summary>
    public class ViewPagerAdapter : global::Android.Support.V4.App.FragmentStatePagerAdapter
    {
        private readonly Context context;

        /// <summary>
        /// Raised from GetPageTitleFormatted on a thread-pool thread with a null sender and null
        /// args, so subscribers must move to the UI thread themselves before touching views.
        /// </summary>
        public event EventHandler NotifyDataSetChangedEnded;
        /// <summary>
        /// Reused for the active tab, so that tab keeps one fragment instance while the other tabs
        /// are rebuilt on every GetItem call.
        /// </summary>
        public global::Android.Support.V4.App.Fragment CurrentJobFragment { get; set; }
        public IEnumerable<PorterJob> ScheduledJobs { get; set; }
        public IEnumerable<PorterJob> OnHoldJobs { get; set; }
        public readonly string[] TabTitles = { "Active", "Scheduled" };
        /// <summary>
        /// Default layout is Active at 0 and Scheduled at 1, with OnHold sharing 1; the constructor
        /// moves Scheduled to 2 when the on-hold tab exists and puts Messages right after
        /// Scheduled.
        /// </summary>
        int ActiveTapPos = 0;
        int ScheduledTapPos = 1;
        int OnHoldTapPos = 1;
        int MessagesPos = 2;

        Dictionary<string, global::Android.Support.V4.App.Fragment> FragmentsDic = new Dictionary<string, global::Android.Support.V4.App.Fragment>();

        public ViewPagerAdapter(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Example: with both UseConcurrentTasks and UsePorterMessages set, titles become Active,
        /// On Hold, Scheduled, Messages with positions 0, 1, 2 and 3; with only UsePorterMessages
        /// set they are Active, Scheduled, Messages at 0, 1 and 2.
        /// </summary>
        public ViewPagerAdapter(Context context, global::Android.Support.V4.App.FragmentManager fm) : base(fm)
        {
            TabTitles = new string[] { "Active", "Scheduled" }; ;
            ScheduledTapPos = 1;
            OnHoldTapPos = 1;
            MessagesPos = 2;
            FragmentsDic = new Dictionary<string, global::Android.Support.V4.App.Fragment>();
            this.context = context;
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UseConcurrentTasks))
            {
                // Inserting On Hold at index 1 matches the unchanged OnHoldTapPos of 1, which is
                // why only ScheduledTapPos moves here.
                TabTitles = new string[] { "Active", "On Hold", "Scheduled" }; ;
                ScheduledTapPos = 2;
            }

            // Runs after the concurrent-tasks branch so Messages is appended after whichever title
            // list was chosen and its position follows the final Scheduled position.
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UsePorterMessages))
            {
                List<string> TabTitlesList = TabTitles.ToList();
                TabTitlesList.Add("Messages");
                TabTitles = TabTitlesList.ToArray();
                MessagesPos = ScheduledTapPos + 1;
            }

            Bundle args = new Bundle();
            FragmentsDic.Add("ScheduledJobsNoJobs", new JobAwaitingScheduledFragment());

            args = new Bundle();
            args.PutString("ScheduledJobs", SerializationHelper.Instance.SerializeObjectJson(ScheduledJobs));
            FragmentsDic.Add("ScheduledJobs", new SceduledJobsFragment { Arguments = args });

            args = new Bundle();
            FragmentsDic.Add("OnHoldNoJobs", new JobAwaitingAllocationOnHoldFragment());

            args = new Bundle();
            args.PutString("OnHoldJobs", SerializationHelper.Instance.SerializeObjectJson(OnHoldJobs));
            FragmentsDic.Add("OnHold", new OnHoldJobsFragment { Arguments = args });

            FragmentsDic.Add("Messages", new MessagesFragment());

            FragmentsDic.Add("AwaitingJobAllocation", new JobAwaitingAllocationFragment());
        }

        /// <summary>
        /// Count follows the title array, so the number of pages is 2, 3 or 4 depending on the two
        /// flags.
        /// </summary>
        public override int Count
        {
            get
            { return TabTitles.Length; }
        }

        /// <summary>
        /// Returning PositionNone makes the state pager treat every existing page as gone on
        /// NotifyDataSetChanged, so GetItem runs again and each tab is rebuilt from the current
        /// ScheduledJobs and OnHoldJobs.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object itemObject)
        {
            return PositionNone;
        }

        /// <summary>
        /// Positions are tested in a fixed order: scheduled first, then on hold, then messages,
        /// with anything else treated as the active tab. When concurrent tasks are off, both
        /// scheduled and on-hold positions are 1, and the first test wins, so position 1 shows the
        /// scheduled list.
        /// </summary>
        public override global::Android.Support.V4.App.Fragment GetItem(int position)
        {
            if (position == ScheduledTapPos)
            {
                Bundle args = new Bundle();
                // Null and empty lists both lead to the placeholder fragment, which receives its
                // caption and a flag through the Bundle instead of a job list.
                if (ScheduledJobs == null || !ScheduledJobs.Any())
                {
                    args.PutString("TitleText", "No scheduled Tasks are available\nAwaiting for Tasks Allocation");
                    args.PutBoolean("IsSchedule", true);
                    return new JobAwaitingScheduledFragment() { Arguments = args };
                }
                else
                {
                    // Jobs cross to the fragment as a JSON string in the Bundle;
                    // SceduledJobsFragment.OnCreate deserializes it under the same key.
                    args.PutString("ScheduledJobs", SerializationHelper.Instance.SerializeObjectJson(ScheduledJobs));
                    return new SceduledJobsFragment { Arguments = args };
                }
            }
            else if (position == OnHoldTapPos)
            {
                Bundle args = new Bundle();
                if (OnHoldJobs == null || OnHoldJobs.Count() == 0)
                {
                    args.PutString("TitleText", "No On Hold Tasks are available");
                    args.PutBoolean("IsOnHold", true);
                    return new JobAwaitingAllocationOnHoldFragment() { Arguments = args };
                }
                else
                {
                    args.PutString("OnHoldJobs", SerializationHelper.Instance.SerializeObjectJson(OnHoldJobs));
                    return new OnHoldJobsFragment { Arguments = args };
                }
            }
            else if (position == MessagesPos)
            {
                return new MessagesFragment();
            }
            else
            {
                // Created lazily on first request and then handed back on every later call for the
                // active position.
                if (CurrentJobFragment == null)
                {
                    CurrentJobFragment = new JobAwaitingAllocationFragment();
                }
                return CurrentJobFragment;
            }
        }

        /// <summary>
        /// The visible caption is the custom view from GetTabView, so the pager title is just a
        /// single space.
        /// </summary>
        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            if (position == ScheduledTapPos)
            {
                // Copying the delegate first keeps the null check and the later call on the same
                // handler list even if subscribers change during the 200 ms wait.
                var handler = NotifyDataSetChangedEnded;
                if (handler != null)
                {
                    // The delay lets the pager finish its refresh before subscribers run; the call
                    // happens on a thread-pool thread, not the UI thread.
                    System.Threading.Tasks.Task.Run(async () =>
                    {
                        await System.Threading.Tasks.Task.Delay(200);
                        handler(null, null);
                    });
                }
            }

            return new Java.Lang.String(" ");
        }

        /// <summary>
        /// Inflated without a parent, so the returned view is meant to be attached by the caller,
        /// typically as a custom tab view.
        /// </summary>
        public global::Android.Views.View GetTabView(int position)
        {
            TextView tv = (TextView)LayoutInflater.From(this.context).Inflate(Resource.Layout.item_tab_layout, null);
            // No current job is passed, so an active tab built here shows only its plain title
            // without due-time text.
            UpdateTapTitle(null, tv, position);
            return tv;
        }

        /// <summary>
        /// Example: with three scheduled jobs and Scheduled at position 2 the caption reads
        /// "Scheduled (3)"; a null list counts as 0.
        /// </summary>
        public string GetScheduledTabsTitle()
        {
            int scheduledCount = ScheduledJobs == null ? 0 : ScheduledJobs.Count();
            return string.Format("{0} ({1})", TabTitles.ElementAt(ScheduledTapPos), scheduledCount);
        }

        public string GetMessagesTitle()
        {
            // The count comes from every PorterMessage stored by DataManager, not from a list held
            // by this adapter.
            int CountMessages = DataManager.Instance.GetItems<PorterMessage, long>().Count();
            return string.Format("{0} ({1})", TabTitles.ElementAt(MessagesPos), CountMessages);
        }

        public string GetOnHoldTapTitle()
        {
            int onHoldCount = OnHoldJobs == null ? 0 : OnHoldJobs.Count();
            return string.Format("{0} ({1})", TabTitles.ElementAt(OnHoldTapPos), onHoldCount);
        }

        /// <summary>
        /// Captions are assigned in layers: plain title, then any count title matching the
        /// position, then the switch, which can override them. With scheduled and on-hold both at
        /// 1, the on-hold text is written second but the switch's scheduled case comes first and
        /// writes the scheduled title back.
        /// </summary>
        public void UpdateTapTitle(PorterJob CurrentJob, TextView TabTextView, int TapPos)
        {
            try
            {
                // A null view is skipped silently, which lets callers pass a tab view that may not
                // exist yet.
                if (TabTextView == null)
                    return;

                TabTextView.SetTextColor(Color.Black);
                TabTextView.Text = TabTitles.ElementAt(TapPos);

                if (TapPos == ScheduledTapPos)
                {
                    TabTextView.Text = GetScheduledTabsTitle();
                }

                if (TapPos == OnHoldTapPos)
                {
                    TabTextView.Text = GetOnHoldTapTitle();
                }

                if (TapPos == MessagesPos)
                {
                    TabTextView.Text = GetMessagesTitle();
                }

                // Case guards compare against the instance positions because they are fields
                // rather than constants; the first matching case runs.
                switch (TapPos)
                {
                    case int n when (n == ActiveTapPos):
                        // The active tab keeps its plain title when no current job is supplied.
                        if (CurrentJob != null)
                        {
                            string ActiveOverdueValue = DataManager.Instance.GetIsActiveTaskOverdue(CurrentJob);
                            string ActiveCloseToEndValue = DataManager.Instance.ActiveCloseToEndValue(CurrentJob);
                            SetActiveTaskFormatedTitle(TabTextView, ActiveOverdueValue, ActiveCloseToEndValue);
                        }
                        break;
                    case int n when (n == ScheduledTapPos):
                        SetSheduledTasksFormatedTitle(TabTextView);
                        break;
                    case int n when (n == OnHoldTapPos):
                        SetOnHoldTasksFormatedTitle(TabTextView);
                        break;
                }
            }
            catch (Java.Lang.Exception EX)
            {
                // Only Java exceptions are caught and logged here.
                LoggingHelper.Log(EX, LoggingHelper.Type.Exception);
            }
        }

        void SetSheduledTasksFormatedTitle(TextView TabTextView)
        {
            TabTextView.Text = GetScheduledTabsTitle();
            TabTextView.SetTextColor(Color.Black);
        }

        void SetOnHoldTasksFormatedTitle(TextView TabTextView)
        {
            int onHoldCount = OnHoldJobs == null ? 0 : OnHoldJobs.Count();
            TabTextView.Text = string.Format("{0} ({1})", TabTitles.ElementAt(OnHoldTapPos), onHoldCount);
            TabTextView.SetTextColor(Color.Black);
        }

        /// <summary>
        /// The title is rebuilt from empty using spans so parts of one caption can have different
        /// colors. The overdue value takes priority over the close-to-end value; if both are empty
        /// only the black title remains.
        /// </summary>
        void SetActiveTaskFormatedTitle(TextView TabTextView, string ActiveOverdueValue, string ActiveCloseToEndValue)
        {
            TabTextView.Text = string.Empty;

            SpannableString InititalText = new SpannableString(TabTitles.ElementAt(ActiveTapPos));
            InititalText.SetSpan(new ForegroundColorSpan(Color.Black), 0, InititalText.Length(), SpanTypes.ExclusiveExclusive);
            TabTextView.Append(InititalText);

            if (!string.IsNullOrEmpty(ActiveOverdueValue))
            {
                // ActiveOverdueValue has to be an integer string in minutes; a positive value
                // means time remains, and zero or negative means the task is late.
                int overdue = int.Parse(ActiveOverdueValue);
                SpannableString dueText;

                // Example: "5" gives " (Due in 5 min)", while "-3" gives " (Past due 3 min)"
                // through Math.Abs; "0" falls to the past-due wording as "Past due 0 min".
                if (overdue > 0)
                    dueText = new SpannableString(string.Format(" (Due in {0} min)", ActiveOverdueValue));
                else
                    dueText = new SpannableString(string.Format(" (Past due {0} min)", Math.Abs(overdue)));

                // Spans split the suffix into three parts: the leading space and bracket, the
                // minutes text, and the closing bracket. For " (Due in 5 min)", length 15,
                // characters 0 to 2 are black, 2 to 14 red and 14 to 15 black.
                dueText.SetSpan(new ForegroundColorSpan(Color.Black), 0, 2, SpanTypes.ExclusiveExclusive);
                dueText.SetSpan(new ForegroundColorSpan(Color.Red), 2, dueText.Length() - 1, SpanTypes.ExclusiveExclusive);
                dueText.SetSpan(new ForegroundColorSpan(Color.Black), dueText.Length() - 1, dueText.Length(), SpanTypes.ExclusiveExclusive);
                TabTextView.Append(dueText);
            }
            else if (!string.IsNullOrEmpty(ActiveCloseToEndValue))
            {
                // The close-to-end value is shown as given without parsing and uses the same
                // three-part span layout in orange-red.
                SpannableString dueText = new SpannableString(string.Format(" (Due in {0} min)", ActiveCloseToEndValue));
                dueText.SetSpan(new ForegroundColorSpan(Color.Black), 0, 2, SpanTypes.ExclusiveExclusive);
                dueText.SetSpan(new ForegroundColorSpan(Color.OrangeRed), 2, dueText.Length() - 1, SpanTypes.ExclusiveExclusive);
                dueText.SetSpan(new ForegroundColorSpan(Color.Black), dueText.Length() - 1, dueText.Length(), SpanTypes.ExclusiveExclusive);
                TabTextView.Append(dueText);
            }
        }
    }

    #endregion

    #region SceduledJobsFragment

    /// <summary>
    /// The list is built in InitInterfaceViews from jobs unpacked in OnCreate, and a shared timer
    /// keeps row colors current while the list is visible.
    /// </summary>
    public class SceduledJobsFragment : RecycleViewFragmentController<SceduledJobsViewModel>
    {
        public IEnumerable<PorterJob> ScheduledJobs { get; set; }
        /// <summary>
        /// Static, so the adapter and the timer below belong to the type; the most recently
        /// initialised instance owns both, and every instance's UpdateDueTime works against that
        /// one adapter.
        /// </summary>
        static ScheduledJobsAdapter Source;
        protected static System.Timers.Timer DueTimeTimer { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                string ScheduledJobsJsonString = Arguments.GetString("ScheduledJobs");

                if (!string.IsNullOrEmpty(ScheduledJobsJsonString))
                {
                    // Jobs exist only when the Arguments carry a non-empty JSON string; otherwise
                    // ScheduledJobs stays null and no adapter or timer is created.
                    ScheduledJobs = SerializationHelper.Instance.DeserializeObjectJson<IEnumerable<PorterJob>>(ScheduledJobsJsonString);
                }
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // The attaching context is kept as the Controller, which the base controller class
            // uses for this fragment.
            Controller = context as Activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_sceduled_tasks_layout, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The timer is released with the fragment that started it last (its adapter is the
            // shared one), so it does not keep ticking for a fragment that is gone.
            if (Source != null && _recyclerView?.GetAdapter() == Source && DueTimeTimer != null)
            {
                DueTimeTimer.Stop();
                DueTimeTimer.Dispose();
                DueTimeTimer = null;
            }
        }

        public override void InitInterfaceViews()
        {
            base.InitInterfaceViews();
            
            View.StartAnimation(fadeIn);
            // A null or empty job list leaves the RecyclerView without an adapter and starts no
            // timer.
            if (ScheduledJobs != null && ScheduledJobs.Any())
            {
                // ToList gives the adapter its own list, so removing a rejected job from the
                // adapter does not remove it from ScheduledJobs.
                Source = new ScheduledJobsAdapter(ScheduledJobs.ToList(), this);
                _recyclerView.SetAdapter(Source);

                // The timer is started only after Source is assigned, because UpdateDueTime
                // returns at once while Source is null.
                InitDueTimeUpdateTimer();
            }
        }

        internal void InitDueTimeUpdateTimer()
        {
            if (DueTimeTimer != null)
            {
                // to stop if it is currently running.
                DueTimeTimer.Stop();
            }

            // The 1000 ms interval means each job's due state is re-read from DataManager once per
            // second.
            DueTimeTimer = new System.Timers.Timer(1000);
            // Elapsed fires on a thread-pool thread, which is why UpdateDueTime hands its work to
            // the UI thread.
            DueTimeTimer.Elapsed += (sender, e) => UpdateDueTime();
            DueTimeTimer.Start();
        }

        /// <summary>
        /// Jobs move through LastDueInStatus values 0 (initial), 1 (close to end) and 2 (overdue),
        /// only upward. Each move calls NotifyItemChanged once for that row, which rebinds it and
        /// lets SetOverdueColor repaint it.
        /// </summary>
        internal void UpdateDueTime()
        {
            if (Source == null || ScheduledJobs == null || !ScheduledJobs.Any()) return;

            // The counter is the job's index in ScheduledJobs, used as the adapter row position,
            // which matches the adapter order set in InitInterfaceViews.
            int counter = 0;

            // RecyclerView notifications have to run on the UI thread, so the loop is posted there
            // and the counter is advanced inside it.
            Activity.RunOnUiThread(() =>
            {
                foreach (PorterJob SelectedJob in ScheduledJobs)
                {
                    string ActiveOverdueValue = DataManager.Instance.GetIsActiveTaskOverdue(SelectedJob);
                    string ActiveCloseToEndValue = DataManager.Instance.ActiveCloseToEndValue(SelectedJob);

                    if (!string.IsNullOrEmpty(ActiveOverdueValue) || !string.IsNullOrEmpty(ActiveCloseToEndValue))
                    {
                        // will change color only once when value is changed because of performance issues.
                        // initial state is 0, overdue state is 2.
                        if (SelectedJob.LastDueInStatus == 0)
                        {
                            // Example: a job first seen overdue goes straight from 0 to 2 with one
                            // refresh; a job first close to end goes to 1, and when it later
                            // becomes overdue the branch below moves it to 2 with a second
                            // refresh, after which no more refreshes happen for it.
                            if (!string.IsNullOrEmpty(ActiveOverdueValue))
                                SelectedJob.LastDueInStatus = 2;
                            else
                                SelectedJob.LastDueInStatus = 1;

                            // update adaptor interface to view new due time.
                            Source.NotifyItemChanged(counter);
                        }
                        else if (SelectedJob.LastDueInStatus == 1 && !string.IsNullOrEmpty(ActiveOverdueValue))
                        {
                            SelectedJob.LastDueInStatus = 2;
                            Source.NotifyItemChanged(counter);
                        }
                    }

                    // Counted for every job, including jobs with no due value, so the index stays
                    // matched to the row.
                    counter++;
                }
            });

        }
    }

    #endregion

    #region ScheduledJobsAdapter

    /// <summary>
    /// The click event reports row positions to subscribers, and the reject link on each row opens
    /// the dialog flow that edits Items and notifies the fragment.
    /// </summary>
    public class ScheduledJobsAdapter : global::Android.Support.V7.Widget.RecyclerView.Adapter
    {
        #region Variables
        /// <summary>
        /// Row positions index straight into this list, so removals must be followed by
        /// NotifyDataSetChanged, as both reject paths do.
        /// </summary>
        public List<PorterJob> Items;
        public int ActionsCategory;

        public event EventHandler<int> ItemClick;
        SceduledJobsFragment parrent;
        /// <summary>
        /// Captured in OnCreateViewHolder and used as the context and parent when inflating the
        /// custom-reason dialog, so that dialog needs at least one view holder to have been
        /// created.
        /// </summary>
        global::Android.Views.ViewGroup parentVG { get; set; }
        #endregion

        public ScheduledJobsAdapter(List<PorterJob> items, SceduledJobsFragment parrent)
        {
            Items = items;
            this.parrent = parrent;
        }

        public override int ItemCount
        {
            get { return Items.Count; }
        }

        public override global::Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            parentVG = parent;
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.item_taskview_layout, parent, false);
            // The holder calls OnClick with its adapter position at click time, which raises
            // ItemClick.
            return new ScheduledTasks_ItemHolder(itemView, OnClick);
        }

        public override void OnBindViewHolder(global::Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as ScheduledTasks_ItemHolder;
            PorterJob model = Items.ElementAt(position);

            // The HTML overload with a mode flag exists from Android N; older versions use the
            // single-argument overload.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                viewHolder.DescriptionTextView.TextFormatted = global::Android.Text.Html.FromHtml(GetDescriptionFromJob(model), FromHtmlOptions.ModeLegacy);
            }
            else
            {
                viewHolder.DescriptionTextView.TextFormatted = global::Android.Text.Html.FromHtml(GetDescriptionFromJob(model));
            }

            SetOverdueColor(viewHolder, model);

            // The tag carries the position at bind time together with the holder, so the shared
            // click handler can find the job and the row root without a closure per row.
            viewHolder.RejectTextView.Tag = new TagParamsObject() { position = position, ViewHolder = viewHolder };
            // Removing before adding keeps a recycled holder from gaining one more handler per
            // bind, so each tap opens a single dialog.
            viewHolder.RejectTextView.Click -= RejectTextView_Click;
            viewHolder.RejectTextView.Click += RejectTextView_Click;
        }

        /// <summary>
        /// The color is reset to black first because recycled holders may still carry red or orange
        /// from an earlier job. Overdue wins over close to end, matching the tab caption rules.
        /// </summary>
        void SetOverdueColor(ScheduledTasks_ItemHolder viewHolder, PorterJob model)
        {
            viewHolder.DescriptionTextView.SetTextColor(Color.Black);

            string ActiveOverdueValue = DataManager.Instance.GetIsActiveTaskOverdue(model);
            string ActiveCloseToEndValue = DataManager.Instance.ActiveCloseToEndValue(model);
            if (!string.IsNullOrEmpty(ActiveOverdueValue))
            {
                viewHolder.DescriptionTextView.SetTextColor(Color.Red);
            }
            else if (!string.IsNullOrEmpty(ActiveCloseToEndValue))
            {
                viewHolder.DescriptionTextView.SetTextColor(Color.OrangeRed);
            }
        }

        /// <summary>
        /// Builds HTML with bold labels separated by line breaks. Task Number is used when present,
        /// otherwise the task id; bed numbers and patient name appear only when non-empty, and the
        /// ready time only alongside a patient name. On an exception the text built so far is
        /// returned after logging.
        /// </summary>
        string GetDescriptionFromJob(PorterJob job)
        {
            string description = string.Empty;

            try
            {
                if (!job.TaskNumber.HasValue)
                {
                    description += string.Format("<b>Task Id: </b>{0}", job.pkJobTaskId);
                }
                else
                {
                    description += string.Format("<b>Task Number: </b>{0}", job.TaskNumber);

                }

                description += "<br/>" + string.Format("<b>Description: </b>{0}", job.taskDescription);
                description += "<br/>" + string.Format("<b>Pickup: </b>{0}", job.PickupFromLocation);

                if (!string.IsNullOrEmpty(job.pickupBedNumber))
                {
                    description += "<br/>" + string.Format("<b>Pickup Bed Number: </b>{0}", job.pickupBedNumber);
                }

                // Times use month name, day and 24-hour time, e.g. "March 05, 9:07:30".
                description += "<br/>" + string.Format("<b>Time: </b>{0}", job.taskStartTime.ToString("MMMM dd, H:mm:ss"));
                description += "<br/>" + string.Format("<b>Priority: </b>{0}", job.Priority);
                description += "<br/>" + string.Format("<b>Task Type: </b>{0}", job.JobType);
                description += "<br/>" + string.Format("<b>Delivery: </b>{0}", job.DeliverToLocation);

                if (!string.IsNullOrEmpty(job.deliveryBedNumber))
                {
                    description += "<br/>" + string.Format("<b>Delivery Bed Number: </b>{0}", job.deliveryBedNumber);
                }

                if (!string.IsNullOrEmpty(job.PatientName))
                {
                    description += "<br/>" + string.Format("<b>Patient Name: </b>{0}", job.PatientName);

                    if (job.DT_PatientReadyTime.HasValue)
                    {
                        description += "<br/>" + string.Format("<b>Patient Ready Time: </b>{0}", job.DT_PatientReadyTime.Value.ToString("MMMM dd, H:mm:ss"));
                    }
                }
            }
            catch (Exception EX)
            {
                LoggingHelper.Log(EX, LoggingHelper.Type.Exception);
            }
            return description;
        }

        /// <summary>
        /// Inherits Java.Lang.Object so an instance can be stored in a view's Tag.
        /// </summary>
        private class TagParamsObject : Java.Lang.Object
        {
            public ScheduledTasks_ItemHolder ViewHolder { get; set; }
            public int position { get; set; }
        }

        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

        void RejectTextView_Click(object sender, EventArgs e)
        {
            TextView RejectText = sender as TextView;

            if (RejectText == null) return;

            // The tag is set in OnBindViewHolder, so a view not yet bound has no tag and the click
            // is ignored.
            var TagParameters = (TagParamsObject)RejectText.Tag;
            if (TagParameters == null) return;

            PorterJob SelectedJob = Items.ElementAt(TagParameters.position);

            ShowRejectDialog(TagParameters.ViewHolder.RootView, SelectedJob);
        }

        /// <summary>
        /// Shows a non-cancelable list of reject reasons from the view model. Reasons marked
        /// allowCustomReason open a second dialog for typed text; any other reason rejects the job
        /// at once with an empty comment.
        /// </summary>
        void ShowRejectDialog(LinearLayout RootView, PorterJob SelJob)
        {
            JobsAllocationViewModel ViewModel = new JobsAllocationViewModel();

            View InflatedView = LayoutInflater.From(RootView.Context).Inflate(Resource.Layout.activity_itemselection_layout, RootView, false);
            ItemSelectionView LocView = InflatedView.FindViewById<ItemSelectionView>(Resource.Id.itemSelectionView);
            // The same reason list is kept for the lookup in the Choose handler, so the selected
            // item id is matched against exactly the items shown.
            var TaskRejectReasons = ViewModel.GetTaskRejectReason();
            var CheckboxItems = LocView.GetCheckboxItems<TaskRejectReason, int>(TaskRejectReasons);
            LocView.SetCustomAdapterItems(CheckboxItems, new Adapters.ExpandableCheckBoxAdapter(CheckboxItems));
            LocView.SetTitle("Select a reject reason");
            LocView.HideSelectionButtons(false);

            global::Android.Support.V7.App.AlertDialog.Builder CustomDialogBuilder = new global::Android.Support.V7.App.AlertDialog.Builder(parrent.Activity);
            CustomDialogBuilder.SetCancelable(false);
            CustomDialogBuilder.SetView(InflatedView);
            global::Android.Support.V7.App.AlertDialog _dialog = CustomDialogBuilder.Create();

            LocView.ButtonCancel.Click += (sender, e) =>
            {
                _dialog.Dismiss();
            };

            LocView.ButtonChoose.Click += (sender, e) =>
            {
                PorterTracking.Core.CheckBox_ListItem rejectReason = LocView.GetSelectedItem();

                // Without a selection a message is shown and the dialog stays open.
                if (rejectReason == null)
                {
                    parrent.ShowDialog("Please select reason for rejecting the job");
                    return;
                }
                _dialog.Dismiss();

                // SingleOrDefault returns null when no reason has that id and throws if two
                // reasons share it.
                TaskRejectReason selRejectReason = TaskRejectReasons.SingleOrDefault(x => x.Id == rejectReason.pkItemId);
                if (selRejectReason != null && selRejectReason.allowCustomReason)
                {
                    RejectJobWithCustomReason(rejectReason.pkItemId, SelJob, ViewModel);
                }
                else
                {
                    try
                    {
                        // The row is removed and the list refreshed before the rejection is sent,
                        // so the job leaves the screen even if sending fails.
                        Items.Remove(SelJob);
                        NotifyDataSetChanged();
                    }
                    catch (Exception EX)
                    {
                        LoggingHelper.Log(EX, LoggingHelper.Type.Exception);
                    }

                    // The online flag comes from the fragment, and the view model is given it with
                    // the job and reason id.
                    ViewModel.RejectTask(SelJob, rejectReason.pkItemId, "", parrent.IsOnline());

                    parrent.RefreshView(true);
                }
            };
            _dialog.Show();
        }

        /// <summary>
        /// The comment dialog inflates against parentVG, so it relies on OnCreateViewHolder having
        /// run. Confirming repeats the same steps as the plain reject path: remove, notify, send
        /// with the typed reason, refresh, then close.
        /// </summary>
        public void RejectJobWithCustomReason(long pkItemId, PorterJob SelJob, JobsAllocationViewModel ViewModel)
        {
            View InflatedView = LayoutInflater.From(parentVG.Context).Inflate(Resource.Layout.item_customrejectreason_layout, parentVG, false);
            TextView taskRejectReason =  InflatedView.FindViewById<TextView>(Resource.Id.TaskRejectReason);
            EditText CommentBox = InflatedView.FindViewById<EditText>(Resource.Id.CommentBox);
            Button ButtonYes = InflatedView.FindViewById<Button>(Resource.Id.ButtonYes);
            Button ButtonNO = InflatedView.FindViewById<Button>(Resource.Id.ButtonNO);

            CommentBox.Hint = "Enter reject reason";
            taskRejectReason.Text = "Reject Reason";

            global::Android.Support.V7.App.AlertDialog.Builder CustomDialogBuilder = new global::Android.Support.V7.App.AlertDialog.Builder(parrent.Activity);
            CustomDialogBuilder.SetCancelable(false);
            CustomDialogBuilder.SetView(InflatedView);
            global::Android.Support.V7.App.AlertDialog _dialog = CustomDialogBuilder.Create();

            ButtonNO.Click += (sender, e) =>
            {
                _dialog.Dismiss();
            };

            ButtonYes.Click += (sender, e) =>
            {
                string reason = CommentBox.Text;
                // A blank or whitespace-only comment is ignored and the dialog stays open until
                // text is entered or No is pressed.
                if (string.IsNullOrEmpty(reason.Trim())) return;

                try
                {
                    Items.Remove(SelJob);
                    this.NotifyDataSetChanged();
                }
                catch (Exception EX)
                {
                    LoggingHelper.Log(EX, LoggingHelper.Type.Exception);
                }

                ViewModel.RejectTask(SelJob, pkItemId, reason, parrent.IsOnline());

                parrent.RefreshView(true);

                // Dismissal comes last, so the dialog closes only after the job is removed and the
                // rejection is sent.
                _dialog.Dismiss();
            };

            _dialog.Show();
        }
    }

    #endregion

    #region ScheduledTasks_ItemHolder

    public class ScheduledTasks_ItemHolder : global::Android.Support.V7.Widget.RecyclerView.ViewHolder
    {

        public LinearLayout RootView { get; set; }
        public TextView DescriptionTextView { get; set; }
        public TextView RejectTextView { get; set; }

        public ScheduledTasks_ItemHolder(View itemView, Action<int> listener) : base(itemView)
        {
            RootView = itemView.FindViewById<LinearLayout>(Resource.Id.todoItemRootView);
            DescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.ScheduledTasks_description);
            RejectTextView = itemView.FindViewById<TextView>(Resource.Id.ScheduledTasks_reject);
            // AdapterPosition is read when the click happens, not when the holder is created, so
            // it follows the row after insertions and removals.
            itemView.Click += (sender, e) => listener(AdapterPosition);

        }

    }

    #endregion

    #region FirebaseIdService

    /// <summary>
    /// The intent filter registers this service for instance-ID token refresh broadcasts.
    /// </summary>
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    class FirebaseIdService : FirebaseInstanceIdService
    {
        // Runs when the messaging token changes. The new token is sent to the server for the
        // signed-in user, and failures are only logged.
        public override void OnTokenRefresh()
        {
            base.OnTokenRefresh();

            try
            {
                LoggingHelper.Log("Refreshed Token received", LoggingHelper.Type.Info);

                // With no session there is no user id, so the refreshed token is not sent from
                // here.
                if(DataManager.Instance.Session != null)
                {
                    long PorterUserId = DataManager.Instance.Session.pkUserId;
                    DataManager.Instance.mSynch.UpdateResourceFMCToken_Async(true, PorterUserId, FirebaseInstanceId.Instance.Token);
                    LoggingHelper.Log("Token updated online through UpdateResourceFMCToken", LoggingHelper.Type.Info);
                }

            }
            catch(Exception EX)
            {
               LoggingHelper.Log(EX, LoggingHelper.Type.Exception);
            }
        }
    }

    #endregion
}
