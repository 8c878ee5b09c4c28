/*
 * Drives a RecyclerView checklist whose look and behaviour depend on fixed row positions. Each row
 * shows a JobLogField's description with an icon for its Conforms value ("Y", "N" or "NA").
 * Tapping the text cycles that value, and tapping the side button opens an option dialog for the
 * field type mapped from the row number. Row 16 is the only row with an enabled button, and it is
 * forced to "N"; it opens a signature dialog that stores the client's signature before a refusal
 * option dialog. Rows 0, 1, 17, 18 and 19 are styled as headings. The Items list is shared with
 * LogJobActivity, so changes made here are what the activity submits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using PorterTracking.Android.Abstract;
using PorterTracking.Android.Activities;
using PorterTracking.Android.Dialogs;
using PorterTracking.Core;
using static Android.Widget.TextView;
using SignaturePad;
using PorterTracking.Core.Models;
using PorterTracking.Android.Helpers;
using Android.App;

namespace PorterTracking.Android.Adapters
{
	public class LogJobAdapter : RecyclerView.Adapter
	{
		public List<JobLogField> Items { get; set; }
		/// <summary>
		/// Used for inflating dialogs, for the option dialogs, and for reaching the view model's
		/// session user id.
		/// </summary>
		private LogJobActivity context;
		/// <summary>
		/// Set each time a signature dialog is built. The dialog's OK and Clear handlers read this
		/// field when clicked, so they act on the most recently built pad.
		/// </summary>
		private SignaturePadView signaturePad;
		public LogJobAdapter(List<JobLogField> items, LogJobActivity context)
		{
			Items = items;
			this.context = context;
		}
		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup viewGroup, int i)
		{
			View view;
			view = LayoutInflater.From(viewGroup.Context).Inflate(Resource.Layout.List_LogJobItem, viewGroup, false);
			// Every holder receives int.MinValue as its start position; the click handlers wired
			// inside the holder pass the row it is bound to (Position) instead.
			return new LogJobAdapterViewHolder(view, OnClick, OnHourglassClick, OnCellClick, int.MinValue);
		}
		public override int ItemCount
		{
			// A null list reports zero rows, so binding is never requested.
			get { return Items == null ? 0 : Items.Count; }
		}
		/// <summary>
		/// Each bind restyles the recycled holder completely: colour, button state, icon and text
		/// style are all set again for the new row, so nothing from the holder's previous row
		/// remains.
		/// </summary>
		public override void OnBindViewHolder(RecyclerView.ViewHolder vHolder, int position)
		{
			LogJobAdapterViewHolder holder = vHolder as LogJobAdapterViewHolder;

			JobLogField item = Items[position];
			
			holder.VDataContext = item;
			holder.Position = position;
			// Odd rows get the gray background and even rows get white smoke, for example row 3 is
			// gray and row 4 is white smoke.
			holder.HMain.SetBackgroundColor(new Color(ContextCompat.GetColor(holder.ItemView.Context, position % 2 > 0 ? Resource.Color.lgt_solid_Gray : Resource.Color.lgt_solid_WhiteSmoke)));
			holder.ButtonList.Visibility = position == 0 ? ViewStates.Invisible : ViewStates.Visible;

			//------------Make it look disabled------------
			bool IsEnabled = position == 16;

			// Every row except 16 gets a button that cannot be focused, enabled or clicked, even
			// when it is visible.
			holder.ButtonList.Focusable = IsEnabled;
			holder.ButtonList.FocusableInTouchMode = IsEnabled;
			holder.ButtonList.Enabled = IsEnabled;
			holder.ButtonList.Clickable = IsEnabled;
			//---------------------------------------------

			holder.TableTitleDesc.Text = item.Description;

			// The holder's own listener is already attached and passes its bound Position, so this
			// one is not added.
			if(!((TextView)holder.TableTitleDesc).HasOnClickListeners)
				holder.TableTitleDesc.Click += (s, e) => OnCellClick(s, holder, position);

			// A null or empty Conforms matches no case, so the row keeps whatever icon the
			// recycled holder last showed, unless a branch below clears it.
			switch (item.Conforms)
			{
				case "Y": holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.check, 0, 0, 0); break;
				case "N": holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.normal_red_cross, 0, 0, 0); break;
				case "NA": holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.na, 0, 0, 0); break;
			}


			// Row 16 is reset to "N" on every bind, so its value always returns to "N" when the
			// row is redrawn.
			if (IsEnabled)
			{
				item.Conforms = "N";

				holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.normal_red_cross, 0, 0, 0);

				if(((TextView)holder.ButtonList).HasOnClickListeners)
					holder.ButtonList.Click += (s, e) => OnPreSignatureRefusalClick(s, holder, position);
			}

			// These style branches run after the icon switch. For rows 0, 1, 17, 18 and 19 they
			// clear the icon again, so the conformity icon only appears on the other rows.
			if (position == 0)
			{
				holder.TableTitleDesc.TextSize = 12;
				// With a density of 2.0, 3 dip becomes 6 px. The same conversion gives 1.5 dip as
				// 3 px and 1 dip as 2 px.
				holder.ViewLine.LayoutParameters.Height = (int)ConvertDipToPx(3f);

				holder.TableTitleDesc.SetTextColor(Color.Black);
				holder.TableTitleDesc.SetTypeface(null, TypefaceStyle.Normal);
				holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
			}
			else if (position == 1 || position == 17 || position == 18 || position == 19)
			{
				holder.TableTitleDesc.TextSize = 15;
				holder.ViewLine.LayoutParameters.Height = (int)ConvertDipToPx(1.5f);

				holder.TableTitleDesc.SetTextColor(new Color(ContextCompat.GetColor(holder.ItemView.Context, Resource.Color.blue_soft)));
				holder.TableTitleDesc.SetTypeface(null, TypefaceStyle.Bold);

				holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
			}
			else
			{
				holder.TableTitleDesc.TextSize = 15;
				holder.ViewLine.LayoutParameters.Height = (int)ConvertDipToPx(1f);

				holder.TableTitleDesc.SetTextColor(Color.Black);
				holder.TableTitleDesc.SetTypeface(null, TypefaceStyle.Normal);
			}
			// Row 17 also removes its button from the layout entirely. Row 0 only makes its button
			// invisible, so that row still reserves the space.
			if(position == 17)
			{
				holder.ButtonList.Visibility = ViewStates.Gone;
				holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
			}
		}
		/// <summary>
		/// Opens the option selection dialog for the field type mapped from the clicked row. The
		/// dialog is disposed whether it ends in OK or Cancel.
		/// </summary>
		private void OnClick(object source, LogJobAdapterViewHolder holder, int position)
		{
			IPorterDialog dialog = new PorterDialogLogJobOptionSelection(context, Items, GetLogFieldTypeFromPosition(position));
			dialog.OnCancel += (s, e) => dialog.Dispose();
			dialog.OnOK += (s, e) => dialog.Dispose();
			dialog.ShowDialog();
		}
		/// <summary>
		/// Tapping cycles N → NA → Y → N and updates both the item and the holder's icon at once;
		/// any other value is left unchanged. For example, a row at "NA" becomes "Y" and shows the
		/// check icon.
		/// </summary>
		private void OnCellClick(object source, LogJobAdapterViewHolder holder, int position)
		{
			switch(Items[position].Conforms)
			{
				case "N":
					Items[position].Conforms = "NA";

					holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.na, 0, 0, 0);

					break;
				case "NA":
					Items[position].Conforms = "Y";

					holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.check, 0, 0, 0);

					break;
				case "Y":
					Items[position].Conforms = "N";

					holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.normal_red_cross, 0, 0, 0);

					break;
			}
		}
		/// <summary>
		/// The sender must be a TextView, otherwise the cast throws before the picker is opened.
		/// </summary>
		private void OnHourglassClick(object source, LogJobAdapterViewHolder holder, int position)
		{
			TextView stextView = (TextView)source;

			OpenLogFieldDateTimePicker(position, stextView);
		}


		/// <summary>
		/// Runs the pre-signature refusal flow for row 16. A signature must be drawn, then OK
		/// stores it for the session user and opens the RefusedAdvised option dialog. Accepting
		/// that dialog sets the row to "N".
		/// </summary>
		private void OnPreSignatureRefusalClick(object source, LogJobAdapterViewHolder holder, int position)
		{
			long userId = ((LogJobViewModel)context.ViewModel).DataM.Session.pkUserId;

			View view = context.LayoutInflater.Inflate(Resource.Layout.PreSignatureDialog, null);

			AlertDialog.Builder builder = new AlertDialog.Builder(context);
			builder.SetCancelable(false);
			builder.SetView(view);

			AlertDialog PreSignatureDialog = builder.Create();
			// The dialog is shown before its buttons and pad are wired; the handlers only matter
			// once the user interacts.
			PreSignatureDialog.Show();

			Button OkButton = view.FindViewById<Button>(Resource.Id.btn_ok);
			// OK starts disabled and is enabled by the pad's StrokeCompleted event; Clear disables
			// it again, so OK is only active once a stroke has been drawn.
			OkButton.Enabled = false;
			OkButton.Alpha = 0.6f;
			OkButton.Click += (object s, EventArgs e) =>
			{
				var clientSignature = signaturePad.GetImageStreamAsync(SignatureImageFormat.Png);
				// Blocks the UI thread until the PNG stream is ready, then uses its Result.
				Task.WaitAll(clientSignature);
				// SingleOrDefault throws if more than one entry has this user id. If no entry has
				// it, the result is null and setting ClientSignature throws.
				SignaturePadHelper.SelectedSignatureData.SingleOrDefault(x => x.UserId == userId).ClientSignature = clientSignature.Result;

				PreSignatureDialog.Dismiss();
				IPorterDialog dialog = new PorterDialogLogJobOptionSelection(context, Items, LogFieldTypeEnum.RefusedAdvised);
				dialog.OnCancel += (sender, ee) => dialog.Dispose();
				dialog.OnOK += (sender, ee) => 
				{
					Items[position].Conforms = "N";
					holder.TableTitleDesc.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.normal_red_cross, 0, 0, 0);

					dialog.Dispose();
				};
				dialog.ShowDialog();
			};

			Button ClearButton = view.FindViewById<Button>(Resource.Id.btn_clear);
			ClearButton.Click += (object s, EventArgs e) =>
			{
				signaturePad.Clear();
				OkButton.Enabled = false;
				OkButton.Alpha = 0.6f;
			};

			Button CancelButton = view.FindViewById<Button>(Resource.Id.btn_cancel);
			CancelButton.Click += (object s, EventArgs e) => PreSignatureDialog.Dismiss();

			// Assigned to the shared field before any button can be clicked, so the OK and Clear
			// handlers read this pad.
			signaturePad = view.FindViewById<SignaturePadView>(Resource.Id.signaturePadC);
			signaturePad.StrokeColor = Color.Black;
			signaturePad.SignaturePrompt = "Signature of either Client or Criminal Justice";

			signaturePad.SignaturePromptTextColor= Color.Rgb(105, 105, 105);
			signaturePad.ClearLabelTextColor = Color.Rgb(255, 0, 4);
			signaturePad.Caption.SetTextSize(ComplexUnitType.Sp, context.Resources.GetInteger(Resource.Integer.signaturePadPromptFontSize));

			signaturePad.SignaturePromptFont = SignaturePadHelper.boldFont;
			signaturePad.Caption.SetTextSize(ComplexUnitType.Pt, context.Resources.GetInteger(Resource.Integer.signaturePadPromptFontSize));

			signaturePad.StrokeCompleted += ((object s, EventArgs e) =>
			{
				OkButton.Enabled = true;
				OkButton.Alpha = 1.0f;

			});
			// Applied after Show, making the dialog 20 px narrower than the screen's pixel width.
			PreSignatureDialog.Window.SetAttributes(new WindowManagerLayoutParams(PreSignatureDialog.Window.Attributes) { Width = context.Resources.DisplayMetrics.WidthPixels - 20 });
		}


		/// <summary>
		/// Maps a row to its field type using position % 20. Rows 17 to 19, and any remainder with
		/// no case, fall to Hazards. For example, position 23 gives remainder 3, which is Photos.
		/// </summary>
		public LogFieldTypeEnum GetLogFieldTypeFromPosition(int position)
		{
			switch (position % 20)
			{
				case 0: return LogFieldTypeEnum.ClientArea;
				case 1: return LogFieldTypeEnum.OtherArea;
				case 2: return LogFieldTypeEnum.DeliveryAccurate;
				case 3: return LogFieldTypeEnum.Photos;
				case 4: return LogFieldTypeEnum.TransitAccurate;
				case 5: return LogFieldTypeEnum.Hazards;
				case 6: return LogFieldTypeEnum.TimeBonus;
				case 7: return LogFieldTypeEnum.PPE_Fitted;
				case 8: return LogFieldTypeEnum.WorkArea;
				case 9: return LogFieldTypeEnum.ClApprCondToSalvage;
				case 10: return LogFieldTypeEnum.Signature;
				case 11: return LogFieldTypeEnum.RefusedAdvised;
				case 12: return LogFieldTypeEnum.ChangedClinRequirements;
				case 13: return LogFieldTypeEnum.OtherProductsSupplied;
				case 14: return LogFieldTypeEnum.ProductsReceived;
				case 15: return LogFieldTypeEnum.DateTimeSecurityArrived;
				case 16: return LogFieldTypeEnum.PreSignatureRefusal;
				case 20: return LogFieldTypeEnum.AreasParts;
				default: return LogFieldTypeEnum.Hazards;
			}
		}
		/// <summary>
		/// Scales by the system display density and rounds to the nearest whole pixel. For example,
		/// 1.5 dip at density 2.625 gives 3.9375, and Floor(4.4375) = 4. 0.3 dip at density 1.0
		/// gives 0.3, which is lifted to 1.0, and Floor(1.5) = 1.
		/// </summary>
		public static float ConvertDipToPx(float dip)
		{
			float pixels = dip * Resources.System.DisplayMetrics.Density;

			if (pixels > 0 && pixels < 1.0f)
				pixels = 1.0f;//Some devices may get 0px value; align to "1.0 px" just to be upward

			return (float)System.Math.Floor(pixels + 0.5f);//Round and normalise the conversion
		}
	}
	/// <summary>
	/// Holds one checklist row's views, plus the item and position most recently bound to it by
	/// OnBindViewHolder.
	/// </summary>
	public class LogJobAdapterViewHolder : RecyclerView.ViewHolder
	{
		/// <summary>
		/// Set to the row's JobLogField on each bind; typed as object, so readers must cast it.
		/// </summary>
		public object VDataContext { get; set; }
		public LinearLayout HMain { get; set; }
		public TextView TableTitleDesc { get; set; }
		public TextView ButtonList { get; set; }
		public View ViewLine { get; set; }
		/// <summary>
		/// Starts at 0 until the first bind, since the constructor's startPosition argument is not
		/// stored.
		/// </summary>
		public int Position { get; set; }
		/// <summary>
		/// Holds the hourglass handler passed in at construction; the constructor does not attach
		/// it to any view.
		/// </summary>
		public Action<object, LogJobAdapterViewHolder, int> HourglassClick { get; private set; }
		/// <summary>
		/// Handlers are bound once when the holder is created and receive the bound Position
		/// property, so a rebound holder reports its new row.
		/// </summary>
		public LogJobAdapterViewHolder(View itemView, Action<object, LogJobAdapterViewHolder, int> listener, Action<object, LogJobAdapterViewHolder, int> HGlistener, Action<object, LogJobAdapterViewHolder, int> CellClicklistener, int startPosition) : base(itemView)
		{
			// The casts expect hori_main to be a LinearLayout and table_title_desc and table_btn
			// to be TextViews in List_LogJobItem.
			HMain = ((LinearLayout)itemView.FindViewById(Resource.Id.hori_main));
			TableTitleDesc = ((TextView)itemView.FindViewById(Resource.Id.table_title_desc));
			ButtonList = ((TextView)itemView.FindViewById(Resource.Id.table_btn));
			ViewLine = ((View)itemView.FindViewById(Resource.Id.view_line));

			TableTitleDesc.Click += (s, e) => CellClicklistener(s, this, Position);

			HourglassClick = HGlistener;

			ButtonList.Click += (s, e) =>     listener(s, this, Position);
		}
	}
}
