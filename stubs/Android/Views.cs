// Stand-in for Mono.Android's view system: Android.Views (View, ViewGroup, layout params, animations,
// IME actions) and Android.Widget (TextView, EditText, Button, CheckBox, ImageView, ProgressBar,
// LinearLayout, Filter). Views form a real tree built by the layout inflater; FindViewById searches it,
// Click/TextChanged/CheckedChange fire as the device taps and types.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags] public enum GravityFlags { CenterVertical = 16, Center = 17 }
    public enum TextAlignment { Inherit = 0, Center = 4 }
    [Flags] public enum SoftInput { AdjustPan = 32 }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }

        public Context Context { get; }
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public float Alpha { get; set; } = 1;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        public TextAlignment TextAlignment { get; set; }
        internal ViewGroup Parent;
        internal Animation Animation;
        internal int ScrollX, ScrollY;

        public event EventHandler Click;
        internal bool HasClick => Click != null;
        public virtual bool PerformClick() { if (Click == null) return false; Click(this, EventArgs.Empty); return true; }

        public T FindViewById<T>(int id) where T : View => Cast<T>(Find(id), id);
        internal View Find(int id) => id == 0 ? null : Id == id ? this : Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
        internal static T Cast<T>(View v, int id) where T : View =>
            v == null ? null : v as T ?? throw new InvalidCastException("view '" + App.Res.Name(id) + "' is a " + v.GetType().Name + ", not a " + typeof(T).Name);

        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        public void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
        public void SetBackgroundColor(Color color) => Background = new Drawable(color.ToString());
        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : new Drawable(App.Res.Name(resid));
        /// <summary>
        /// This only stores the animation. Nothing runs over Duration and Alpha stays unchanged,
        /// whereas Android plays the animation over the following frames.
        /// </summary>
        public void StartAnimation(Animation animation) => Animation = animation;

        internal virtual IEnumerable<View> Children => Enumerable.Empty<View>();
        internal virtual IEnumerable<View> ShownChildren => Children;
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        internal void AddView(View child)
        {
            // Android throws IllegalStateException when the child already has a parent. This stub
            // instead detaches the child from its old parent first, so moving a view never fails
            // here.
            child.Parent?.RemoveView(child);
            children.Add(child);
            child.Parent = this;
        }
        internal void RemoveView(View child) { children.Remove(child); child.Parent = null; }
        internal void RemoveAllViews() { foreach (var c in children.ToList()) RemoveView(c); }
        internal override IEnumerable<View> Children => children;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public bool FillAfter { get; set; }
    }

    public class AlphaAnimation : Animation
    {
        internal readonly float From, To;
        public AlphaAnimation(float fromAlpha, float toAlpha) { From = fromAlpha; To = toAlpha; }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { Next = 5, Done = 6 }
}

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        // Setting the text, by code or by typing, raises TextChanged, as a TextWatcher sees it.
        public string Text
        {
            get => text;
            set
            {
                var before = text.Length;
                text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs(new Java.Lang.String(text), 0, before, text.Length));
            }
        }
        public Java.Lang.ICharSequence TextFormatted { get => new Java.Lang.String(text); set => Text = value?.ToString(); }
        /// <summary>
        /// The buffer type is ignored and only the plain string is kept, so spans are lost. Android
        /// instead stores a spannable or editable buffer according to the type.
        /// </summary>
        public void SetText(Java.Lang.ICharSequence text, BufferType type) => TextFormatted = text;
        /// <summary>
        /// This goes through the Text setter, so TextChanged reports start 0 with the whole old and
        /// new lengths. Android reports only the appended range: start at the old length, before 0.
        /// </summary>
        public void Append(Java.Lang.ICharSequence text) => Text = this.text + text;
        public int Length() => text.Length;

        public string Hint { get; set; }
        public InputTypes InputType { get; set; }
        public GravityFlags Gravity { get; set; }
        internal Color TextColor = Color.Black;
        internal TypefaceStyle Style;
        internal bool CursorVisible = true;
        public void SetTextColor(Color color) => TextColor = color;
        public void SetTextColor(ColorStateList colors) => TextColor = colors.DefaultColor;
        public ColorStateList TextColors => new ColorStateList(TextColor);
        /// <summary>
        /// The typeface argument is ignored and only the style is kept, unlike Android, which
        /// applies the typeface.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Style = style;
        public void SetCursorVisible(bool visible) => CursorVisible = visible;

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;
        internal void OnEditorAction(ImeAction action) => EditorAction?.Invoke(this, new EditorActionEventArgs(false, action));

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        public class EditorActionEventArgs : EventArgs
        {
            internal EditorActionEventArgs(bool handled, ImeAction actionId) { Handled = handled; ActionId = actionId; }
            public ImeAction ActionId { get; }
            public bool Handled { get; set; }
        }
    }

    public class EditText : TextView
    {
        internal int Selection;
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Any index is stored here, while Android throws IndexOutOfBoundsException for an index
        /// past the text's length.
        /// </summary>
        public void SetSelection(int index) => Selection = index;
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        // A tap toggles, then runs the click listener.
        public override bool PerformClick() { Checked = !Checked; base.PerformClick(); return true; }

        public class CheckedChangeEventArgs : EventArgs
        {
            internal CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        internal string Image;
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public void SetImageResource(int resId) => Image = App.Res.Name(resId);
        public void SetImageBitmap(Bitmap bm) => Image = bm == null ? null : "bitmap " + bm.Width + "x" + bm.Height;
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public float Weight { get; set; }
        }
    }

    // Filtering runs PerformFiltering then PublishResults, both before InvokeFilter returns.
    public abstract class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);
        /// <summary>
        /// Android runs PerformFiltering on a worker thread and PublishResults later on the UI
        /// thread. Here both run on the caller's thread.
        /// </summary>
        public void InvokeFilter(string constraint)
        {
            var c = constraint == null ? null : new Java.Lang.String(constraint);
            PublishResults(c, PerformFiltering(c));
        }

        public class FilterResults : Java.Lang.Object
        {
            public Java.Lang.Object Values { get; set; }
            public int Count { get; set; }
        }
    }
}
