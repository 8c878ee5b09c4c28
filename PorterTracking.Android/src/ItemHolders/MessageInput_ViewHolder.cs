/*
 * Defines the view holders used by the chat and ticket lists. Each one looks up its child views by
 * resource id once, at construction, and exposes them for the adapters' bind methods. Only the
 * ticket create, ticket details and chat action holders attach the given listener to a row tap and
 * pass AdapterPosition to it. The input, response and info holders accept the listener but never
 * call it.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace PorterTracking.Android.ItemHolders
{
    public class MessageInput_ViewHolder : RecyclerView.ViewHolder
    {
        public MessageInput_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // Input rows use the id text, while response rows use text_response; each layout must
            // contain its own id or TheText is null.
            TheText = itemView.FindViewById<TextView>(Resource.Id.text);
        }

        public TextView TheText { get; set; }
    }

    public class MessageResponse_ViewHolder : RecyclerView.ViewHolder
    {
        public MessageResponse_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            TheText = itemView.FindViewById<TextView>(Resource.Id.text_response);
        }

        public TextView TheText { get; set; }
    }

    public class MessageTicket_Create_ViewHolder : RecyclerView.ViewHolder
    {
        public MessageTicket_Create_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // AdapterPosition is read at tap time, not at construction, so it follows later moves;
            // it can be -1 while a layout pass is pending.
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }


    public class MessageTicket_Details_ViewHolder : RecyclerView.ViewHolder
    {
        public TextView TitleTextView { get; set; }
        public TextView NumberOfMessagesTextView { get; set; }
        public TextView LastReplyTextView { get; set; }
        public ImageView CloseTicketImageView { get; set; }
        public MessageTicket_Details_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            TitleTextView = itemView.FindViewById<TextView>(Resource.Id.title_textview);
            LastReplyTextView = itemView.FindViewById<TextView>(Resource.Id.text_lastreply);
            NumberOfMessagesTextView = itemView.FindViewById<TextView>(Resource.Id.text_numberofmessages);
            // Only looked up here; TicketsAdapter attaches the close handler to this image at bind
            // time.
            CloseTicketImageView = itemView.FindViewById<ImageView>(Resource.Id.image_closeticket);

            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }

    public class MessageAction_ViewHolder : RecyclerView.ViewHolder
    {
        public TextView TheText { get; set; }
        public MessageAction_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // Action and info rows both read title_textview from their own layouts.
            TheText = itemView.FindViewById<TextView>(Resource.Id.title_textview);

            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }

    public class MessageInfo_ViewHolder : RecyclerView.ViewHolder
    {
        public TextView TheText { get; set; }
        public MessageInfo_ViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            TheText = itemView.FindViewById<TextView>(Resource.Id.title_textview);
        }
    }
}
