// Stand-in for the Android support library (Android.Support.V4.Widget, Android.Support.V4.View), for
// building and running the library here.
using Android.Content;
using Android.Views;

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>
    /// Its first child is the content; a child whose layout parameters have a gravity is the drawer,
    /// laid out off the left edge until it is opened. From the left edge, a drag right opens it unless
    /// the drawer is locked closed; a tap outside the open drawer closes it.
    /// </summary>
    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;
        int lockMode;
        bool open, fromEdge;
        float downX;

        public DrawerLayout(Context context) : base(context) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams d) Gravity = d.Gravity;
            }
            public int Gravity { get; set; }
        }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        Android.Views.View drawer
        {
            get
            {
                for (int i = 0; i < ChildCount; i++)
                    if (((LayoutParams)GetChildAt(i).LayoutParameters).Gravity != 0) return GetChildAt(i);
                return null;
            }
        }

        public void SetDrawerLockMode(int lockMode)
        {
            this.lockMode = lockMode;
            if (lockMode == LockModeLockedClosed) CloseDrawer(0);
        }

        /// <summary>
        /// gravity is ignored by these three calls, and the drawer opens or closes at once; the
        /// support library finds the drawer by gravity and slides it.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => open;
        public void OpenDrawer(int gravity) { open = true; RequestLayout(); }
        public void CloseDrawer(int gravity) { open = false; RequestLayout(); }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            for (int i = 0; i < ChildCount; i++)
                MeasureChildWithMargins(GetChildAt(i), widthMeasureSpec, 0, heightMeasureSpec, 0);
            SetMeasuredDimension(GetDefaultSize(0, widthMeasureSpec), GetDefaultSize(0, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var menu = drawer;
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                // The drawer is always parked off the left edge, whatever its gravity; the support
                // library puts an end-gravity drawer off the right edge.
                int left = child == menu && !open ? -child.MeasuredWidth : 0;
                child.Layout(left, 0, left + child.MeasuredWidth, child.MeasuredHeight);
            }
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down)
            {
                downX = ev.GetX();
                fromEdge = !open && downX < 20 * Resources.DisplayMetrics.Density;
                var menu = drawer;
                return fromEdge || (open && menu != null && downX >= menu.Right);
            }
            return false;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            var menu = drawer;
            if (menu == null) return false;
            if (ev.Action == MotionEventActions.Up)
            {
                if (fromEdge && lockMode != LockModeLockedClosed && ev.GetX() - downX > menu.Width / 2) OpenDrawer(0);
                else if (open && !fromEdge && ev.GetX() >= menu.Right) CloseDrawer(0);
            }
            return true;
        }
    }
}
