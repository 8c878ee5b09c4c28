/*
 * Shows a list of job log fields as editable rows and writes what the user enters back into each
 * field's Conforms value. GetItemViewType picks one of three cell kinds per field (option list,
 * date-time or free text), OnCreateViewHolder inflates the matching layout, and OnBindViewHolder
 * passes the row to a Configure method that fills it and wires handlers. Each handler finds its
 * field through the row position stored in the view's Tag, so the Tag has to be set on every bind.
 * Option and date picks go through dialogs that update the model and then call NotifyItemChanged
 * to redraw that one row, while typed text updates the model directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using PorterTracking.Android.Activities;
using PorterTracking.Android.ItemHolders;
using PorterTracking.Core;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace PorterTracking.Android.Adapters
{
    public class LogJobAdapter : RecyclerView.Adapter
    {     
        // Event handler for item clicks:
        public event EventHandler<int> ItemClick;
		
        // Underlying data set (a list of job log fields):
        public List<JobLogField> Items;

        /// <summary>
        /// Supplies the option lists, the alert, the layout inflater and the context that the
        /// dialogs are built on.
        /// </summary>
        private LogJobActivity Controller;
        
        // Load the adapter with the data set (job log fields) at construction time:
        public LogJobAdapter(List<JobLogField> Items, LogJobActivity Controler)
        {
            this.Items = Items;
            Controller = Controler;
        }
        
        public override int ItemCount => Items.Count;

        /// <summary>
        /// The option-list check comes first, so a field with a non-empty OptionList gets the
        /// option cell even when its Type is "DateTime". The "DateTime" test is case-sensitive.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var model = Items.ElementAt(position);



            if (!string.IsNullOrEmpty(model.OptionList))
            {
                return 1;
            }
            else if(model.Type == "DateTime")
            {
                return 2;
            }

            

            return 0;

        }

        


        /// <summary>
        /// The viewType values match those from GetItemViewType, and any other value falls to the
        /// text cell. Every holder gets OnClick, which raises ItemClick.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;
            switch(viewType)
            {
                case 1:
                    itemView = LayoutInflater.From(parent.Context).Inflate(
                    Resource.Layout.LogJobCell_Option, parent, false);
                    return new LogJobOptionList_ViewHolder(itemView, OnClick);
                case 2:
                    itemView = LayoutInflater.From(parent.Context).Inflate(
                    Resource.Layout.LogJobCell_DateTime, parent, false);
                    return new LogJobDateTime_ViewHolder(itemView, OnClick);
                default:
                    itemView = LayoutInflater.From(parent.Context).Inflate(
                    Resource.Layout.LogJobCell_TextInput, parent, false);
                    return new LogJobTextInput_ViewHolder(itemView, OnClick);

            }


           
            
        }

       

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var model = Items.ElementAt(position);
            // The holder's own ItemViewType is used rather than the field's type, so each
            // Configure method gets the holder class it casts to.
            switch(holder.ItemViewType)
            {
                case 1:
                    ConfigureOptionListCell(model, holder, position);
                    break;
                case 2:
                    ConfigureDateTimeCell(model, holder, position);
                    break;
                default:
                    ConfigureTextInputCell(model, holder, position);
                    break;

            }
            
        }

        void ConfigureTextInputCell(JobLogField model, RecyclerView.ViewHolder holder, int position)
        {
            var vholder = holder as LogJobTextInput_ViewHolder;
            vholder.TitleTextView.Text = model.HeaderName;
            // The handler is detached before Text is assigned, so putting the stored value into a
            // reused box does not fire TextChanged and write into a field. Detaching first also
            // keeps the handler from being added twice across rebinds.
            vholder.InputEditText.TextChanged -= InputEditText_TextChanged;
            vholder.InputEditText.Text = model.Conforms;
            // The position is boxed into Tag and cast back to int in the handlers.
            vholder.InputEditText.Tag = position; //so we can identify it later
            // Cells are reused, so the input type and Enabled are set on every bind: a text cell
            // does not keep numeric input, nor an editable one the disabled state, from an
            // earlier field.
            if (model.Type.ToLower() == "int64")
            {
                vholder.InputEditText.InputType = InputTypes.ClassNumber;
                vholder.InputEditText.Gravity = GravityFlags.CenterVertical;
            }
            else
            {
                vholder.InputEditText.InputType = InputTypes.ClassText;
            }
            
            // Only editable fields get the handler back, so a read-only box never writes to its
            // model.
            if (!model.ReadOnly)
            {
                vholder.InputEditText.Enabled = true;
                vholder.InputEditText.TextChanged += InputEditText_TextChanged;
            }
            else
            {
                vholder.InputEditText.Enabled = false;
            }
        }


        void ConfigureDateTimeCell(JobLogField model, RecyclerView.ViewHolder holder, int position)
        {
            var vholder = holder as LogJobDateTime_ViewHolder;
            vholder.TitleTextView.Text = model.HeaderName;
            vholder.DateTimeTextView.Text = model.Conforms;
            vholder.CalendarImageView.Tag = position; //so we can identify it later
            // Removing before adding keeps at most one subscription on the reused icon.
            vholder.CalendarImageView.Click -= CalendarImageView_Click;
            if (!model.ReadOnly)
            {
                // Shown again, as a reused view may have been hidden for a read-only field.
                vholder.CalendarImageView.Visibility = ViewStates.Visible;
                vholder.CalendarImageView.Click += CalendarImageView_Click;
            }
            else
            {
                vholder.CalendarImageView.Visibility = ViewStates.Gone;
            }
        }


        void ConfigureOptionListCell(JobLogField model, RecyclerView.ViewHolder holder, int position)
        {
            var vholder = holder as LogJobOptionList_ViewHolder;
            vholder.TitleTextView.Text = model.HeaderName;
            
            // An empty Conforms means nothing has been chosen yet. Otherwise the stored title is
            // shown, since ShowOptionListPicker puts the item id in Conforms and the title in
            // ConformsTextDescription.
            if (!string.IsNullOrEmpty(model.Conforms))
            {
                vholder.SelectOptionTextView.Text = model.ConformsTextDescription;
            }
            else
            {
                vholder.SelectOptionTextView.Text = "Select Option";
            }
            vholder.SelectOptionTextView.Tag = position;
            vholder.SelectOptionImageView.Tag = position;
           

            // The text and the icon share one handler. Both are detached first, and read-only
            // fields get none back, so tapping them does nothing.
            vholder.SelectOptionTextView.Click -= SelectOptionTextView_Click;
            vholder.SelectOptionImageView.Click -= SelectOptionTextView_Click;

            if (!model.ReadOnly)
            {
                vholder.SelectOptionTextView.Click += SelectOptionTextView_Click;
                vholder.SelectOptionImageView.Click += SelectOptionTextView_Click;
            }
        }

        //this is for when a user is selecting an option in a option list field
        void SelectOptionTextView_Click(object sender, EventArgs e)
        {
            var view = sender as View;
            var cellPos = (int)view.Tag;
            var model = Items.ElementAt(cellPos);

            // The list starts empty, so when GetOptionListFromType throws, the exception is logged
            // and the user sees the "No data options" alert instead.
            List<CheckBox_ListItem> options = new List<CheckBox_ListItem>();
            try
            {
                options = Controller.GetOptionListFromType(model);
            }
            catch(Exception ex)
            {
                LoggingHelper.Log(ex);
            }

            if(options.Any())
            {
                ShowOptionListPicker(model, cellPos, options);
            }   
            else
            {
                Controller.ShowAlertOK("No data options to select.");
            }
        }

        //this is for when a user is selecting a datetime field
        void CalendarImageView_Click(object sender, EventArgs e)
        {
            var view = sender as ImageView;
            var cellPos = (int)view.Tag;
            var model = Items.ElementAt(cellPos);

            ShowDatePickerDialog(model, cellPos);           
            
        }

        //this is for when a user is typing in a text field
        void InputEditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            var view = sender as EditText;
            var cellPos = (int)view.Tag;
            var model = Items.ElementAt(cellPos);

            // The event text is stored as the field value on each change, so the model stays
            // current without a separate save step.
            model.Conforms = e.Text.ToString();
        }

        void ShowOptionListPicker(JobLogField model, int pos, List<CheckBox_ListItem> items)
        {
            View LocView = Controller.LayoutInflater.Inflate(Resource.Layout.ItemSelectionView, null);

            ItemSelectionView LocationView = LocView.FindViewById<ItemSelectionView>(Resource.Id.ItemSelectionView);
            if (LocationView == null)
            {
                LoggingHelper.Log("Inside ShowOptionListPicker , LocView is null!", LoggingHelper.Type.Exception);
                return;
            }

            // Pre-selects the current choice. For example, Conforms "42" parses to 42 and the item
            // whose pkItemId is 42 is marked Selected. Text that is not a number, or an id not in
            // the list, leaves nothing selected.
            if(!string.IsNullOrEmpty(model.Conforms))
            {
                long id = 0; 
                var success = Int64.TryParse(model.Conforms, out id);
                if (success)
                {
                    var Option = items.SingleOrDefault(x => x.pkItemId == id);
                    if(Option != null)
                    {
                        Option.Selected = true;
                    }
                }

                
            }

            LocationView.SetAdapterItems(items, false);
            LocationView.SetTitle("Select Option");

            AlertDialog.Builder builder = new AlertDialog.Builder(Controller);
            // As the dialog is not cancelable, it closes only through its Cancel or Choose button.
            builder.SetCancelable(false);

            builder.SetView(LocView);
            var _dialog = builder.Create();

            LocationView.ButtonCancel.Click += (sender, e) => {
                //will close the dialog
                _dialog.Dismiss();
            };

            LocationView.ButtonChoose.Click += (sender, e) => {

                // get Select location
                var selectedItem = LocationView.GetSelectedItem();

                // The id is saved as text and the title separately, and NotifyItemChanged rebinds
                // the row so the title appears in place of "Select Option".
                model.Conforms = selectedItem.pkItemId.ToString();
                model.ConformsTextDescription = selectedItem.Title;

                NotifyItemChanged(pos);

                _dialog.Dismiss();
            };

            _dialog.Show();
        }

        void ShowDatePickerDialog(JobLogField model, int CellPos)
        {
            DateTime defaultDate;
            // An empty value opens the picker on today. Otherwise the stored text is parsed back,
            // which includes the "dd MMMM yyyy hh:mm tt" text written by ShowTimeDialog.
            if (string.IsNullOrEmpty(model.Conforms))
            {
                defaultDate = DateTime.Now;
            }
            else
            {
                defaultDate = DateTime.Parse(model.Conforms);
            }

            DatePickerDialog dialog = new DatePickerDialog(Controller, (o, e) =>
            {
                // Android months are zero-based: picking March gives e.Month 2, stored as month 3,
                // and the -1 below turns the month back when seeding the picker. The current hour
                // and minute only seed the time dialog that follows.
                DateTime dateTime = new DateTime(e.Year, e.Month + 1, e.DayOfMonth, DateTime.Now.Hour, DateTime.Now.Minute, 0);
                ShowTimeDialog(model, CellPos, dateTime);
            }, defaultDate.Year, defaultDate.Month - 1, defaultDate.Day);
            dialog.Show();
        }


        /// <summary>
        /// This is the second step of date-time entry. It keeps the picked day, takes the hour and
        /// minute from the time picker and sets seconds to zero.
        /// </summary>
        void ShowTimeDialog(JobLogField model, int CellPos, DateTime TheSelectedDate)
        {
            bool is24HourView = true;
            TimePickerDialog dialog = new TimePickerDialog(Controller, (o, e) =>
            {
                DateTime dateTime = new DateTime(TheSelectedDate.Year, TheSelectedDate.Month, TheSelectedDate.Day, e.HourOfDay, e.Minute, 0);

                // The picker runs in 24-hour mode but the value is stored in 12-hour form with a
                // designator, so hour 14, minute 5 is written as "02:05 PM".
                model.Conforms = dateTime.ToString("dd MMMM yyyy hh:mm tt");

                NotifyItemChanged(CellPos);
            }, TheSelectedDate.Hour, TheSelectedDate.Minute, is24HourView);
            dialog.Show();

        }

        // Raise an event when the item-click takes place:
        void OnClick(int position)
        {
            // With no subscriber, nothing is raised.
            ItemClick?.Invoke(this, position);
        }
		
		
    }
}
