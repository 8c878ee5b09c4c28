/*
 * Messaging screen that switches one RecyclerView between a list of tickets and the conversation
 * of a single ticket. The static Source field holds whichever adapter is showing, and checks of
 * its type decide what the back button, incoming-message events and ticket deletion do. Opening a
 * ticket loads its messages, marks them seen and builds a MessagePresenter holding the ticket and
 * chat objects. Sending passes the text to the presenter, saves it through the view model and
 * hands it to the sync service. A new ticket can first be tied to an active task picked in a
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using PorterTracking.Android.Abstract;
using PorterTracking.Android.Adapters;
using PorterTracking.Android.Helpers;
using PorterTracking.Android.Presenter;
using PorterTracking.Core;
using PorterTracking.Core.Models;
using Android.Graphics.Drawables;
using System.Threading.Tasks;
using View = Android.Views.View;
using EditText = Android.Widget.EditText;
using TextView = Android.Widget.TextView;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Android.Support.V7.App;
using IBinder = Android.OS.IBinder;

namespace PorterTracking.Android
{
	public class MessagesFragment : RecycleViewFragmentController<MessagesViewModel>, Abstract.IMessages.View, IFragmentBackButton
    {
        private DynamicJobsActivity DynamicActivity { get { return Activity as DynamicJobsActivity; } }
		/// <summary>
		/// Static, so it is shared by every instance. It holds a TicketsAdapter in list mode and a
		/// MessagesAdapter in chat mode.
		/// </summary>
		private static RecyclerView.Adapter Source;

		/// <summary>
		/// Set only by OpenChat. Sending, scrolling and chat refresh all rely on it, so they belong
		/// to chat mode.
		/// </summary>
		private MessagePresenter Presenter;

		// The user input text field
		private EditText NewMessageBox;

		private ImageView SendButton;

		private CardView MessageBoxCard;

		private DataManager DM
		{
			get { return DataManager.Instance; }
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override void OnAttach(Context context)
        {
            base.OnAttach(context);
			Controller = context as Activity;
		}

		/// <summary>
		/// The back press is claimed only while a conversation is shown, where
		/// DynamicActivity_OnBackButtonPressed returns to the ticket list.
		/// </summary>
		public bool ShouldHandleBackButton()
		{
			if (Source != null && Source.GetType() == typeof(MessagesAdapter))
				return true;
			else
				return false;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.Fragment_messages, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
		}

		public override void RegisterEvents()
        {
			base.RegisterEvents();
			DM.mSynch.OnMessagesArrived += MSynch_OnMessagesArrived;
			// Each subscription here is removed again in UnregisterEvents, so a new one needs a
			// matching removal there.
			DynamicActivity.OnBackButtonPressed += DynamicActivity_OnBackButtonPressed;
		}

		public override void UnregisterEvents()
        {
			base.UnregisterEvents();
			DM.mSynch.OnMessagesArrived -= MSynch_OnMessagesArrived;
			DynamicActivity.OnBackButtonPressed -= DynamicActivity_OnBackButtonPressed;
		}

		public override void InitInterfaceViews()
		{
			base.InitInterfaceViews();

			MessageBoxCard = View.FindViewById<CardView>(Resource.Id.TextBoxCardView);
			NewMessageBox = View.FindViewById<EditText>(Resource.Id.newMessageEditText);
			SendButton = View.FindViewById<ImageView>(Resource.Id.sendButton);

			NewMessageBox.EditorAction += HandleEditorAction;

			SendButton.Click += SendButton_Click;

			View.StartAnimation(fadeIn);
			ShowTickets();
		}

		private async Task<bool> SendInternalMassage(string TheTextMessage)
		{
			var UserId = DM.Session.pkUserId;
		    var TicketId = Presenter.GetTicket().TicketId.ToString();
			var TaskId = Presenter.GetTicket().TaskId;

			// The message is saved through the view model first and then handed to the sync
			// service with the connectivity flag; that second call is not awaited.
			await ViewModel.SaveInternalMessage(TheTextMessage, UserId, TicketId, TaskId);
			DM.mSynch.SendInternalMessage_Async(IsOnline(), UserId, TicketId, TheTextMessage, TaskId);

			try
            {
				// Tab titles are refreshed on the UI thread. A failure there is only logged, and
				// the method still returns true.
				DynamicActivity.RunOnUiThread(() => { DynamicActivity.UpdateTapsTitles(); });
			}
			catch (Exception ex)
            {
				LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

			return true;
		}

		internal void CloseTicket(TicketObject ticket)
		{
			// Deleting a ticket needs a connection; offline the user only gets an alert.
			if (!IsOnline())
			{
				ShowAlertOK("No active internet connection detected. Please ensure the device has an active internet connection and try again.");
				return;
			}
          
			Action okClickAction = async () => { 
					try
					{
						// The row is removed and the adapter notified only in list mode. If the
						// ticket is not in Items, IndexOf gives -1 and RemoveAt throws; this is
						// logged and the delete below still runs.
						if (Source.GetType() == typeof(TicketsAdapter))
						{
							int index = ((TicketsAdapter)Source).Items.IndexOf(ticket);
							((TicketsAdapter)Source).Items.RemoveAt(index);
							Source.NotifyItemRemoved(index);
						}
					}
					catch (Exception ex)
                    {
						LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                    }
					await ViewModel.DeleteTicket(IsOnline(), ticket);
			};
			Action cancelAction = () => { return; };

			ShowAlertYesNoWithAction("Are you sure you want to delete this chat and all related messages?",
										okClickAction,
										cancelAction
										);
		}

		internal async void OpenTicket(TicketObject ticket)
		{
			// Only creating a ticket needs a connection; existing tickets open offline.
			if(ticket.IsCreateNewTicket && !IsOnline())
            {
				ShowAlertOK("No active internet connection detected. Please ensure the device has an active internet connection and try again.");
				return;
            }

			// When the activity has jobs, the user chooses. Yes picks a task before the chat
			// opens, and no opens the chat without a task.
			if (ticket.IsCreateNewTicket && DynamicActivity.HasJobs)
            {
				Action okClickAction = () => { SelectTaskAndOpenChat(ticket); };
				Action cancelAction = async () => { await OpenChat(ticket); };

				ShowAlertYesNoWithAction("Associate ticket with existing Job?", okClickAction, cancelAction);
			}
			else
				await OpenChat(ticket);
			
		}

		internal async void ShowTickets()
		{
			List<TicketObject> ticketsList = await ViewModel.GetTickets();

			Source = new TicketsAdapter(ticketsList, this);

			MessageBoxCard.Visibility = ViewStates.Gone;
			_recyclerView.SetAdapter(Source);

		}

		private async Task<bool> OpenChat(TicketObject Ticket)
		{
			string TheJobTitle = string.Empty;
			TicketObject TheTicket = Ticket;
			// A new ticket is opened as a fresh TicketObject built from the given one; an existing
			// ticket is used as is.
			if (Ticket.IsCreateNewTicket)
            {
				TheTicket = new TicketObject(Ticket);
            }
			else
            {
				TheTicket = Ticket;
            }

			if (Ticket.TaskId != null)
			{
				// E.g. TaskNumber null, TaskId 42 and description "Bed move" give "Ticket related
				// to job:\n42 - Bed move". The title is read from the passed ticket.
				var TaskNumOrId = Ticket.TaskNumber != null ? Ticket.TaskNumber.Value : Ticket.TaskId.Value;
				TheJobTitle = string.Format("Ticket related to job:\n{0} - {1}", TaskNumOrId, Ticket.TaskDescription);
			}

			var ChatList = await ViewModel.GetChatMessagesList(TheTicket);
			// Messages are fetched and then marked seen before the presenter is built from them.
			await ViewModel.SetMessagesAsSeen(TheTicket);
			Presenter = new MessagePresenter(TheJobTitle, TheTicket);
			Presenter.UpdateMessages(ChatList);
			Presenter.AttachView(this);

			// The old adapter is detached and the chat adapter swapped in. Then the list scrolls
			// to the newest message and the input box appears.
			_recyclerView.SetAdapter(null);

			Source = new MessagesAdapter(Presenter.GetChatObjects(), this);
			_recyclerView.SwapAdapter(Source, true);
			ScrollChatDown();
			MessageBoxCard.Visibility = ViewStates.Visible;

			return true;
		}

		internal async void SelectTaskAndOpenChat(TicketObject Ticket)
		{
			var inputView = LayoutInflater.Inflate(Resource.Layout.item_selection_layout, null);
            ItemSelectionView LocView = inputView.FindViewById<ItemSelectionView>(Resource.Id.LocSelectionComponent);
            if (LocView == null)
            {
                LoggingHelper.Log("Inside ShowChooseTaskDialog , LocView is null!", LoggingHelper.Type.Critical);
                return;
            }

			var items = new List<CheckBox_ListItem>();
			var TaskList = await ViewModel.GetActiveTasksLists();
			// i records each task's position in TaskList, which the Choose handler uses to map the
			// selected row back to its task.
			int i = 0;
			foreach (var task in TaskList)
			{
				string TaskLine = string.Empty;
				// The line names the task number when there is one, otherwise the task id.
				if (task.TaskNumber == null)
				{ 
					TaskLine = "Task Id: " + task.pkJobTaskId.ToString() +
					   "\nDescription: " + task.taskDescription;
				}
				else
				{
					TaskLine = "Task Number: " + task.TaskNumber.ToString() +
					   "\nDescription: " + task.taskDescription;
				}

				items.Add(new CheckBox_ListItem()
				{
					pkItemId = task.pkJobTaskId,
					Title = TaskLine,
					Index = i
				});
				i++;
			}
			LocView.SetAdapterItems(items, false);
			LocView.SetTitle("Select a Task");

			var mAlert = new AlertDialog.Builder(Activity);
			// The dialog is not cancelable, so only its Cancel and Choose buttons close it.
			mAlert.SetCancelable(false);
			mAlert.SetView(inputView);
			AlertDialog _dialog = mAlert.Create();

			LocView.ButtonCancel.Click += (sender, e) =>
			{
				_dialog.Dismiss();
			};

			LocView.ButtonChoose.Click += (sender, e) =>
			{
				var result = LocView.GetSelectedItem();
				// With nothing selected, the dialog stays open behind a prompt.
				if (result == null)
				{
					ShowAlertOK("Please select a task.");
					return;
				}
				var job = TaskList.ElementAt(result.Index);
				// The chosen task is written onto the given ticket before OpenChat, which builds
				// the chat title from these fields. OpenChat is not awaited, so the dialog closes
				// right away.
				Ticket.TaskId = job.pkJobTaskId;
				Ticket.TaskNumber = job.TaskNumber;
				Ticket.TaskDescription = job.taskDescription;
				OpenChat(Ticket);
				_dialog.Dismiss();
			};
			_dialog.Show();
		}

		private void SendButton_Click(object sender, EventArgs e)
		{
			// Sending needs a connection; offline nothing is sent and the typed text is kept.
			if (!IsOnline())
			{
				ShowAlertOK("No active internet connection detected. Please ensure the device has an active internet connection and try again.");
				return;
			}
			string message = NewMessageBox.Text;
			if (!string.IsNullOrEmpty(NewMessageBox.Text))
			{
				// The presenter gets the text first, then it is saved and synced, and the box is
				// cleared.
				Presenter.OnEditTextActionDone(message);
				SendInternalMassage(message);
                NewMessageBox.Text = string.Empty;
			}
		}

		private void HandleEditorAction(object sender, global::Android.Widget.TextView.EditorActionEventArgs e)
		{
			// Done or Next sends the message. Handled becomes true only when a message was
			// actually sent, so empty or offline cases keep the keyboard's default handling.
			e.Handled = false;
			if (e.ActionId == global::Android.Views.InputMethods.ImeAction.Done || e.ActionId == global::Android.Views.InputMethods.ImeAction.Next)
			{
				string message = NewMessageBox.Text;
                if (!string.IsNullOrEmpty(NewMessageBox.Text))
				{
					if (!IsOnline())
					{
						ShowAlertOK("No active internet connection detected. Please ensure the device has an active internet connection and try again.");
						e.Handled = false;
						return;
					}
					Presenter.OnEditTextActionDone(message);
					SendInternalMassage(message);
                    NewMessageBox.Text = string.Empty;
                    e.Handled = true;
				} else
					e.Handled = false;
			}
		}

		public void NotifyAdapterObjectAdded(int position)
		{
			// Tells whichever adapter Source currently holds that a row appeared at this position.
			Source.NotifyItemInserted(position);
		}

		public void ScrollChatDown()
        {
			// Scrolls to the last chat object; with 5 objects, the position is 4.
			_recyclerView.ScrollToPosition((int)Presenter.GetChatObjects().LongCount() - 1);
        }

		private void DynamicActivity_OnBackButtonPressed(object sender, EventArgs e)
		{
			// Back in chat mode reloads the ticket list; in list mode nothing happens here.
			if (Source.GetType() == typeof(MessagesAdapter))
			{
				ShowTickets();
			}
		}

		private void MSynch_OnMessagesArrived(object sender, EventArgs e)
		{
			// The sync event is marshalled onto the UI thread before Source is inspected or
			// changed.
			Controller.RunOnUiThread(() => {
				try
				{
					if (Source != null && Source.GetType() == typeof(TicketsAdapter))
					{
						ShowTickets();
					}
					else if (Source != null && Source.GetType() == typeof(MessagesAdapter))
					{
						// In chat mode, messages are fetched off the UI thread. The presenter,
						// adapter and scroll position are then updated back on the UI thread.
						Task.Factory.StartNew(async () =>
						{
							var ChatList = await ViewModel.GetChatMessagesList(Presenter.GetTicket());

							Controller.RunOnUiThread(() =>
							{
								Presenter.UpdateMessages(ChatList);
								Source.NotifyDataSetChanged();
								ScrollChatDown();
							});
						});
						
					}
				}
				catch (Exception ex)
				{					
					LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
				}
			});
		}


    }//class
}
