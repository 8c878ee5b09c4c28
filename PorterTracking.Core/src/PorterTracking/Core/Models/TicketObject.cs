/*
 * Holds one message ticket's summary: its guid, optional task link, opening text, message count
 * and latest reply.
 */
using System;
using System.Xml.Serialization;

namespace PorterTracking.Core.Models
{
    public class TicketObject
    {
        public Guid TicketId { get; set; }

        public string ChatInfoText { get; set; }

        public DateTime? DateCreated { get; set; }

        public long? TaskId { get; set; }

        public long? TaskNumber { get; set; }

        public string TaskDescription { get; set; }

        public bool IsCreateNewTicket
        {
            get
            {
                // A Guid.Empty TicketId marks the placeholder entry that GetTickets puts first.
                return TicketId == Guid.Empty;
            }
        }

        public int NumberOfMessages { get; set; }
        public string LastMessage { get; set; }


        public TicketObject()
        {

        }
        
        /// <summary>
        /// Starts a new ticket with a fresh guid and the current time, carrying over the task link
        /// and chat text. The message count and last message are not copied.
        /// </summary>
        public TicketObject(TicketObject Ticket)
        {
            this.TicketId = System.Guid.NewGuid();
            this.DateCreated = DateTime.Now;
            this.TaskId = Ticket.TaskId;
            this.TaskNumber = Ticket.TaskNumber;
            this.TaskDescription = Ticket.TaskDescription;
            this.ChatInfoText = Ticket.ChatInfoText;
        }
        
    }
}
