using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using PorterTracking.Android.Adapters;
using PorterTracking.Core.Models;

namespace PorterTracking.Android.Abstract
{
    /// <summary>
    /// Implemented by fragments that want to take the back press before the fragment goes back.
    /// </summary>
    public interface IFragmentBackButton
    {
        /// <summary>
        /// Retorne true se quiser fazer algo antes de voltar o fragmento (fechar dialogo, etc)
        /// </summary>
        bool ShouldHandleBackButton();
    }
    /// <summary>
    /// Contract between the ticket message list view and its presenter.
    /// </summary>
    public interface IMessages
    {
        /// <summary>
        /// The view side: it shows a ticket's chat messages and keeps the newest one in sight.
        /// </summary>
        public interface View
        {
            /// <summary>
            /// Notify library a new message has been set on the Tickets/Messages section.
            /// </summary>
            /// <param name="position">
            /// Index of the newly added message on the list of current Ticket messages (Ticket.ChatObjects)
            /// </param>
            void NotifyAdapterObjectAdded(int position);

            /// <summary>
            /// Used to ensure the latest messages on the Ticket are displayed and visible to the end user. <br />
            /// Typically called to force the list of messages (<b>"Ticket.ChatObjects"</b>) to display the last registered message during Ticket load, after the user sends a new message, after the user swipes to refresh the data, etc.
            /// </summary>
            void ScrollChatDown();
        }
    
        /// <summary>
        /// The presenter side: it holds the selected ticket and its chat objects, and sends new
        /// user messages on to the service layer.
        /// </summary>
        public interface Presenter
        {
            /// <summary>
            /// Attach selected ticket to the presenter
            /// </summary>
            void AttachView(View view);

            /// <summary>
            /// <br />Returns the current Ticket active on the attached Presenter.<br />

            /// <br />Ticket is the Ticket selected on the ticket list view.<br />

            /// <br />Value is set once the user selects/clicks the desired ticket on the ticket's list view.<br />

            /// </summary>
            TicketObject GetTicket();

            /// <summary>
            /// Returns list of ChatObjects to the presenter
            /// </summary>
            List<ChatObjectBase> GetChatObjects();

            /// <summary>
            /// Triggered when the user hits "Enter" or "Done" on the "Enter Message" TextBox. <br />
            /// Finalises the chat object and sends the ticket information to the Service Layer via the library.
            /// </summary>
            /// <param name="inputText">
            /// Represents the message inputted by the user to the chat. <br />
            /// </param>
            void OnEditTextActionDone(string inputText);
        }
    }
}
