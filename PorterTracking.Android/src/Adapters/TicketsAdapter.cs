/*
 * Lists support tickets and an optional entry for creating a new ticket. The entry's kind depends
 * only on IsCreateNewTicket: view type 0 is the create row and 1 is the details row. Details rows
 * show title, last reply and message count, plus a close button. Tapping any row calls
 * Controler.OpenTicket, and tapping close calls Controler.CloseTicket. All details rows share one
 * close handler, which finds its ticket through the button's Tag written at bind time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Java.Lang;
using PorterTracking.Android.ItemHolders;
using PorterTracking.Core.Models;

namespace PorterTracking.Android.Adapters
{
    public class TicketsAdapter : RecyclerView.Adapter
    {
        public List<TicketObject> Items;
        public override int ItemCount => Items.Count;

        MessagesFragment Controler;


        public TicketsAdapter(List<TicketObject> Items, MessagesFragment Controler)
        {
            this.Items = Items;
            this.Controler = Controler;
        }

         public override int GetItemViewType(int position)
        {
            var item = Items.ElementAt(position);
            // Anything other than true, including a null value if the flag is nullable, yields the
            // details row.
            if(item.IsCreateNewTicket == true)
            {
                return 0;
            }
            return 1; //  message view
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                // Type 0 must match the value returned by GetItemViewType for create entries; both
                // methods hard-code the numbers.
                case 0:
                    {
                        View Cell1 = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_msg_ticket2, parent, false);
                        return new MessageTicket_Create_ViewHolder(Cell1, OnClick);
                    }
                case 1:
                default:
                    {
                        View Cell2 = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_msg_ticket, parent, false);
                        return new MessageTicket_Details_ViewHolder(Cell2, OnClick);
                    }
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            switch(holder.ItemViewType)
            {
                case 0:
                    {
                        ConfigureCreateCell(holder as MessageTicket_Create_ViewHolder, position);
                        break;
                    }
                case 1:
                    {
                        ConfigureDetailsCell(holder as MessageTicket_Details_ViewHolder, position);
                        break;
                    }
            }
        }

        void ConfigureDetailsCell(MessageTicket_Details_ViewHolder ViewHolder, int Position)
        {
            var item = Items.ElementAt(Position);
            // Recycled holders are bound many times, so the handler is removed before being added
            // again; otherwise one tap would close the ticket once per past bind. Removing a
            // handler that was never added does nothing.
            ViewHolder.CloseTicketImageView.Click -= CloseTicketImageView_Click;

            ViewHolder.TitleTextView.Text = item.ChatInfoText;
            ViewHolder.LastReplyTextView.Text = item.LastMessage;
            ViewHolder.NumberOfMessagesTextView.Text = item.NumberOfMessages.ToString();

            // This overwrites the plain text set above, so the shown value carries the prefix. A
            // null or empty LastMessage hides the line instead.
            ViewHolder.LastReplyTextView.Text = $"Last reply: {item.LastMessage}";
            if (string.IsNullOrEmpty(item.LastMessage))
                ViewHolder.LastReplyTextView.Visibility = ViewStates.Gone;
            else
                ViewHolder.LastReplyTextView.Visibility = ViewStates.Visible;

            // The Tag holds the position at bind time, so after items move the list must be
            // rebound for the close handler to pick the right ticket.
            ViewHolder.CloseTicketImageView.Tag = Position;
            ViewHolder.CloseTicketImageView.Click += CloseTicketImageView_Click;
        }
        /// <summary>
        /// Create rows have no per-item data; their tap is wired in the holder.
        /// </summary>
        void ConfigureCreateCell(MessageTicket_Create_ViewHolder ViewHolder, int Position)
        {
            // noting to configure here
        }

        void CloseTicketImageView_Click(object sender, EventArgs e)
        {
            // Reads back the position stored by ConfigureDetailsCell; sender is the close image
            // the handler was attached to.
            int ItemPosition = (int)(((View)sender).Tag);
            var ticket = Items.ElementAt(ItemPosition);

            if (ticket != null)
                Controler.CloseTicket(ticket);
        }

        /// <summary>
        /// Create rows route here too, so OpenTicket also receives the placeholder item, marked by
        /// IsCreateNewTicket.
        /// </summary>
        void OnClick(int position)
        {
            var ticketObject = Items.ElementAt(position);
            Controler.OpenTicket(ticketObject);
        }
    }

}
