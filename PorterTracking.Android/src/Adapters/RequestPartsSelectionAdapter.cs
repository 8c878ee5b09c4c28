/*
 * Lists parts for single-choice selection, with an optional "add new" row that opens a form for an
 * ad-hoc part, and filters the list by description. Items is the list on screen, and OriginalItems
 * holds the full list, captured on the first filter run. PartsFilter always searches OriginalItems
 * and then replaces Items with the matches. Choosing a part clears the flag on both lists so that
 * only the tapped part stays selected. The ad-hoc form builds a new PartItem and hands it to the
 * controller's adapter through InsertItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Java.Lang;
using PorterTracking.Android.ItemHolders;
using PorterTracking.Android.Views;
using PorterTracking.Core;
using RecyclerViewSearch;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace PorterTracking.Android.Adapters
{
    public class RequestPartsSelectionAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Null until the first filter run, and the unfiltered list after that.
        /// </summary>
        public System.Collections.Generic.List<PartItem> OriginalItems;
        public System.Collections.Generic.List<PartItem> Items;
        private AvailablePartsView Controller;

        public Filter Filter { get; private set; }
        public bool EnableAdhoc { get; set; } = false;
        
        /// <summary>
        /// Radio icons drawn for the selected and unselected states.
        /// </summary>
        int IMG_SELECTED = Resource.Drawable.RadioButtonSelected_Icon;
        int IMG_PENDING = Resource.Drawable.RadioButton_Icon;


        public RequestPartsSelectionAdapter(System.Collections.Generic.List<PartItem> Items, AvailablePartsView Controler, bool EnableAdhoc)
        {
            this.Items = Items;
            this.Controller = Controler;
            this.EnableAdhoc = EnableAdhoc;
            Filter = new PartsFilter(this);
        }
        public override int ItemCount => Items.Count;

        public override int GetItemViewType(int position)
        {
            // A row flagged IsAddNewItem gets the plain part cell when EnableAdhoc is false,
            // although OnClick still opens the ad-hoc form for it because it checks only
            // IsAddNewItem.
            if(EnableAdhoc && Items.Any() && Items.ElementAt(position).IsAddNewItem)
            {
                return 0;
            }
            return 1;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            

            switch(viewType){
                case 0:
                      View AddNewItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RequestPartsAddNewCell_View, parent, false);
                    return new RequestPartsAddNew_ViewHolder(AddNewItemView, OnClick);
                case 1:
                default:
                      
                      View DefaultItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RequestPartSelection_cell, parent, false);
                    return new RequestPartsSelection_ViewHolder(DefaultItemView, OnClick);
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
             // Only 0 and 1 come from GetItemViewType, so no default case is needed.
             switch(holder.ItemViewType)
            {
                case 0:
                    ConfigureAddNewCell(holder as RequestPartsAddNew_ViewHolder, position);
                    break;
                case 1:
                    ConfigureCell(holder as RequestPartsSelection_ViewHolder, position);
                    break;
            }
        }

        void ConfigureAddNewCell(RequestPartsAddNew_ViewHolder viewHolder, int position)
        {
            PartItem item = Items.ElementAt(position);
            viewHolder.AddText.Text = item.PartDescription;
        }
        void ConfigureCell(RequestPartsSelection_ViewHolder viewHolder, int position)
        {
            PartItem item = Items.ElementAt(position);
            viewHolder.ItemTitle.Text = item.PartDescription;
            if (item.Selected)
            {
                viewHolder.SelectImage.SetImageResource(IMG_SELECTED);
            }
            else
            {
                viewHolder.SelectImage.SetImageResource(IMG_PENDING);
            }

                     
        }
        void OnClick(int position)
        {
            PartItem partItem = Items.ElementAt(position);
            if (partItem.IsAddNewItem)
            {
                ShowRequestAdhodItemDialog();
            }
            else
            {
                // The flags in OriginalItems are cleared too, so parts hidden by the current
                // filter keep no earlier selection. NotifyDataSetChanged then redraws every radio
                // icon.
                foreach (var item in Items)
                {
                    item.Selected = false;
                }

                if (OriginalItems != null && OriginalItems.Any())
                {
                    foreach (var item in OriginalItems)
                    {
                        item.Selected = false;
                    }
                }

                Items.ElementAt(position).Selected = true;
                this.NotifyDataSetChanged();
            }
        }


        void ShowRequestAdhodItemDialog()
        {
            // The form's layout is inflated from the outer controller that owns this parts view.
            View LocView = Controller.Controller.LayoutInflater.Inflate(Resource.Layout.RequestPartsAdhocView, null);

            Button ButtonOK = LocView.FindViewById<Button>(Resource.Id.button_ok);
            Button ButtonCancel = LocView.FindViewById<Button>(Resource.Id.button_cancel);
            EditText DescriptionEditText = LocView.FindViewById<EditText>(Resource.Id.RequestPartsAdhoc_Description);
            EditText QuantityEditText = LocView.FindViewById<EditText>(Resource.Id.RequestPartsAdhoc_Quantity);


            if (LocView == null)
            {
                LoggingHelper.Log("Inside ShowConfirmDialog , LocView is null!", LoggingHelper.Type.Exception);
                return;
            }

            AlertDialog.Builder builder = new AlertDialog.Builder(Controller.Context);
            // As the form is not cancelable, it closes only through its buttons.
            builder.SetCancelable(false);

            builder.SetView(LocView);
            var _dialog = builder.Create();

            ButtonCancel.Click += (sender, e) => {
                //will close the dialog
                _dialog.Dismiss();
            };

            ButtonOK.Click += (sender, e) => {

                
                string Description = DescriptionEditText.Text;
                string QuantityText = QuantityEditText.Text;
                
                // Each failed check shows an alert and returns, leaving the form open so the user
                // can correct it.
                if (string.IsNullOrEmpty(Description))
                {
                    Controller.Controller.ShowAlertOK("Please enter the AdHoc item Description/Name", true);
                    return;                   
                }
                if (string.IsNullOrEmpty(QuantityText))
                {
                   Controller.Controller.ShowAlertOK("Please enter the AdHoc item requested quantity", true);
                    return;
                }
                

                // TryParse follows the current culture, so with "en-GB" the text "2.5" gives 2.5.
                // Text that is not a number, zero or less is refused as an empty field is.
                Decimal QuantityNumber;
                var HasErrors = !Decimal.TryParse(QuantityEditText.Text, out QuantityNumber) || QuantityNumber <= 0;

                if (!HasErrors)
                {
                    // The pkPartId of -1, the empty PartCode and IsAdhoc true mark a part that is
                    // not in the list. The quantity entered becomes SelectedQuantity.
                    PartItem partItem = new PartItem()
                    {
                        pkPartId = -1,
                        PartCode = "",
                        PartDescription = Description,
                        SelectedQuantity = QuantityNumber,
                        IsAdhoc = true,
                    };
                    Controller.Controller.Adapter.InsertItem(partItem);
                }
                else
                {
                    Controller.Controller.ShowAlertOK("Please enter the AdHoc item requested quantity", true);
                    return;
                }

                // On success both dialogs close: the parent dialog holding the parts list, then
                // this form.
                if (Controller.ParrentDialog != null)
                {
                    Controller.ParrentDialog.Dismiss();
                }
                _dialog.Dismiss();
            };

            _dialog.Show();

        }


        /// <summary>
        /// Android runs PerformFiltering on a worker thread and PublishResults on the UI thread, so
        /// the adapter's lists are replaced only in PublishResults.
        /// </summary>
        class PartsFilter : Filter
        {
            readonly RequestPartsSelectionAdapter _adapter;

            public PartsFilter(RequestPartsSelectionAdapter adapter)
            {
                _adapter = adapter;
            }

            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                var returnObj = new FilterResults();
                var results = new List<PartItem>();

                // The first run records the current Items as the full list, and later runs keep
                // it. A narrower search therefore starts from all parts, not from the last
                // matches.
                if (_adapter.OriginalItems == null)
                {
                    _adapter.OriginalItems = _adapter.Items;
                }
                // A null constraint (the search text cleared) filters nothing, as an empty one does.
                var text = constraint == null ? string.Empty : constraint.ToString().ToLower();

                // Matching is a case-insensitive substring test, so "bolt" matches "Hex Bolt M8",
                // and an empty text matches every part.
                if (_adapter.OriginalItems != null && _adapter.OriginalItems.Any())
                {
                    // Compare constraint to original values
                    results.AddRange(from part in _adapter.OriginalItems
                                     where part.PartDescription.ToLower().Contains(text)
                                     select part);
                }

                // The matches are wrapped as Java objects because FilterResults carries Java
                // values from one thread to the other.
                returnObj.Values = FromArray(results.Select(r => r.ToJavaObject()).ToArray());
                returnObj.Count = results.Count;

                constraint?.Dispose();

                return returnObj;
            }

            protected override void PublishResults(Java.Lang.ICharSequence constraint, Filter.FilterResults results)
            {
                // The wrapped values are turned back into PartItems and become the new Items, and
                // the using block disposes of the Java array.
                using (var values = results.Values)
                    _adapter.Items = values.ToArray<Java.Lang.Object>()
                        .Select(r => r.ToNetObject<PartItem>()).ToList();

                _adapter.NotifyDataSetChanged();

                // Don't do this and see GREF counts rising
                constraint?.Dispose();
                results.Dispose();
            }
        }



    }

   
    
}
