// Stand-in for Android (Mono.Android: Android.Views), for building and running the library here.
// Nothing is drawn. A view keeps what the code writes (layout parameters, parent and children,
// position, scroll, background, visibility, focus, tags); the host measures and lays the tree out
// when it pumps the main thread, and a touch it hands in goes down the tree the way Android
// dispatches it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4 }

    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

    public enum Keycode { Home = 3, Back = 4, VolumeUp = 24, VolumeDown = 25, Enter = 66, Del = 67, Menu = 82 }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
    }

    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }

    public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }

    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0,
        LowProfile = 1,
        HideNavigation = 2,
        Fullscreen = 4,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        ImmersiveSticky = 4096,
        LightStatusBar = 8192,
    }

    [Flags]
    public enum StatusBarVisibility { Visible = 0, Hidden = 1 }

    public interface IViewParent : Android.Runtime.IJavaObject
    {
        IViewParent Parent { get; }
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        /// <summary>
        /// Both arguments are dropped and no base context is set here; Android wraps the given
        /// context with that theme.
        /// </summary>
        public ContextThemeWrapper(Context context, int themeResId) { }
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        MotionEvent() { }

        public MotionEventActions Action { get; private set; }
        public float RawX { get; private set; }
        public float RawY { get; private set; }
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        float x, y;

        public float GetX() => x;
        public float GetY() => y;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y, RawX = x, RawY = y };
        }

        public static MotionEvent Obtain(MotionEvent other)
        {
            return (MotionEvent)other.MemberwiseClone();
        }

        /// <summary>A copy in another view's coordinates; the raw screen position stays.</summary>
        internal MotionEvent Offset(float dx, float dy, MotionEventActions? action = null)
        {
            var copy = Obtain(this);
            copy.x += dx;
            copy.y += dy;
            if (action != null)
                copy.Action = action.Value;
            return copy;
        }

        /// <summary>
        /// Does nothing here, so the event stays usable afterwards; on Android a recycled event
        /// goes back to a pool and must not be used again.
        /// </summary>
        public void Recycle() { }
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public class View : Java.Lang.Object
    {
        internal ViewGroup parent;
        internal Window window;
        ViewGroup.LayoutParams layoutParameters;
        ViewTreeObserver observer;
        Animation animation;
        Drawable background;
        ViewStates visibility = ViewStates.Visible;
        bool focused, pressed;
        int scrollX, scrollY;
        int minWidth;
        Binder windowToken;

        public View(Context context) { Context = context; }
        public View(Context context, Android.Util.IAttributeSet attrs) : this(context) { }
        protected View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; }
        public Android.Content.Res.Resources Resources => Context.Resources;
        public IViewParent Parent => parent;

        public virtual ViewGroup.LayoutParams LayoutParameters
        {
            get => layoutParameters;
            set { layoutParameters = value; RequestLayout(); }
        }

        public Java.Lang.Object Tag { get; set; }
        public int Id { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public virtual ViewStates Visibility
        {
            get => visibility;
            set
            {
                if (visibility == value) return;
                visibility = value;
                if (value != ViewStates.Visible && focused) ClearFocus();
                RequestLayout();
            }
        }

        public float Alpha { get; set; } = 1;
        public float Rotation { get; set; }
        public float Elevation { get; set; }
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public bool KeepScreenOn { get; set; }
        public bool Selected { get; set; }
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        bool focusable;
        public bool Focusable
        {
            get => focusable;
            set
            {
                focusable = value;
                if (!value && focused) ClearFocus();
            }
        }
        public bool FocusableInTouchMode { get; set; }
        public virtual bool VerticalScrollBarEnabled { get; set; }
        public virtual bool HorizontalScrollBarEnabled { get; set; }
        public virtual TextAlignment TextAlignment { get; set; }
        public StatusBarVisibility SystemUiVisibility { get; set; }
        /// <summary>
        /// Always 0 here; Android returns the fading edge length when horizontal fading edges are
        /// on.
        /// </summary>
        public int HorizontalFadingEdgeLength => 0;

        public virtual Drawable Background
        {
            get => background;
            set { background = value; Invalidate(); }
        }

        public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }

        // Layout: set by the host's layout pass.
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }

        public float GetX() => Left + TranslationX;
        public float GetY() => Top + TranslationY;
        public void SetX(float x) { TranslationX = x - Left; Invalidate(); }
        public void SetY(float y) { TranslationY = y - Top; Invalidate(); }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
            RequestLayout();
        }

        public void SetMinimumWidth(int minWidth) { this.minWidth = minWidth; RequestLayout(); }
        protected int SuggestedMinimumWidth => minWidth;
        /// <summary>
        /// Neither minimum looks at the background here, and the height has no minimum to give;
        /// Android takes the larger of the set minimum and the background's minimum size.
        /// </summary>
        protected int SuggestedMinimumHeight => 0;

        public class MeasureSpec
        {
            const int ModeMask = 3 << 30;
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { OnMeasure(widthMeasureSpec, heightMeasureSpec); }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(SuggestedMinimumWidth, widthMeasureSpec), GetDefaultSize(SuggestedMinimumHeight, heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public static int GetDefaultSize(int size, int measureSpec) =>
            MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);

        public static int ResolveSize(int size, int measureSpec)
        {
            int specSize = MeasureSpec.GetSize(measureSpec);
            switch (MeasureSpec.GetMode(measureSpec))
            {
                case MeasureSpecMode.Exactly: return specSize;
                case MeasureSpecMode.AtMost: return Math.Min(size, specSize);
                default: return size;
            }
        }

        public void Layout(int l, int t, int r, int b)
        {
            int oldWidth = Width, oldHeight = Height;
            bool changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            if (oldWidth != Width || oldHeight != Height)
                OnSizeChanged(Width, Height, oldWidth, oldHeight);
            // OnLayout runs on every Layout call here; Android skips it when the bounds are
            // unchanged and no layout was requested.
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnDraw(Canvas canvas) { }

        public void RequestLayout() { ActivityThread.LayoutRequested = true; }
        public void Invalidate() { ActivityThread.FrameRequested = true; }
        public void PostInvalidate() { ActivityThread.FrameRequested = true; }

        public bool Post(Action action) => new Handler().Post(action);

        // Scrolling.
        public int ScrollX { get => scrollX; set => ScrollTo(value, scrollY); }
        public int ScrollY { get => scrollY; set => ScrollTo(scrollX, value); }

        public virtual void ScrollTo(int x, int y)
        {
            if (x == scrollX && y == scrollY) return;
            int oldX = scrollX, oldY = scrollY;
            scrollX = x;
            scrollY = y;
            OnScrollChanged(x, y, oldX, oldY);
            Invalidate();
        }

        public void ScrollBy(int x, int y) { ScrollTo(scrollX + x, scrollY + y); }
        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }
        protected virtual void OnOverScrolled(int scrollX, int scrollY, bool clampedX, bool clampedY) { }
        public virtual void ComputeScroll() { }

        // Attachment to a window.
        public IBinder WindowToken => windowToken;

        internal virtual void DispatchAttachedToWindow(Window window)
        {
            this.window = window;
            windowToken = new Binder();
            ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));
        }

        internal virtual void DispatchDetachedFromWindow()
        {
            if (focused) ClearFocus();
            ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
            window = null;
            windowToken = null;
        }

        internal View RootView
        {
            get
            {
                View root = this;
                while (root.parent != null) root = root.parent;
                return root;
            }
        }

        /// <summary>
        /// The observer belongs to whatever view is the root when this is read, so listeners added
        /// before the view joins a larger tree stay on the old root's observer, which later reads
        /// no longer return; Android merges such an observer into the window's observer when the
        /// view is attached.
        /// </summary>
        public ViewTreeObserver ViewTreeObserver => RootView.observer ??= new ViewTreeObserver();

        public void GetWindowVisibleDisplayFrame(Rect outRect)
        {
            var frame = ActivityThread.VisibleDisplayFrame ?? new Rect(0, 0, ActivityThread.DisplayWidth, ActivityThread.DisplayHeight);
            outRect.Set(frame.Left, frame.Top, frame.Right, frame.Bottom);
        }

        public void GetLocationOnScreen(int[] location)
        {
            float x = GetX(), y = GetY();
            for (var p = parent; p != null; p = p.parent)
            {
                x += p.GetX() - p.ScrollX;
                y += p.GetY() - p.ScrollY;
            }
            location[0] = (int)x;
            location[1] = (int)y;
        }

        public void BringToFront() { parent?.BringChildToFront(this); }

        // Animation: kept, not run.
        public Animation Animation
        {
            get => animation;
            set => animation = value;
        }

        public void ClearAnimation() { animation = null; }

        // Focus.
        public virtual bool IsFocused => focused;

        public bool RequestFocus()
        {
            // Only this view's own Focusable and visibility are checked here: a group that can't
            // take focus returns false instead of passing the request to a child, and hidden
            // ancestors and touch mode are not considered, unlike Android.
            if (!Focusable || visibility != ViewStates.Visible) return false;
            if (focused) return true;
            var root = RootView;
            var previous = root.focusedInTree;
            root.focusedInTree = this;
            if (previous != null && previous != this && previous.focused)
            {
                previous.focused = false;
                previous.OnFocusChanged(false, FocusSearchDirection.Forward, null);
            }
            focused = true;
            OnFocusChanged(true, FocusSearchDirection.Forward, null);
            return true;
        }
        View focusedInTree;

        public bool RequestFocusFromTouch() => RequestFocus();

        public void ClearFocus()
        {
            if (!focused) return;
            focused = false;
            var root = RootView;
            if (root.focusedInTree == this) root.focusedInTree = null;
            OnFocusChanged(false, FocusSearchDirection.Forward, null);
        }

        internal View FindFocus() => RootView.focusedInTree;

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(gainFocus));
        }

        // Events.
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;
        EventHandler click;
        public event EventHandler Click
        {
            add { click += value; Clickable = true; }
            remove { click -= value; }
        }

        public bool PerformClick()
        {
            if (click == null) return false;
            click(this, EventArgs.Empty);
            return true;
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView) { }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView) { }
        }

        // Touch and keys.
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Enabled && Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled) return true;
            }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // LongClickable only makes the view take the touch here: no long press is detected and
            // no long-click event fires, whereas Android starts a long-press timer on Down and
            // skips the click if it fires.
            bool clickable = Clickable || LongClickable;
            if (!Enabled || !clickable) return clickable;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    pressed = true;
                    break;
                case MotionEventActions.Move:
                    // The press is dropped as soon as the finger leaves the exact bounds here;
                    // Android allows a margin of the touch slop around the view first.
                    if (e.GetX() < 0 || e.GetY() < 0 || e.GetX() >= Width || e.GetY() >= Height)
                        pressed = false;
                    break;
                case MotionEventActions.Up:
                    if (pressed)
                    {
                        bool focusTaken = Focusable && FocusableInTouchMode && !IsFocused && RequestFocus();
                        if (!focusTaken)
                            PerformClick();
                    }
                    pressed = false;
                    break;
                case MotionEventActions.Cancel:
                    pressed = false;
                    break;
            }
            return true;
        }

        public virtual bool DispatchKeyEvent(KeyEvent e) =>
            e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;

        protected virtual IParcelable OnSaveInstanceState() => null;
        protected virtual void OnRestoreInstanceState(IParcelable state) { }

        internal bool CanReceivePointerEvents => visibility == ViewStates.Visible || animation != null;

        internal virtual void DispatchComputeScroll() { ComputeScroll(); }
    }

    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();
        bool disallowIntercept;
        View touchTarget;

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        protected ViewGroup(Context context, Android.Util.IAttributeSet attrs) : base(context) { }

        IViewParent IViewParent.Parent => Parent;

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public virtual void AddView(View child) { AddView(child, -1); }
        public virtual void AddView(View child, int index) { AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams()); }
        public virtual void AddView(View child, LayoutParams @params) { AddView(child, -1, @params); }

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            // Throws a plain Java.Lang.Exception here; Android throws IllegalStateException, so a
            // catch for that type would not catch this one.
            if (child.parent != null)
                throw new Java.Lang.Exception("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = CheckLayoutParams(@params) ? @params : GenerateLayoutParams(@params);
            child.parent = this;
            if (index < 0 || index > children.Count) children.Add(child);
            else children.Insert(index, child);
            if (window != null) child.DispatchAttachedToWindow(window);
            RequestLayout();
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;
        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => p;

        public virtual void RemoveView(View view)
        {
            int index = children.IndexOf(view);
            if (index >= 0) RemoveViewAt(index);
        }

        public virtual void RemoveViewAt(int index)
        {
            var child = children[index];
            if (touchTarget == child) touchTarget = null;
            children.RemoveAt(index);
            if (child.window != null) child.DispatchDetachedFromWindow();
            child.parent = null;
            RequestLayout();
        }

        public virtual void RemoveAllViews()
        {
            while (children.Count > 0) RemoveViewAt(children.Count - 1);
        }

        internal void BringChildToFront(View child)
        {
            if (children.Remove(child))
            {
                children.Add(child);
                RequestLayout();
            }
        }

        internal override void DispatchAttachedToWindow(Window window)
        {
            base.DispatchAttachedToWindow(window);
            foreach (var child in children.ToList()) child.DispatchAttachedToWindow(window);
        }

        internal override void DispatchDetachedFromWindow()
        {
            foreach (var child in children.ToList()) child.DispatchDetachedFromWindow();
            base.DispatchDetachedFromWindow();
        }

        internal override void DispatchComputeScroll()
        {
            base.DispatchComputeScroll();
            foreach (var child in children.ToList()) child.DispatchComputeScroll();
        }

        // Measuring and laying out.
        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            var specMode = MeasureSpec.GetMode(spec);
            int size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
            if (childDimension >= 0) return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
            if (specMode == MeasureSpecMode.Unspecified) return MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            if (childDimension == LayoutParams.MatchParent && specMode == MeasureSpecMode.Exactly)
                return MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.Exactly);
            return MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.AtMost);
        }

        protected virtual void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
        {
            var lp = child.LayoutParameters;
            var m = lp as MarginLayoutParams;
            int horizontal = PaddingLeft + PaddingRight + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0) + widthUsed;
            int vertical = PaddingTop + PaddingBottom + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0) + heightUsed;
            child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, horizontal, lp.Width), GetChildMeasureSpec(parentHeightMeasureSpec, vertical, lp.Height));
        }

        protected abstract override void OnLayout(bool changed, int l, int t, int r, int b);

        // Touch dispatch, as Android does it: a Down finds the topmost child under the finger that
        // takes it; later events go to that child unless this group intercepts them.
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            if (this.disallowIntercept == disallowIntercept) return;
            this.disallowIntercept = disallowIntercept;
            parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }

        MotionEvent toChild(MotionEvent ev, View child, MotionEventActions? action = null) =>
            ev.Offset(ScrollX - child.GetX(), ScrollY - child.GetY(), action);

        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            var action = ev.Action;
            if (action == MotionEventActions.Down)
            {
                touchTarget = null;
                disallowIntercept = false;
            }
            bool intercepted = (action == MotionEventActions.Down || touchTarget != null) ? !disallowIntercept && OnInterceptTouchEvent(ev) : true;
            bool handled = false;
            bool newTarget = false;
            if (!intercepted && action == MotionEventActions.Down)
            {
                // Children are tried from last added to first, ignoring Elevation; Android orders
                // them by Z, so a raised child added earlier would be hit first there.
                for (int i = children.Count - 1; i >= 0; i--)
                {
                    var child = children[i];
                    if (!child.CanReceivePointerEvents) continue;
                    var local = toChild(ev, child);
                    if (local.GetX() < 0 || local.GetY() < 0 || local.GetX() >= child.Width || local.GetY() >= child.Height) continue;
                    if (child.DispatchTouchEvent(local))
                    {
                        touchTarget = child;
                        handled = newTarget = true;
                        break;
                    }
                }
            }
            if (touchTarget == null)
            {
                handled = base.DispatchTouchEvent(ev);
            }
            else if (!newTarget)
            {
                var target = touchTarget;
                if (intercepted)
                {
                    touchTarget = null;
                    target.DispatchTouchEvent(toChild(ev, target, MotionEventActions.Cancel));
                    handled = true;
                }
                else
                {
                    handled = target.DispatchTouchEvent(toChild(ev, target));
                }
            }
            if (action == MotionEventActions.Up || action == MotionEventActions.Cancel)
            {
                touchTarget = null;
                disallowIntercept = false;
            }
            return handled;
        }

        public override bool DispatchKeyEvent(KeyEvent e)
        {
            var focus = FindFocus();
            return focus != null && focus != this ? focus.DispatchKeyEvent(e) : base.DispatchKeyEvent(e);
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }
            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m)
                    SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
            }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();

        public interface IOnGlobalLayoutListener : Android.Runtime.IJavaObject
        {
            void OnGlobalLayout();
        }

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) { listeners.Add(listener); }

        internal void DispatchOnGlobalLayout()
        {
            foreach (var listener in listeners.ToList()) listener.OnGlobalLayout();
        }
    }

    public sealed class ViewConfiguration : Java.Lang.Object
    {
        readonly float density;
        ViewConfiguration(float density) { this.density = density; }
        public static ViewConfiguration Get(Context context) => new ViewConfiguration(context.Resources.DisplayMetrics.Density);
        public int ScaledTouchSlop => (int)(8 * density + 0.5f);
        public int ScaledMinimumFlingVelocity => (int)(50 * density + 0.5f);
        public int ScaledMaximumFlingVelocity => (int)(8000 * density + 0.5f);
        public static int LongPressTimeout => 500;
        public static int TapTimeout => 100;
    }

    /// <summary>Velocity from the moves of the last 100 ms.</summary>
    public sealed class VelocityTracker : Java.Lang.Object
    {
        readonly List<(float X, float Y, long Time)> points = new List<(float, float, long)>();
        VelocityTracker() { }
        public static VelocityTracker Obtain() => new VelocityTracker();
        public float XVelocity { get; private set; }
        public float YVelocity { get; private set; }

        public void AddMovement(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down) points.Clear();
            points.Add((e.GetX(), e.GetY(), e.EventTime));
        }

        public void ComputeCurrentVelocity(int units, float maxVelocity)
        {
            XVelocity = YVelocity = 0;
            if (points.Count < 2) return;
            var last = points[points.Count - 1];
            // The speed is the straight line from the oldest point within 100 ms of the newest to
            // the newest; Android fits a curve through the recent points, so results can differ.
            // Example: x=0 at t=0, x=30 at t=50, x=40 at t=100 with units 1000 gives (40 − 0) ·
            // 1000 / 100 = 400 per second.
            var first = points.Where(p => last.Time - p.Time <= 100).First();
            long dt = last.Time - first.Time;
            if (dt <= 0) return;
            XVelocity = Math.Clamp((last.X - first.X) * units / dt, -maxVelocity, maxVelocity);
            YVelocity = Math.Clamp((last.Y - first.Y) * units / dt, -maxVelocity, maxVelocity);
        }

        public void ComputeCurrentVelocity(int units) { ComputeCurrentVelocity(units, float.MaxValue); }
        public void Clear() { points.Clear(); }
        public void Recycle() { points.Clear(); }
    }

    public class GestureDetector : Java.Lang.Object
    {
        public interface IOnGestureListener : Android.Runtime.IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        readonly IOnGestureListener listener;
        readonly Handler handler = new Handler();
        readonly int touchSlop, minFling, maxFling;
        readonly Action showPress, longPress;
        VelocityTracker velocityTracker;
        MotionEvent down;
        float lastX, lastY;
        bool inTapRegion, inLongPress;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            this.listener = listener;
            var configuration = ViewConfiguration.Get(context);
            touchSlop = configuration.ScaledTouchSlop;
            minFling = configuration.ScaledMinimumFlingVelocity;
            maxFling = configuration.ScaledMaximumFlingVelocity;
            showPress = () => listener.OnShowPress(down);
            longPress = () =>
            {
                inLongPress = true;
                listener.OnLongPress(down);
            };
        }

        public bool IsLongpressEnabled { get; set; } = true;

        void cancelCallbacks()
        {
            handler.RemoveCallbacks(showPress);
            handler.RemoveCallbacks(longPress);
        }

        public bool OnTouchEvent(MotionEvent ev)
        {
            (velocityTracker ??= VelocityTracker.Obtain()).AddMovement(ev);
            bool handled = false;
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    cancelCallbacks();
                    down = MotionEvent.Obtain(ev);
                    lastX = ev.GetX();
                    lastY = ev.GetY();
                    inTapRegion = true;
                    inLongPress = false;
                    // Both timers start when the Down is handled here; Android times them from the
                    // event's DownTime, so a Down handed in late fires its callbacks sooner there.
                    handler.PostDelayed(showPress, ViewConfiguration.TapTimeout);
                    if (IsLongpressEnabled)
                        handler.PostDelayed(longPress, ViewConfiguration.LongPressTimeout);
                    handled = listener.OnDown(ev);
                    break;
                case MotionEventActions.Move:
                    if (inLongPress || down == null) break;
                    float scrollX = lastX - ev.GetX(), scrollY = lastY - ev.GetY();
                    if (inTapRegion)
                    {
                        float dx = ev.GetX() - down.GetX(), dy = ev.GetY() - down.GetY();
                        if (dx * dx + dy * dy > touchSlop * touchSlop)
                        {
                            handled = listener.OnScroll(down, ev, scrollX, scrollY);
                            lastX = ev.GetX();
                            lastY = ev.GetY();
                            inTapRegion = false;
                            cancelCallbacks();
                        }
                    }
                    else if (Math.Abs(scrollX) >= 1 || Math.Abs(scrollY) >= 1)
                    {
                        handled = listener.OnScroll(down, ev, scrollX, scrollY);
                        lastX = ev.GetX();
                        lastY = ev.GetY();
                    }
                    break;
                case MotionEventActions.Up:
                    if (inLongPress)
                    {
                        inLongPress = false;
                    }
                    else if (inTapRegion)
                    {
                        handled = listener.OnSingleTapUp(ev);
                    }
                    else if (down != null)
                    {
                        velocityTracker.ComputeCurrentVelocity(1000, maxFling);
                        float vx = velocityTracker.XVelocity, vy = velocityTracker.YVelocity;
                        if (Math.Abs(vx) > minFling || Math.Abs(vy) > minFling)
                            handled = listener.OnFling(down, ev, vx, vy);
                    }
                    velocityTracker = null;
                    cancelCallbacks();
                    break;
                case MotionEventActions.Cancel:
                    cancelCallbacks();
                    velocityTracker = null;
                    inLongPress = false;
                    break;
            }
            return handled;
        }
    }

    public sealed class Display : Java.Lang.Object
    {
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics) { ActivityThread.FillMetrics(outMetrics); }
        /// <summary>
        /// Fills the same values as GetMetrics here; on Android the real metrics include areas such
        /// as the navigation bar that GetMetrics leaves out.
        /// </summary>
        public void GetRealMetrics(Android.Util.DisplayMetrics outMetrics) { ActivityThread.FillMetrics(outMetrics); }
    }

    public interface IWindowManager : Android.Runtime.IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    /// <summary>An activity's window: its decor view holds the content.</summary>
    public class Window : Java.Lang.Object
    {
        internal Window(Context context) { DecorView = new DecorViewLayout(context); }
        public View DecorView { get; }
        internal Android.Widget.FrameLayout Decor => (Android.Widget.FrameLayout)DecorView;

        sealed class DecorViewLayout : Android.Widget.FrameLayout
        {
            public DecorViewLayout(Context context) : base(context) { }
        }
    }
}

namespace Android.Views.Animations
{
    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

    /// <summary>Kept with its values; nothing moves.</summary>
    public class Animation : Java.Lang.Object
    {
        public const int Infinite = -1;
        public long Duration { get; set; }
        public int RepeatCount { get; set; }
        public bool HasStarted { get; private set; }
        public void StartNow() { HasStarted = true; }
        public void Reset() { HasStarted = false; }
        public void Cancel() { HasStarted = false; }
    }

    public class TranslateAnimation : Animation
    {
        /// <summary>
        /// The from and to values are dropped here; only the base Animation fields are kept.
        /// </summary>
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }
    }

    public class RotateAnimation : Animation
    {
        public RotateAnimation(float fromDegrees, float toDegrees, float pivotX, float pivotY) { }
    }

    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha) { }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { ImeNull = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7 }

    [Flags]
    public enum ShowFlags { Implicit = 1, Forced = 2 }

    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    /// <summary>Keeps whether the soft keyboard is shown, in ActivityThread.SoftKeyboardShown.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            // Shows the keyboard for any view here; Android shows it only for the view the input
            // method is serving, usually the focused editor, and otherwise returns false.
            ActivityThread.SoftKeyboardShown = true;
            return true;
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            // Any non-null token hides the keyboard here; Android hides it only when the token
            // belongs to the window of the view the input method is serving.
            if (windowToken == null) return false;
            bool was = ActivityThread.SoftKeyboardShown;
            ActivityThread.SoftKeyboardShown = false;
            return was;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
            ActivityThread.SoftKeyboardShown = !ActivityThread.SoftKeyboardShown;
        }
    }
}
