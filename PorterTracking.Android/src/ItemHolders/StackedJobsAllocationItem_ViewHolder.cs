/*
 * Defines view holders for two kinds of list. One is a stacked job allocation row showing task id,
 * start, destination, status and an arrow indicator. The others are three kinds of log-job form
 * field: an option picker, a date-time field and a free text input. Each holder looks up its views
 * by id once and forwards row taps with the AdapterPosition read at tap time. Filling the views
 * and acting on taps is left to the adapters.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace PorterTracking.Android.ItemHolders
{
    public class StackedJobsAllocationItem_ItemsHolder : RecyclerView.ViewHolder
    {
        public TextView TaskIdTextView { get; set; }
        public TextView StartTextView { get; set; }
        public TextView DestinationTextView { get; set; }
        public TextView StatusTextView { get; set; }
        public ImageView ArrowIndicatorImageView { get; set; }

        public StackedJobsAllocationItem_ItemsHolder(View itemView, Action<int> listener) : base(itemView)
        {
            TaskIdTextView = itemView.FindViewById<TextView>(Resource.Id.textview_task);
            StartTextView = itemView.FindViewById<TextView>(Resource.Id.text_start);
            DestinationTextView = itemView.FindViewById<TextView>(Resource.Id.text_destination);
            StatusTextView = itemView.FindViewById<TextView>(Resource.Id.text_status);
            // The arrow image is only exposed here; its picture is chosen by whichever adapter
            // binds the row.
            ArrowIndicatorImageView = itemView.FindViewById<ImageView>(Resource.Id.arrowindicator);

            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }
    public class LogJobOptionList_ViewHolder : RecyclerView.ViewHolder
    {
        public TextView TitleTextView { get; set; }
        public TextView SelectOptionTextView { get; set; }
        public ImageView SelectOptionImageView { get; set; }


        public LogJobOptionList_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // All three log-job holders share the id title_textview for their label, so each form
            // layout must define it.
            TitleTextView = itemView.FindViewById<TextView>(Resource.Id.title_textview);
            SelectOptionTextView = itemView.FindViewById<TextView>(Resource.Id.text_selectoption);
            SelectOptionImageView = itemView.FindViewById<ImageView>(Resource.Id.image_selectoption);
            // The whole row forwards taps, not just the option text or image, so a tap anywhere
            // opens the same choice.
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }
    public class LogJobDateTime_ViewHolder : RecyclerView.ViewHolder
    {
        public TextView TitleTextView { get; set; }
        public TextView DateTimeTextView { get; set; }
        public ImageView CalendarImageView { get; set; }


        public LogJobDateTime_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            TitleTextView = itemView.FindViewById<TextView>(Resource.Id.title_textview);
            DateTimeTextView = itemView.FindViewById<TextView>(Resource.Id.text_datetime);
            CalendarImageView = itemView.FindViewById<ImageView>(Resource.Id.image_calendar);
            // As with the option row, tapping the calendar image or the text goes through the
            // single row listener.
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }
    public class LogJobTextInput_ViewHolder : RecyclerView.ViewHolder
    {
        public TextView TitleTextView { get; set; }
        public EditText InputEditText { get; set; }

        public LogJobTextInput_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            TitleTextView = itemView.FindViewById<TextView>(Resource.Id.title_textview);
            InputEditText = itemView.FindViewById<EditText>(Resource.Id.edit_messageinput);
            // The EditText handles its own touches for typing. The row listener receives taps on
            // the parts of the row outside it.
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }
}
