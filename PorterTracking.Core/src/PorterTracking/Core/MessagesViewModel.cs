/*
 * Builds ticket summaries and chat lists from locally stored porter messages, saves and deletes
 * those messages, and defines the message, user-status and sign-off records they use. Each
 * task-returning view-model method runs its work through Task.Factory.StartNew, and storage goes
 * through DM, apart from GetActiveTasksLists, which uses DataManager.Instance. Messages belong to
 * a ticket through ticketGuid. A message's Id is its DateOfMessage in ticks, so ordering by Id
 * orders by time. GetTickets produces TicketObject summaries whose TicketId GetChatMessagesList
 * and DeleteTicket then use to select that ticket's messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PorterTracking.Core.Models;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ServiceModel;


namespace PorterTracking.Core
{
    public class MessagesViewModel : BaseViewModel
    {
        public MessagesViewModel()
        {

        }

        /// <summary>
        /// The result always starts with a blank TicketObject whose Guid.Empty TicketId makes
        /// IsCreateNewTicket true. Then comes one summary per distinct ticketGuid, built from the
        /// message with the lowest Id.
        /// </summary>
        public Task<List<TicketObject>> GetTickets()
        {
            return Task.Factory.StartNew(() =>
            {
                var ret = new List<TicketObject>();

                // The placeholder is added before the try, so it is returned even when building
                // the summaries throws.
                ret.Add(new TicketObject
                {

                });
                var messages = DM.GetItems<PorterMessage,long>();


                try
                {
                    // Sorting by Id before grouping makes First the earliest message of each
                    // ticket, whose text becomes ChatInfoText.
                    var query = messages.OrderBy(x => x.Id).GroupBy(x => x.ticketGuid).Select(x => x.First());

                    foreach (PorterMessage msg in query)
                    {
                        var ticket = new TicketObject
                        {
                            TicketId = msg.ticketGuid,
                            TaskId = msg.fkTaskId,
                            ChatInfoText = msg.Message

                        };
                        // Without a task link, or when no PorterJob has that key, TaskNumber and
                        // TaskDescription stay null.
                        if (msg.fkTaskId != null)
                        {
                            var job = DM.GetItem<PorterJob, long>(msg.fkTaskId.Value);

                            if (job != null)
                            {
                                ticket.TaskNumber = job.TaskNumber;
                                ticket.TaskDescription = job.taskDescription;
                            }

                        }
                        // Counts every message of the ticket, from both the device and the other
                        // side. Example: Ids 100 (device), 200 and 300 (replies) give 3.
                        ticket.NumberOfMessages = messages.Where(x => x.ticketGuid == msg.ticketGuid).Count();
                        // Only messages not from the device count as replies. In the example
                        // above, LastMessage is the text of Id 300; with no replies it stays null.
                        var replies = messages.Where(x => x.ticketGuid == msg.ticketGuid && !x.fromDevice).OrderBy(x => x.Id);
                        {
                            if (replies != null && replies.Any())
                                ticket.LastMessage = replies.Last().Message;
                        }

                        ret.Add(ticket);

                    }



                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so the caller gets the tickets built up
                    // to the failure.
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }

                return ret;
            });

        }

        public Task<List<PorterJob>> GetActiveTasksLists()
        {
            return Task.Factory.StartNew(() =>
            {
                // Not wrapped in a try, so a storage error faults the returned task.
                return DataManager.Instance.GetItems<PorterJob, long>().Where(x => x.IsActive && !x.Rejected && !x.droppedTask).ToList();
            });
        }


        public Task<List<ChatObjectBase>> GetChatMessagesList(TicketObject theTicket)
        {

            return Task.Factory.StartNew(() =>
            {
                var ret = new List<ChatObjectBase>();

                // Every stored message is filtered by the ticket's guid. No sort is applied here,
                // so the chat order is the order in which GetItems yields them.
                var ticketMessages = this.DM.GetItems<PorterMessage,long>().Where(x => x.ticketGuid == theTicket.TicketId);

                try
                {
                    foreach (PorterMessage msg in ticketMessages)
                    {
                        // Messages sent from the device become ChatInput and everything else
                        // becomes ChatResponse, so the view can tell the two sides apart by
                        // GetChatType.
                        if (msg.fromDevice)
                        {
                            ret.Add(new ChatInput
                            {
                                Text = msg.Message,
                                Id = msg.Id
                            });
                        }
                        else
                        {

                            ret.Add(new ChatResponse
                            {
                                Text = msg.Message,
                                Id = msg.Id
                            });


                        }
                    }



                }

                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }

                return ret;

            });




        }

        public Task<bool> SaveInternalMessage(string theTextMessage, long userId, string ticketId, long? taskId)
        {


            return Task.Factory.StartNew(() =>
            {
                // Guid.Parse throws on a malformed ticketId. That happens outside any try, so the
                // returned task faults. Setting DateOfMessage also sets the base Id to the current
                // ticks, and userId fills both the user and resource keys.
                var NewMessage=new PorterMessage()
                {
                     fromDevice=true,
                      Message=theTextMessage,
                       IsRead=true,
                        fkUserId=userId,
                         fkResourceId=userId,
                          ticketGuid=Guid.Parse(ticketId),
                           DateOfMessage=DateTime.Now

                };
                // Reports success as true only when SaveItem returns a positive value.
                return DM.SaveItem<PorterMessage,long>(NewMessage, new ItemSaveConfigs() { ShouldLock = true }, true) > 0;

            });

        }




        public Task SetMessagesAsSeen(TicketObject theTicket)
        {

            return Task.Factory.StartNew(() =>
            {


            });
        }

        public Task DeleteTicket(bool IsOnline, TicketObject Ticket)
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {

                    // Runs before the local delete. If it throws, the catch below logs the error
                    // and the local messages are left in place.
                    DM.mSynch.CloseInternalMessageAsync_Async(IsOnline, Ticket.TicketId.ToString());

                    var ticketMessages = DM.GetItems<PorterMessage,long>().Where(x => x.ticketGuid == Ticket.TicketId);

                    // Removes only this device's stored messages for the ticket. Other tickets are
                    // untouched.
                    DM.DeleteItems<PorterMessage,long>(ticketMessages);

                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }

            });
        }

    }

    /// <summary>
    /// Maps one row of an XML "Table" element to a stored message. Its Id comes from DateOfMessage
    /// rather than a database key.
    /// </summary>
    [XmlRoot("Table")]
    public class PorterMessage : EntityBase<long>
    {
        private long id;

        [XmlElement("pkInternalMessageHeaderId")]
        public long pkInternalMessageHeaderId { get; set; }

        [XmlElement("ticketGuid")]
        public Guid ticketGuid { get; set; }

        [XmlElement("fkResourceId")]
        public long fkResourceId { get; set; }

        [XmlElement("fkTaskId")]
        public long? fkTaskId { get; set; }

        [XmlElement("isClosed")]
        public bool isClosed { get; set; }

        [XmlElement("pkInternalMessageId")]
        public long pkInternalMessageId { get; set; }

        [XmlElement("fkInternalMessageHeaderId")]
        public long TaskfkInternalMessageHeaderIdNumber { get; set; }

        [XmlElement("fkUserId")]
        public long fkUserId { get; set; }

        private DateTime _DateOfMessage;

        [SQLite.Ignore]
        public override long Id
        {
            get
            {
                // The getter ignores the id field and any value assigned through the setter, and
                // always reflects the current DateOfMessage.
                return DateOfMessage.Ticks;
            }
            set
            {
                base.Id = value;
                this.id = value;
            }
        }

        [XmlElement("DateOfMessage")]
        public DateTime DateOfMessage
        {
            get
            {
                return _DateOfMessage;
            }
            set
            {
                // Assigning the same date again leaves the base Id untouched. A new date sets the
                // base Id to its ticks.
                if (_DateOfMessage != value)
                {
                    _DateOfMessage = value;
                    base.Id = _DateOfMessage.Ticks;

                }
            }
        }

        [XmlElement("Message")]
        public string Message { get; set; }

        [XmlElement("IsRead")]
        public bool IsRead { get; set; }

        [XmlElement("fromDevice")]
        public bool fromDevice { get; set; }

    }

    /// <summary>
    /// Passed to DM.SaveItem. SaveInternalMessage sets ShouldLock to true.
    /// </summary>
    public class ItemSaveConfigs
    {
        public bool ShouldLock { get; set; }
    }

    /// <summary>
    /// All four values are read from and written to XML attributes rather than elements. TimeSpent
    /// is kept as text.
    /// </summary>
    public class SignedOffTaskDetails
    {
        [XmlAttribute("pkTaskId")]
        public long pkTaskId { get; set; }

        [XmlAttribute("UserId")]
        public long UserId { get; set; }

        [XmlAttribute("SignOffTime")]
        public DateTime SignOffTime { get; set; }

        [XmlAttribute("TimeSpent")]
        public String TimeSpent { get; set; }

    }

    public class UserStatus : EntityBase<long>
    {
        private long id;

        private long statusId;


        private long previousStatusId;


        public UserStatus()
        {

        }

        public UserStatus(long pkUserId, long StatusId)
        {
            // Writes the field directly, so the base Id is not set from pkUserId here.
            this.id = pkUserId;
            this.StatusId = StatusId;

        }

        [SQLite.Ignore]
        public override long Id
        {
            get
            {
                return this.id;
            }
            set
            {
                base.Id = value;
                this.id = value;
            }
        }

        public long StatusId
        {
            get
            {
                return this.statusId;
            }
            set
            {
                if (this.statusId != value)
                {
                    this.statusId = value;
                    base.Id = value;
                }
            }
        }

        public long PreviousStatusId
        {
            get
            {

                return this.previousStatusId;
            }
            set
            {
                if (this.previousStatusId != value)
                {
                    this.previousStatusId = value;
                    base.Id = value;
                }
            }
        }

    }

}
