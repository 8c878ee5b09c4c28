/*
 * Holds the chat list of one ticket for a messages screen. The constructor seeds the list with
 * local entries, UpdateMessages later merges incoming messages into it by Id, and
 * OnEditTextActionDone appends typed input and tells the attached view to show it. The view reads
 * the same list instance through GetChatObjects, so every change here is visible to it.
 */
using System;
using Android.Content;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using PorterTracking.Core;
using PorterTracking.Core.Models;
using PorterTracking.Core.Models.Synch;
using System.Collections.Generic;
using System.Linq;

namespace PorterTracking.Android.Presenter
{
    public class MessagePresenter : Abstract.IMessages.Presenter
    {
        private TicketObject Ticket { get; set; }
        private string RelatedTaskMessage { get; set; }
        private List<ChatObjectBase> ChatObjects;
        private Abstract.IMessages.View view;
        public MessagePresenter(string RelatedTask, TicketObject TheTicket)
        {
            this.RelatedTaskMessage = RelatedTask;
            this.Ticket = TheTicket;
            this.UpdateMessages();
        }


        /// <summary>
        /// Seeds only when the list is null or empty, and the constructor passes no list, so only
        /// the seed entries exist until a list arrives. Example: holding id 7 and receiving ids {7,
        /// 9} adds 9 and removes any held message whose id is in neither, keeping system-generated,
        /// action and info entries. A null or empty list changes nothing.
        /// </summary>
        public void UpdateMessages(List<ChatObjectBase> ChatList = null)
        {
            //In the first load, we create all the initial sets of objects
            if (ChatObjects == null || !ChatObjects.Any())
            {
                ChatObjects = new List<ChatObjectBase>();
                ChatAction ChatHomeAction = new ChatAction() { Text = "Back to messages" };
                ChatObjects.Add(ChatHomeAction);

                // The info entry is added only when a related task text was given.
                if (!string.IsNullOrEmpty(RelatedTaskMessage))
                {
                    ChatInfo ChatMessageRelatedActiivity = new ChatInfo() { Text = RelatedTaskMessage };
                    ChatObjects.Add(ChatMessageRelatedActiivity);
                }

                ChatResponse ChatMessageHowCanWeHelp = new ChatResponse() { Text = "How can we help?", IsSystemGenerated = true };
                ChatObjects.Add(ChatMessageHowCanWeHelp);
            }

            //Once al the initial messages are created and we have a set of new updated messages, we process them here
            if (ChatList != null && ChatList.Any())
            {
                var NewChats = ChatList.Where(i => !ChatObjects.Any(si => si.Id.Equals(i.Id))).ToList();
                var DeleteChats = ChatObjects.Where(i => !i.IsSystemGenerated && i.GetChatType() != ChatObjectBase.ACTION_OBJECT && i.GetChatType() != ChatObjectBase.ACTION_INFO && !ChatList.Any(si => si.Id.Equals(i.Id))).ToList();

                //insert all the new messages
                ChatObjects.AddRange(NewChats);

                //remove all the messages that are no longer in our source list
                foreach (var item in DeleteChats)
                {
                    ChatObjects.Remove(item);
                }
            }
        }

        public void AttachView(Abstract.IMessages.View view)
        {
            this.view = view;
        }

        public List<ChatObjectBase> GetChatObjects()
        {
            return ChatObjects;
        }

        public TicketObject GetTicket()
        {
            return Ticket;
        }

        /// <summary>
        /// AttachView must have been called first, because the view is told the index of the new
        /// last entry and then scrolled down.
        /// </summary>
        public void OnEditTextActionDone(string inputText)
        {
            var NewChatObjectAdded = new ChatInput { Text = inputText };
            ChatObjects.Add(NewChatObjectAdded);
            view.NotifyAdapterObjectAdded(ChatObjects.Count - 1);
            view.ScrollChatDown();
        }
    }
}
