// Stand-in for Android (Mono.Android: Android.Widget), for building and running the library here.
// Layouts place their children as Android's do (a frame by margins and gravity, a linear layout in
// a row or column, a scroll view over a taller child); text views keep their text, hint, colours,
// size and input type; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public enum ToastLength { Short = 0, Long = 1 }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        /// <summary>
        /// The attribute set is ignored here and in the other widgets' attribute constructors, so
        /// no XML attribute such as orientation, gravity, text or size takes effect; on Android
        /// these constructors read them.
        /// </summary>
        public FrameLayout(Context context, IAttributeSet attrs) : base(context) { }
        protected FrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        /// <summary>
        /// On Android a wrap-content frame measures its MatchParent children a second time at the
        /// frame's final size; this stub measures each child once, so such children keep their
        /// first measured size.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int maxWidth = 0, maxHeight = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;
                MeasureChildWithMargins(child, widthMeasureSpec, 0, heightMeasureSpec, 0);
                var lp = child.LayoutParameters as MarginLayoutParams;
                maxWidth = Math.Max(maxWidth, child.MeasuredWidth + (lp?.LeftMargin ?? 0) + (lp?.RightMargin ?? 0));
                maxHeight = Math.Max(maxHeight, child.MeasuredHeight + (lp?.TopMargin ?? 0) + (lp?.BottomMargin ?? 0));
            }
            maxWidth = Math.Max(maxWidth + PaddingLeft + PaddingRight, SuggestedMinimumWidth);
            maxHeight = Math.Max(maxHeight + PaddingTop + PaddingBottom, SuggestedMinimumHeight);
            SetMeasuredDimension(ResolveSize(maxWidth, widthMeasureSpec), ResolveSize(maxHeight, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int parentLeft = PaddingLeft, parentRight = r - l - PaddingRight;
            int parentTop = PaddingTop, parentBottom = b - t - PaddingBottom;
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;
                var lp = child.LayoutParameters as MarginLayoutParams;
                int lm = lp?.LeftMargin ?? 0, rm = lp?.RightMargin ?? 0, tm = lp?.TopMargin ?? 0, bm = lp?.BottomMargin ?? 0;
                var gravity = (child.LayoutParameters as LayoutParams)?.Gravity ?? GravityFlags.NoGravity;
                int w = child.MeasuredWidth, h = child.MeasuredHeight;
                // Start and End flags fall back to Left and Right through the low three bits, with
                // no mirroring for right-to-left layout as Android does.
                int left = ((int)gravity & 7) switch
                {
                    (int)GravityFlags.CenterHorizontal => parentLeft + (parentRight - parentLeft - w) / 2 + lm - rm,
                    (int)GravityFlags.Right => parentRight - w - rm,
                    _ => parentLeft + lm,
                };
                int top = ((int)gravity & 0x70) switch
                {
                    (int)GravityFlags.CenterVertical => parentTop + (parentBottom - parentTop - h) / 2 + tm - bm,
                    (int)GravityFlags.Bottom => parentBottom - h - bm,
                    _ => parentTop + tm,
                };
                child.Layout(left, top, left + w, top + h);
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams f) Gravity = f.Gravity;
            }
            public GravityFlags Gravity { get; set; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        GravityFlags gravity = GravityFlags.Left | GravityFlags.Top;

        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context) { }

        public Orientation Orientation { get; set; }
        public void SetGravity(GravityFlags gravity) { this.gravity = gravity; RequestLayout(); }

        /// <summary>
        /// Android's LinearLayout shares leftover space by layout weight; these layout parameters
        /// have no weight, so children only get their measured sizes.
        /// </summary>
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Horizontal ? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent) : new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            bool vertical = Orientation == Orientation.Vertical;
            int total = 0, across = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;
                var lp = (MarginLayoutParams)child.LayoutParameters;
                if (vertical)
                {
                    MeasureChildWithMargins(child, widthMeasureSpec, 0, heightMeasureSpec, total);
                    total += child.MeasuredHeight + lp.TopMargin + lp.BottomMargin;
                    across = Math.Max(across, child.MeasuredWidth + lp.LeftMargin + lp.RightMargin);
                }
                else
                {
                    MeasureChildWithMargins(child, widthMeasureSpec, total, heightMeasureSpec, 0);
                    total += child.MeasuredWidth + lp.LeftMargin + lp.RightMargin;
                    across = Math.Max(across, child.MeasuredHeight + lp.TopMargin + lp.BottomMargin);
                }
            }
            int width = (vertical ? across : total) + PaddingLeft + PaddingRight;
            int height = (vertical ? total : across) + PaddingTop + PaddingBottom;
            SetMeasuredDimension(ResolveSize(Math.Max(width, SuggestedMinimumWidth), widthMeasureSpec), ResolveSize(Math.Max(height, SuggestedMinimumHeight), heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            bool vertical = Orientation == Orientation.Vertical;
            int width = r - l, height = b - t;
            int total = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;
                var lp = (MarginLayoutParams)child.LayoutParameters;
                total += vertical ? child.MeasuredHeight + lp.TopMargin + lp.BottomMargin : child.MeasuredWidth + lp.LeftMargin + lp.RightMargin;
            }
            int horizontalGravity = (int)gravity & 7, verticalGravity = (int)gravity & 0x70;
            int pos = vertical
                ? PaddingTop + (verticalGravity == (int)GravityFlags.CenterVertical ? (height - PaddingTop - PaddingBottom - total) / 2 : verticalGravity == (int)GravityFlags.Bottom ? height - PaddingTop - PaddingBottom - total : 0)
                : PaddingLeft + (horizontalGravity == (int)GravityFlags.CenterHorizontal ? (width - PaddingLeft - PaddingRight - total) / 2 : horizontalGravity == (int)GravityFlags.Right ? width - PaddingLeft - PaddingRight - total : 0);
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone) continue;
                var lp = (LayoutParams)child.LayoutParameters;
                int w = child.MeasuredWidth, h = child.MeasuredHeight;
                int childGravity = lp.Gravity == GravityFlags.NoGravity ? (int)gravity : (int)lp.Gravity;
                if (vertical)
                {
                    int space = width - PaddingLeft - PaddingRight - w;
                    int left = PaddingLeft + lp.LeftMargin + ((childGravity & 7) == (int)GravityFlags.CenterHorizontal ? space / 2 : (childGravity & 7) == (int)GravityFlags.Right ? space : 0);
                    int top = pos + lp.TopMargin;
                    child.Layout(left, top, left + w, top + h);
                    pos = top + h + lp.BottomMargin;
                }
                else
                {
                    int space = height - PaddingTop - PaddingBottom - h;
                    int top = PaddingTop + lp.TopMargin + ((childGravity & 0x70) == (int)GravityFlags.CenterVertical ? space / 2 : (childGravity & 0x70) == (int)GravityFlags.Bottom ? space : 0);
                    int left = pos + lp.LeftMargin;
                    child.Layout(left, top, left + w, top + h);
                    pos = left + w + lp.RightMargin;
                }
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams f) Gravity = f.Gravity;
            }
            public GravityFlags Gravity { get; set; }
        }
    }

    /// <summary>A frame whose one child scrolls along one axis; a drag past the touch slop scrolls it.</summary>
    public abstract class ScrollingFrame : FrameLayout
    {
        readonly bool vertical;
        float lastMotion;
        bool beingDragged;

        internal ScrollingFrame(Context context, bool vertical) : base(context) { this.vertical = vertical; }

        float along(MotionEvent e) => vertical ? e.GetY() : e.GetX();

        /// <summary>As Android does, the child's size along the scroll axis is its own content's, whatever its layout parameters say.</summary>
        protected override void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
        {
            var lp = child.LayoutParameters;
            int unspecified = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            if (vertical)
                child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight + widthUsed, lp.Width), unspecified);
            else
                child.Measure(unspecified, GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom + heightUsed, lp.Height));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            ScrollTo(ScrollX, ScrollY);
        }

        static int clamp(int n, int my, int child) => (my >= child || n < 0) ? 0 : (my + n > child) ? child - my : n;

        public override void ScrollTo(int x, int y)
        {
            // Android's ScrollView throws when a second child is added; this stub allows more, but
            // scrolling is clamped by the first child alone.
            var child = GetChildAt(0);
            if (child != null)
            {
                x = clamp(x, Width - PaddingLeft - PaddingRight, child.Width);
                y = clamp(y, Height - PaddingTop - PaddingBottom, child.Height);
            }
            base.ScrollTo(x, y);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    lastMotion = along(ev);
                    beingDragged = false;
                    break;
                case MotionEventActions.Move:
                    if (!beingDragged && Math.Abs(along(ev) - lastMotion) > ViewConfiguration.Get(Context).ScaledTouchSlop)
                    {
                        beingDragged = true;
                        lastMotion = along(ev);
                        Parent?.RequestDisallowInterceptTouchEvent(true);
                    }
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    beingDragged = false;
                    break;
            }
            return beingDragged;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    lastMotion = along(ev);
                    break;
                case MotionEventActions.Move:
                    int delta = (int)(lastMotion - along(ev));
                    if (!beingDragged && Math.Abs(delta) > ViewConfiguration.Get(Context).ScaledTouchSlop)
                        beingDragged = true;
                    if (beingDragged)
                    {
                        lastMotion = along(ev);
                        if (vertical) ScrollBy(0, delta);
                        else ScrollBy(delta, 0);
                    }
                    break;
                // Lifting the finger stops the scroll where it is; Android's scroll views fling on
                // with the release velocity and can over-scroll, neither of which happens here.
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    beingDragged = false;
                    break;
            }
            return true;
        }
    }

    public class ScrollView : ScrollingFrame
    {
        public ScrollView(Context context) : base(context, true) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, true) { }
    }

    public class HorizontalScrollView : ScrollingFrame
    {
        public HorizontalScrollView(Context context) : base(context, false) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, false) { }
    }

    public class TextView : View
    {
        string text = "";
        float textSize;
        int maxLines = int.MaxValue;

        public TextView(Context context) : base(context) { textSize = 14 * context.Resources.DisplayMetrics.ScaledDensity; }
        public TextView(Context context, IAttributeSet attrs) : this(context) { }

        public string Text
        {
            get => text;
            set
            {
                text = value ?? "";
                SelectionStart = Math.Min(SelectionStart, text.Length);
                RequestLayout();
                TextChanged?.Invoke(this, new TextChangedEventArgs(text));
            }
        }

        public string Hint { get; set; }
        public float TextSize => textSize;
        public void SetTextSize(ComplexUnitType unit, float size) { textSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics); RequestLayout(); }
        public int CurrentTextColor { get; private set; } = Color.Black;
        public int CurrentHintTextColor { get; private set; } = Color.Gray;
        public void SetTextColor(Color color) { CurrentTextColor = color; }
        public void SetHintTextColor(Color color) { CurrentHintTextColor = color; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Left;
        public InputTypes InputType { get; set; } = InputTypes.ClassText;
        public bool IsCursorVisible { get; private set; } = true;
        public void SetCursorVisible(bool visible) { IsCursorVisible = visible; }
        public int MaxLines => maxLines;
        public void SetSingleLine(bool singleLine) { maxLines = singleLine ? 1 : int.MaxValue; RequestLayout(); }
        public void SetLines(int lines) { maxLines = lines; RequestLayout(); }
        public void SetMaxLines(int maxLines) { this.maxLines = maxLines; RequestLayout(); }
        public virtual TextUtils.TruncateAt Ellipsize { get; set; }
        public int MarqueeRepeatLimit { get; private set; }
        public void SetMarqueeRepeatLimit(int marqueeLimit) { MarqueeRepeatLimit = marqueeLimit; }
        public Typeface Typeface { get; private set; } = Typeface.Default;
        /// <summary>
        /// The style is ignored and the typeface is kept as given; Android derives a bold or italic
        /// face from the style, faking it if the face lacks it.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf; }
        /// <summary>
        /// Android returns the view's own paint, so changes to it affect the view; here each read
        /// makes a fresh paint carrying only the text size, and changes to it are lost.
        /// </summary>
        public TextPaint Paint => new TextPaint { TextSize = textSize };
        public int SelectionStart { get; private set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>What Android calls when the input method performs an editor action.</summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode, null));
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Enter && maxLines == 1 && EditorAction != null)
            {
                var args = new EditorActionEventArgs(false, ImeAction.ImeNull, e);
                EditorAction(this, args);
                return true;
            }
            if (keyCode == Keycode.Del && this is EditText && SelectionStart > 0)
            {
                int at = SelectionStart - 1;
                Text = text.Remove(at, 1);
                SelectionStart = at;
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        internal void SetSelectionStart(int index)
        {
            if (index < 0 || index > text.Length) throw new IndexOutOfRangeException("setSelection " + index + " out of bounds");
            SelectionStart = index;
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Focusable = FocusableInTouchMode = Clickable = true;
        }
        public EditText(Context context, IAttributeSet attrs) : this(context) { }

        public void SetSelection(int index) { SetSelectionStart(index); }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : this(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context) { }

        public Drawable Drawable { get; private set; }
        public void SetImageDrawable(Drawable drawable) { Drawable = drawable; RequestLayout(); }
    }

    public class ProgressBar : View
    {
        int max = 100, progress;
        public ProgressBar(Context context) : base(context) { }

        public int Max
        {
            get => max;
            set
            {
                max = Math.Max(0, value);
                if (progress > max) progress = max;
            }
        }

        public int Progress
        {
            get => progress;
            set => progress = Math.Clamp(value, 0, max);
        }

        public Drawable ProgressDrawable { get; set; }
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
        public Drawable Thumb { get; private set; }
        public void SetThumb(Drawable thumb) { Thumb = thumb; }
    }

    public class SeekBar : AbsSeekBar
    {
        public SeekBar(Context context) : base(context) { }
    }

    /// <summary>Shows today until a date is picked.</summary>
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context)
        {
            var today = DateTime.Today;
            UpdateDate(today.Year, today.Month - 1, today.Day);
        }

        public int Year { get; private set; }
        /// <summary>From 0 for January.</summary>
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
        }
    }

    /// <summary>Shows the time now until another is set or picked.</summary>
    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context)
        {
            var now = DateTime.Now;
            CurrentHour = new Java.Lang.Integer(now.Hour);
            CurrentMinute = new Java.Lang.Integer(now.Minute);
        }
        public TimePicker(Context context, IAttributeSet attrs) : this(context) { }
        public TimePicker(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        protected TimePicker(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>From 0 to 23.</summary>
        public Java.Lang.Integer CurrentHour { get; set; }
        public Java.Lang.Integer CurrentMinute { get; set; }
    }

    /// <summary>Showing keeps the text and length in ActivityThread.ToastText and ToastLength.</summary>
    public class Toast : Java.Lang.Object
    {
        string text;
        ToastLength duration;
        Toast() { }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text, duration = duration };
        public GravityFlags Gravity { get; private set; }
        /// <summary>
        /// The x and y offsets are dropped; Android keeps them and places the toast by them.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { Gravity = gravity; }

        public void Show()
        {
            ActivityThread.ToastText = text;
            ActivityThread.ToastLength = duration;
        }
    }

    /// <summary>Moves from a start to an end position over a duration of real time.</summary>
    public class Scroller : Java.Lang.Object
    {
        int startX, startY, dx, dy;
        long startTime;
        int duration;

        public Scroller(Context context) { IsFinished = true; }

        public bool IsFinished { get; private set; }
        public int CurrX { get; private set; }
        public int CurrY { get; private set; }
        public int FinalX => startX + dx;
        public int FinalY => startY + dy;

        public void StartScroll(int startX, int startY, int dx, int dy, int duration)
        {
            IsFinished = false;
            this.startX = CurrX = startX;
            this.startY = CurrY = startY;
            this.dx = dx;
            this.dy = dy;
            this.duration = duration;
            startTime = Android.OS.SystemClock.UptimeMillis();
        }

        public bool ComputeScrollOffset()
        {
            if (IsFinished) return false;
            long passed = Android.OS.SystemClock.UptimeMillis() - startTime;
            if (passed < duration)
            {
                float t = (float)passed / duration;
                // Android's Scroller eases by default with a viscous-fluid curve, while this stub
                // eases with 1 − (1 − t)², so the intermediate positions differ. The start and end
                // positions match.
                float eased = 1 - (1 - t) * (1 - t);
                CurrX = startX + (int)Math.Round(dx * eased);
                CurrY = startY + (int)Math.Round(dy * eased);
            }
            else
            {
                CurrX = FinalX;
                CurrY = FinalY;
                IsFinished = true;
            }
            return true;
        }

        public void AbortAnimation()
        {
            CurrX = FinalX;
            CurrY = FinalY;
            IsFinished = true;
        }

        public void ForceFinished(bool finished) { IsFinished = finished; }
    }
}
