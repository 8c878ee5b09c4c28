/*
 * Renders a chat transcript with four row kinds: input, response, action and info, chosen per item
 * by GetChatType. That type code flows from GetItemViewType to OnCreateViewHolder, which inflates
 * the matching layout and holder. It then reaches OnBindViewHolder, which switches on the holder's
 * ItemViewType and calls the Configure method that copies the item's Text into the row. Row taps
 * come back through OnClick with the adapter position. Only action rows react, by asking the
 * owning MessagesFragment to show tickets. Items is a public list held by reference, not copied,
 * so whoever changes it must notify the adapter.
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
    public class MessagesAdapter : RecyclerView.Adapter
    {
        public List<ChatObjectBase> Items;
        /// <summary>
        /// Row count follows the shared list directly, so changing Items without a notify call
        /// leaves the view out of step.
        /// </summary>
        public override int ItemCount => Items.Count;

        MessagesFragment Controler;

        public MessagesAdapter(List<ChatObjectBase> Items , MessagesFragment Controler)
        {
            this.Items = Items;
            this.Controler = Controler;
        }

        public override int GetItemViewType(int position)
        {
            // The returned code must be one of ChatObjectBase's constants for OnCreateViewHolder
            // and OnBindViewHolder to pick a matching layout and binder.
            return Items.ElementAt(position).GetChatType();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case ChatObjectBase.INPUT_OBJECT:
                    {
                        View inputView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_chat_input, parent, false);
                        // Of the holders built here, only MessageAction_ViewHolder attaches
                        // OnClick to its row; the others receive it but never call it.
                        return new MessageInput_ViewHolder(inputView, OnClick);
                    }
                case ChatObjectBase.ACTION_OBJECT:
                    {
                        View actionView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_chat_action, parent, false);
                        return new MessageAction_ViewHolder(actionView, OnClick);
                    }
                case ChatObjectBase.ACTION_INFO:
                    {
                        View infoView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_chat_info, parent, false);
                        return new MessageInfo_ViewHolder(infoView, OnClick);
                    }
                case ChatObjectBase.RESPONSE_OBJECT:
                // Any unknown type code also gets the response layout. However, OnBindViewHolder
                // has no case for that code, so such a row is not bound.
                default:
                    {
                        View responseView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_chat_response, parent, false);
                        return new MessageResponse_ViewHolder(responseView, OnClick);
                    }
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Switches on the holder's own view type rather than re-reading the item, so the cast
            // below matches the holder built in OnCreateViewHolder.
            switch(holder.ItemViewType)
            {
                case ChatObjectBase.INPUT_OBJECT:
                    {
                        ConfigureInputCell(holder as MessageInput_ViewHolder, position);
                        break;
                    }
                case ChatObjectBase.RESPONSE_OBJECT:
                    {
                        ConfigureResponseCell(holder as MessageResponse_ViewHolder, position);
                        break;
                    }
                case ChatObjectBase.ACTION_OBJECT:
                    {
                        ConfigureActionCell(holder as MessageAction_ViewHolder, position);
                        break;
                    }
                case ChatObjectBase.ACTION_INFO:
                    {
                        ConfigureInfoCell(holder as MessageInfo_ViewHolder, position);
                        break;
                    }
            }
        }

        private void ConfigureInfoCell(MessageInfo_ViewHolder ViewHolder , int position)
        {
            var chatObject = Items.ElementAt(position);
            // The pattern check means an item whose runtime class differs from its type code
            // leaves the row's previous text in place.
            if(chatObject is ChatInfo info)
            {
                ViewHolder.TheText.Text = info.Text;
            }
        }

        private void ConfigureActionCell(MessageAction_ViewHolder ViewHolder, int position)
        {
            var chatObject = Items.ElementAt(position);
            if (chatObject is ChatAction action)
            {
                ViewHolder.TheText.Text = action.Text;
            }
        }

        private void ConfigureResponseCell(MessageResponse_ViewHolder ViewHolder, int position)
        {
            var chatObject = Items.ElementAt(position);
            if (chatObject is ChatResponse response)
            {
                ViewHolder.TheText.Text = response.Text;
            }
        }

        private void ConfigureInputCell(MessageInput_ViewHolder ViewHolder, int position)
        {
            var chatObject = Items.ElementAt(position);
            if (chatObject is ChatInput input)
            {
                ViewHolder.TheText.Text = input.Text;
            }
        }

        /// <summary>
        /// Receives the holder's AdapterPosition at tap time, so it indexes the current list
        /// contents.
        /// </summary>
        void OnClick(int position)
        {
            var item = Items.ElementAt(position);
            
            // messages control
            if(item.GetChatType() == ChatObjectBase.ACTION_OBJECT)
            {
                // Action rows are the only ones whose tap is handled; all other kinds do nothing
                // here.
                Controler.ShowTickets();
            }
        }
    }
}
