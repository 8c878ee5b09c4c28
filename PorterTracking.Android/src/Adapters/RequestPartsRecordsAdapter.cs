/*
 * Feeds a RecyclerView with the part requests of one job task, using Items both as the row source
 * and as the result list. Row 0 is always drawn as the add-new cell and every later row as a
 * record, so the entry at Items[0] is counted but never drawn, and records start at index 1.
 * Tapping row 0 opens a parts picker, whose choice goes to an availability dialog. The edit icon
 * reopens that dialog or an ad hoc dialog, and the discard icon deletes the row. Every dialog
 * writes straight into Items and then notifies the adapter so the list redraws.
 */
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Java.Lang;
using PorterTracking.Android.Activities;
using PorterTracking.Android.ItemHolders;
using PorterTracking.Android.Views;
using PorterTracking.Core;
using PorterTracking.Core.Models.Synch;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PorterTracking.Android.Adapters
{
    public class RequestPartsRecordsAdapter : global::Android.Support.V7.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// The list the activity passed in; the adapter adds, removes and edits entries in place,
        /// so the caller sees every change. Index 0 backs the add-new row.
        /// </summary>
        public List<PartItem> Items;
        /// <summary>
        /// Owning activity; it supplies the layout inflater, the part catalogue, the online flag
        /// and the alert dialogs used by every dialog here.
        /// </summary>
        RequestPartsActivity Controller;
        /// <summary>
        /// Job task whose stock is asked about in each availability check.
        /// </summary>
        long JobTaskId { get; set; }
        /// <summary>
        /// Read from the shared singleton on each access rather than held in a field.
        /// </summary>
        private DataManager DM { get { return DataManager.Instance; } }

        public RequestPartsRecordsAdapter(List<PartItem> Items, long JobTaskId, RequestPartsActivity Controler)
        {
            this.Items = Items;
            this.JobTaskId = JobTaskId;
            Controller = Controler;
        }

        public override int ItemCount
        {
            get
            {
                return Items.Count;
            }
        }

        /// <summary>
        /// Only position 0 gets the add-new type, so the list must hold at least one entry for the
        /// add-new cell to show at all.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position == 0 ? (int)ViewType.AddNew : (int)ViewType.Record;
        }

        /// <summary>
        /// Both holders get OnClick as their tap callback; an unknown view type falls through to a
        /// record cell.
        /// </summary>
        public override global::Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch ((ViewType)viewType)
            {
                case ViewType.AddNew:
                    View AddNewView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RequestParts_AddNew_Cell, parent, false);
                    return new RequestPartsAddNew_ViewHolder(AddNewView, OnClick);


                case ViewType.Record:
                default:
                    View RecordView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RequestParts_Record_Cell, parent, false);
                    return new RequestPartsRecords_ViewHolder(RecordView, OnClick);
            }
        }

        /// <summary>
        /// Dispatches on the type the holder was created with, not on the position; a holder of any
        /// other type is left unbound.
        /// </summary>
        public override void OnBindViewHolder(global::Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            switch ((ViewType)holder.ItemViewType)
            {
                case ViewType.AddNew:
                    ConfigureAddNewCell(holder as RequestPartsAddNew_ViewHolder);
                    break;

                case ViewType.Record:
                    ConfigureRecordCell(holder as RequestPartsRecords_ViewHolder, position);
                    break;
            }
        }
        /// <summary>
        /// The add-new cell shows no item data, so nothing is bound.
        /// </summary>
        private void ConfigureAddNewCell(RequestPartsAddNew_ViewHolder viewHolder)
        {

        }

        /// <summary>
        /// Builds the title and tint of one record row and rewires its two icons. Example:
        /// description "Bolt", quantity 2 and unit "box" give "Bolt (2 box)"; ad hoc items drop the
        /// unit and give "Bolt (2)".
        /// </summary>
        private void ConfigureRecordCell(RequestPartsRecords_ViewHolder viewHolder, int position)
        {

            var item = Items.ElementAt(position);
            string mainText = string.Format("{0} ({1} {2})", item.PartDescription, item.SelectedQuantity, item.UnitDescription);
            if (item.IsAdhoc)
            {
                mainText = string.Format("{0} ({1})", item.PartDescription, item.SelectedQuantity);
            }


            // Characters 0 to the description length (0 to 4 in the example) are bold and black;
            // the rest, the bracketed quantity, is red when the part is not available and green
            // otherwise.
            SpannableString SpanMainText = new SpannableString(mainText);
            if (!item.IsAvailable)
            {
                SpanMainText.SetSpan(new ForegroundColorSpan(Color.Red), item.PartDescription.Length, mainText.Length, SpanTypes.ExclusiveExclusive);
            }
            else
            {
                SpanMainText.SetSpan(new ForegroundColorSpan(Color.Green), item.PartDescription.Length, mainText.Length, SpanTypes.ExclusiveExclusive);
            }
            SpanMainText.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, item.PartDescription.Length, SpanTypes.ExclusiveExclusive);
            SpanMainText.SetSpan(new ForegroundColorSpan(Color.Black), 0, item.PartDescription.Length, SpanTypes.ExclusiveExclusive);
            viewHolder.Title.SetText(SpanMainText, TextView.BufferType.Spannable);

            // Unavailable rows also get a translucent background (alpha 60 of 255); other rows are
            // reset to white because a recycled holder may still carry the colour of an earlier
            // row.
            if (!item.IsAvailable)
            {
                viewHolder.RootView.SetBackgroundColor(new Color(255, 191, 0, 60));
            }
            else
            {
                viewHolder.RootView.SetBackgroundColor(Color.White);
            }



            // Holders are recycled and bound many times. Removing the handlers first keeps each
            // icon at one subscription; otherwise one tap would run the handler once per earlier
            // bind.
            viewHolder.DiscardImage.Click -= DiscardImage_Click;
            viewHolder.EditImage.Click -= EditImage_Click;

            // The holder is stored in Tag so the handler reads AdapterPosition at tap time; the
            // position passed to this bind would be stale once a row above is discarded.
            viewHolder.DiscardImage.Tag = viewHolder;
            viewHolder.EditImage.Tag = viewHolder;

            viewHolder.DiscardImage.Click += DiscardImage_Click;
            viewHolder.EditImage.Click += EditImage_Click;

        }

        /// <summary>
        /// Ad hoc items open the free-text edit dialog; catalogue parts reopen the availability
        /// dialog in edit mode, which needs a fresh check before saving.
        /// </summary>
        private void EditImage_Click(object sender, EventArgs e)
        {
            var view = sender as ImageView;
            var viewHolder = view.Tag as RequestPartsRecords_ViewHolder;
            var position = viewHolder.AdapterPosition;
            var item = Items[position];
            if (item.IsAdhoc)
            {
                ShowEditAdhodItemDialog(item, position);
            }
            else
            {
                ShowPartsAvailabilityDialog(item, true, position);
            }
        }

        /// <summary>
        /// Removes the tapped entry from Items itself and animates only that row out; every later
        /// row shifts down by one position.
        /// </summary>
        private void DiscardImage_Click(object sender, EventArgs e)
        {
            var view = sender as ImageView;
            var viewHolder = view.Tag as RequestPartsRecords_ViewHolder;
            var position = viewHolder.AdapterPosition;
            var item = Items[position];
            Items.RemoveAt(position);
            NotifyItemRemoved(position);
        }

        /// <summary>
        /// Only the add-new cell at position 0 reacts; taps reported for other positions do nothing
        /// here.
        /// </summary>
        private void OnClick(int position)
        {
            if (position == 0)
            {
                ShowPartsSelectionDialog();
            }
        }

        /// <summary>
        /// Awaits the catalogue from the activity before building the dialog, so nothing is shown
        /// until GetParts completes.
        /// </summary>
        private async void ShowPartsSelectionDialog()
        {
            LayoutInflater inflater = Controller.LayoutInflater;
            View inputView = inflater.Inflate(Resource.Layout.AvailableParts_AlertDialog, null);

            AvailablePartsView LocView = inputView.FindViewById<AvailablePartsView>(Resource.Id.AvailablePartsView);

            if (LocView == null)
            {
                LoggingHelper.Log("Inside ShowPartsSelectionDialog , LocView is null!", LoggingHelper.Type.Exception);
                return;
            }
            // Hands the picker the distinct ids already in Items, the entry at index 0 included,
            // alongside the full catalogue.
            LocView.IncludedPartsList = Items.Select(x => x.pkPartId).Distinct();
            LocView.PartItemsList = (await Controller.GetParts()).ToList();
            LocView.Controller = Controller;
            LocView.ConfigureAdapter();
            LocView.SetTitle("AVAILABLE PARTS");

            var builder = new global::Android.Support.V7.App.AlertDialog.Builder(Controller);
            // Not cancelable, so a back press or an outside tap does not close it; only Cancel, or
            // Choose with a selection, dismisses it.
            builder.SetCancelable(false);
            builder.SetView(inputView);
            var _dialog = builder.Create();
            LocView.ParrentDialog = _dialog;


            LocView.ButtonCancel.Click += (sender, e) =>
            {
                _dialog.Dismiss();
            };

            // With nothing selected the tap does nothing and the picker stays open; otherwise the
            // availability dialog opens in add mode and then the picker is dismissed.
            LocView.ButtonChoose.Click += (sender, e) =>
            {
                var part = LocView.GetSelectedItem();
                if (part != null)
                {
                    ShowPartsAvailabilityDialog(part, false);
                    _dialog.Dismiss();
                }
            };


            _dialog.Show();


        }

        /// <summary>
        /// Appends after the current last row and redraws the whole list rather than one inserted
        /// row.
        /// </summary>
        internal void InsertItem(PartItem newItem)
        {
            Items.Add(newItem);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Edits an ad hoc entry in place at EditItemPosition. The default of 0 points at the
        /// add-new slot, so callers pass the tapped row's position.
        /// </summary>
        private void ShowEditAdhodItemDialog(PartItem item, int EditItemPosition = 0)
        {
            LayoutInflater inflater = Controller.LayoutInflater;
            View inputView = inflater.Inflate(Resource.Layout.AddAdHoc_AlertDialog, null);

            Button Close = inputView.FindViewById<Button>(Resource.Id.Close);
            Button Add = inputView.FindViewById<Button>(Resource.Id.Add);

            EditText DescriptionEditText = inputView.FindViewById<EditText>(Resource.Id.DescriptionEditText);
            EditText QuantityEditText = inputView.FindViewById<EditText>(Resource.Id.QuantityEditText);

            if (inputView == null)
            {
                LoggingHelper.Log("Inside ShowConfirmDialog , LocView is null!", LoggingHelper.Type.Exception);
                return;
            }


            DescriptionEditText.Text = item.PartDescription;
            QuantityEditText.Text = item.SelectedQuantity.ToString();

            var builder = new global::Android.Support.V7.App.AlertDialog.Builder(Controller);
            builder.SetCancelable(false);
            builder.SetView(inputView);
            var _dialog = builder.Create();


            Close.Click += (sender, e) =>
            {
                _dialog.Dismiss();
            };

            // Each failed check shows an alert and leaves the dialog open. On success the entry at
            // EditItemPosition gets the new description and quantity, only that row is redrawn,
            // and the dialog closes.
            Add.Click += (sender, e) =>
            {
                string Description = DescriptionEditText.Text;
                string Quantity = QuantityEditText.Text;
                if (string.IsNullOrEmpty(Description))
                {
                    Controller.ShowAlertOK("Please enter the AdHoc item Description/Name.", true);
                    return;
                }
                if (string.IsNullOrEmpty(Quantity))
                {
                    Controller.ShowAlertOK("Please enter the AdHoc item requested quantity.", true);
                    return;
                }

                // TryParse follows the current culture; text that is not a number, zero or less
                // is refused as an empty field is.
                decimal SelectedQuantity;
                if (!decimal.TryParse(Quantity, out SelectedQuantity) || SelectedQuantity <= 0)
                {
                    Controller.ShowAlertOK("Please enter the AdHoc item requested quantity.", true);
                    return;
                }
                Items.ElementAt(EditItemPosition).PartDescription = Description;
                Items.ElementAt(EditItemPosition).SelectedQuantity = SelectedQuantity;
                NotifyItemChanged(EditItemPosition);
                _dialog.Dismiss();
            };

            _dialog.Show();
        }

        /// <summary>
        /// Serves both add and edit: IsEdit true updates the entry at EditItemPosition, false
        /// appends a new entry copied from item. Add starts disabled and is enabled only after a
        /// successful server check of the exact text now in the quantity box.
        /// </summary>
        private void ShowPartsAvailabilityDialog(PartItem item, bool IsEdit, int EditItemPosition = 0)
        {
            LayoutInflater inflater = Controller.LayoutInflater;
            View inputView = inflater.Inflate(Resource.Layout.CheckPartAvailability_AlertDialog, null);

            TextView ItemNameTextView = inputView.FindViewById<TextView>(Resource.Id.ItemNameTextView);
            TextView UnitTextView = inputView.FindViewById<TextView>(Resource.Id.UnitTextView);
            TextView ServerResponseTextView = inputView.FindViewById<TextView>(Resource.Id.ServerResponseTextView);
            EditText QuantityEditText = inputView.FindViewById<EditText>(Resource.Id.QuantityEditText);
            Button CheckAvailabilityButton = inputView.FindViewById<Button>(Resource.Id.CheckAvailability);

            Button AddButton = inputView.FindViewById<Button>(Resource.Id.Add);
            Button Close = inputView.FindViewById<Button>(Resource.Id.Close);

            if (inputView == null)
            {
                LoggingHelper.Log("Inside ShowPartsAvailabilityDialog , LocView is null!", LoggingHelper.Type.Exception);
                return;
            }

            // This is set when the server reports less stock than requested, and set back to null
            // when a later check reports enough; the value of the last check is saved on the item.
            decimal? AvaialableQuantity = null;

            ItemNameTextView.Text = item.CheckItemName;
            UnitTextView.Text = item.UnitDescription;
            if (IsEdit)
            {
                // Edit mode pre-fills the stored quantity and puts the cursor at its end; add mode
                // starts with an empty box.
                QuantityEditText.Text = item.SelectedQuantity.ToString();
                QuantityEditText.SetSelection(QuantityEditText.Text.Length);
            }

            AddButton.Enabled = false;
            AddButton.Alpha = 0.6f;

            // Any change to the quantity invalidates the last check, so Add is disabled again and
            // the old server reply is cleared. The edit-mode pre-fill runs before this handler is
            // attached, so it does not trigger it.
            QuantityEditText.TextChanged += (sender, e) =>
            {
                AddButton.Enabled = false;
                AddButton.Alpha = 0.6f;
                ServerResponseTextView.Text = string.Empty;
                ServerResponseTextView.SetTextColor(Color.Black);
            };


            var builder = new global::Android.Support.V7.App.AlertDialog.Builder(Controller);
            builder.SetCancelable(false);
            builder.SetView(inputView);
            var _dialog = builder.Create();

            Close.Click += (sender, e) =>
            {
                _dialog.Dismiss();
            };

            AddButton.Click += (sender, e) =>
            {
                // Add is enabled only after a check of the current text that parsed to a value
                // above zero, so this conversion receives text that has already passed that parse.
                decimal SelectedQuantity = Convert.ToDecimal(QuantityEditText.Text);
                if (IsEdit) //this is an edit dialog, so we need to update the parts list 
                {
                    Items.ElementAt(EditItemPosition).SelectedQuantity = SelectedQuantity;
                    // Stores the shortfall from the last check, or null when enough stock was
                    // reported.
                    Items.ElementAt(EditItemPosition).AvailableQuantity = AvaialableQuantity;
                    NotifyItemChanged(EditItemPosition);
                }
                else //this is an add dialog
                {
                    // The new entry copies the id, code, description and unit from the picked
                    // part; other fields of item are not carried over.
                    Items.Add(new PartItem()
                    {
                        pkPartId = item.pkPartId,
                        PartCode = item.PartCode,
                        PartDescription = item.PartDescription,
                        UnitDescription = item.UnitDescription,
                        SelectedQuantity = SelectedQuantity,
                        AvailableQuantity = AvaialableQuantity
                    });
                    // Redraws the whole list because the row was appended at the end.
                    NotifyDataSetChanged();
                }
                _dialog.Dismiss();
            };


            // A check runs only when online and with a quantity above zero; the button is disabled
            // while the request is pending, so a second check cannot start.
            CheckAvailabilityButton.Click += async (sender, e) =>
            {
                if (!Controller.IsOnline)
                {
                    Controller.ShowAlertOK("Please ensure the device is connected to the internet and try again.", false);
                    return;
                }
                if (string.IsNullOrEmpty(QuantityEditText.Text))
                {
                    Controller.ShowAlertOK("Enter a valid quantity number.", false);
                    return;
                }

                // Text that is not a number leaves Units at 0 and is refused below.
                decimal Units = 0;
                decimal.TryParse(QuantityEditText.Text, out Units);
                if (Units <= 0)
                {
                    Controller.ShowAlertOK("Enter a valid quantity number.", false);
                    return;
                }

                CheckAvailabilityButton.Enabled = false;
                CheckAvailabilityButton.Alpha = 0.6f;

                ServerResponseTextView.SetTextColor(Color.Black);
                ServerResponseTextView.Text = "Awaiting server response...";
                // Keeps the text being checked so that the reply can be matched against it.
                var CheckedText = QuantityEditText.Text;

                // Asks for the stock of this part for JobTaskId; the quantity is not sent, and the
                // comparison with Units happens below.
                SynchResult<decimal> Result = await DM.mSynch.CheckAvailability_Async<decimal>(Controller.IsOnline, item.pkPartId, JobTaskId);

                CheckAvailabilityButton.Enabled = true;
                CheckAvailabilityButton.Alpha = 1f;

                // A quantity edited while the server was asked is not the one checked: the answer
                // is dropped, and Add stays disabled until that quantity is checked.
                if (QuantityEditText.Text != CheckedText)
                {
                    return;
                }

                ServerResponseTextView.Text = string.Empty;
                if (Result.Success)
                {
                    // Example: 5 requested and 8 reported shows Available in green; 5 requested
                    // and 3 reported shows "Only 3 box are currently available" in red and stores
                    // 3; 0 or less reported shows Not Available. Add is enabled in every success
                    // case, so a short request can still be saved.
                    if (Units <= Result.Result)
                    {
                        ServerResponseTextView.Text = "Available";
                        ServerResponseTextView.SetTextColor(Color.Green);
                        // A shortfall from an earlier check no longer holds.
                        AvaialableQuantity = null;
                    }
                    else
                    {
                        ServerResponseTextView.SetTextColor(Color.Red);
                        if (Result.Result <= 0)
                        {
                            ServerResponseTextView.Text = "Not Available";
                        }
                        else
                        {
                            ServerResponseTextView.Text = string.Format("Only {0} {1} are currently available", Result.Result, item.UnitDescription);
                        }
                        AvaialableQuantity = Result.Result;
                    }
                    AddButton.Alpha = 1f;
                    AddButton.Enabled = true;

                }
                else
                {
                    // On failure the reply text stays empty and Add keeps whatever state it
                    // already had.
                    Controller.ShowAlertOK("Ops.. something went wrong. Please ensure the device is connected to the internet and try again.", false);
                }
            };

            _dialog.Show();

        }
    }

    /// <summary>
    /// Row kinds of RequestPartsRecordsAdapter: position 0 is the add-new cell, every other row a record.
    /// </summary>
    public enum ViewType
    {
        AddNew = 0,
        Record = 1
    }
}
