/*
 * Fragment telling the user that jobs are on hold while awaiting allocation, by showing a title in
 * the lblMessage text view after fading its view in. The title is the "TitleText" argument. It
 * falls back to the JobsOnHold string resource when there are no arguments or the value is missing
 * or empty.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using PorterTracking.Android.Adapters;
using PorterTracking.Core;

namespace PorterTracking.Android
{
	public class JobAwaitingAllocationOnHoldFragment : FragmentController<JobsAwaitingAllocationViewModel>
	{
		public string TitleText;
        public TextView Message { get; set; }
		public JobAwaitingAllocationOnHoldFragment()
		{ }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			TitleText = GetString(Resource.String.JobsOnHold);

			if (Arguments != null)
			{
				TitleText = Arguments.GetString("TitleText");
				if (string.IsNullOrEmpty(TitleText))
					TitleText = GetString(Resource.String.JobsOnHold);
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.Fragment_jobsawaitingallocation_onhold, container, false);
		}

		public override void InitInterfaceViews()
		{
			base.InitInterfaceViews();
			View.StartAnimation(fadeIn);
			// The label is looked up in the host activity; when it is not found, no title is set.
			Message = Activity.FindViewById<TextView>(Resource.Id.lblMessage);
			if (Message != null)
				Message.Text = TitleText;

		}
	}
}
