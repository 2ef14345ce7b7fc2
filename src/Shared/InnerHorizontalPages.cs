/*
 * Scrolls a row of pages horizontally by drag, fling and snap, and reports to its owner. A drag
 * starts once the finger passes the touch slop, on either the intercept path or the touch path,
 * and then moves the scroll directly. The release starts an animated snap whose end is committed
 * in ComputeScroll, where CurrentScreen changes and the owner's end and page-change actions run.
 * SetSelection and ReLocation jump at once and cancel any snap under way. The owner's isScrolling
 * flag is set when a drag starts and cleared when a snap completes.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Shared
{
    /// <summary>
    /// The pager inside HorizontalPages: pages sit side by side, JMBJ pixels apart, each narrower than
    /// the pager by the neighbours' TCBJ-wide edges and the gaps, so page n is in place at ScrollX = n
    /// * (page width + JMBJ). A horizontal drag moves the pages and the release snaps to the next or
    /// previous page, or back. When the owner has left and right images, they are the first two
    /// children and stay at the pager's edges.
    /// </summary>
    class InnerHorizontalPages : Android.Views.ViewGroup
    {
        HorizontalPages owner;
        Scroller scroller;
        VelocityTracker velocityTracker;
        int touchSlop;
        int maximumVelocity;
        float lastMotionX;
        float downX;
        bool isDragging;
        /// <summary>
        /// The page a running snap is heading for, or -1 when none is pending; ComputeScroll
        /// commits it once the scroller stops.
        /// </summary>
        int nextScreen = -1;
        /// <summary>
        /// Fling speed in pixels per second above which a release turns one page, wherever the
        /// scroll stands.
        /// </summary>
        static int snapVelocity = 1000;

        public int CurrentScreen { get; private set; }
        public bool ScrollEnabled = true;
        public int JMBJ;
        public int TCBJ;

        public InnerHorizontalPages(Context context, HorizontalPages owner) : base(context)
        {
            this.owner = owner;
            scroller = new Scroller(context);
            ViewConfiguration viewConfiguration = ViewConfiguration.Get(context);
            touchSlop = viewConfiguration.ScaledTouchSlop;
            maximumVelocity = viewConfiguration.ScaledMaximumFlingVelocity;
        }

        /// <summary>
        /// With edge images, children 0 and 1 are those images and the pages start at child 2.
        /// </summary>
        int firstPage
        {
            get { return owner.IsSetLeftAndRightImageView ? 2 : 0; }
        }

        int pageCount
        {
            get { return Math.Max(0, ChildCount - firstPage); }
        }

        /// <summary>
        /// Example: a width of 1000 with TCBJ 60 and JMBJ 20 gives pages 840 wide and a step of
        /// 860. Page 1 then sits at 80 after a scroll of 860, with 60 px of each neighbour visible
        /// past a 20 px gap.
        /// </summary>
        int pageWidth
        {
            get { return Math.Max(0, MeasuredWidth - 2 * (TCBJ + JMBJ)); }
        }

        int pageStep
        {
            get { return pageWidth + JMBJ; }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(0, widthMeasureSpec), GetDefaultSize(0, heightMeasureSpec));
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                // Edge images keep their own layout size, while pages get exactly the page width
                // and the full height.
                if (i < firstPage)
                    child.Measure(GetChildMeasureSpec(widthMeasureSpec, 0, child.LayoutParameters.Width), GetChildMeasureSpec(heightMeasureSpec, 0, child.LayoutParameters.Height));
                else
                    child.Measure(MeasureSpec.MakeMeasureSpec(pageWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(MeasuredHeight, MeasureSpecMode.Exactly));
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                int left;
                // Edge images are placed relative to the current ScrollX, so after any scroll they
                // still sit at the left and right edges of what is shown. Every child is centred
                // vertically.
                if (i < firstPage)
                    left = ScrollX + (i == 0 ? 0 : r - l - child.MeasuredWidth);
                else
                    left = TCBJ + JMBJ + (i - firstPage) * pageStep;
                int top = (b - t - child.MeasuredHeight) / 2;
                child.Layout(left, top, left + child.MeasuredWidth, top + child.MeasuredHeight);
            }
        }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);
            // Laying out again on every scroll is what keeps the edge images pinned.
            if (owner.IsSetLeftAndRightImageView)
                RequestLayout();
        }

        /// <summary>
        /// Lays the pages out again and jumps to the current one after a page width change.
        /// </summary>
        public void RefreshPageWidth()
        {
            RequestLayout();
            // Posted so the scroll uses the page step of the new measure, which is known only
            // after the requested layout has run.
            Post(() => ScrollTo(CurrentScreen * pageStep, 0));
        }

        /// <summary>
        /// Lays the pages out again after a removal, keeping the current page within the pages left.
        /// </summary>
        public void ReLocation()
        {
            // Stopping the scroller and clearing nextScreen keeps a snap that was under way from
            // reporting a page change later.
            scroller.ForceFinished(true);
            nextScreen = -1;
            // With no pages left the clamp gives -1, and Max turns it into 0.
            CurrentScreen = Math.Max(0, Math.Min(CurrentScreen, pageCount - 1));
            RequestLayout();
            ScrollTo(CurrentScreen * pageStep, 0);
        }

        public void SetSelection(int position)
        {
            scroller.ForceFinished(true);
            nextScreen = -1;
            position = Math.Max(0, Math.Min(position, pageCount - 1));
            int oldScreen = CurrentScreen;
            CurrentScreen = position;
            ScrollTo(position * pageStep, 0);
            // There is no animation here, so the page change is reported at once, and only when
            // the page differs.
            if (oldScreen != position)
                owner.PageChange?.Invoke(owner, position);
        }

        void snapToScreen(int whichScreen)
        {
            whichScreen = Math.Max(0, Math.Min(whichScreen, pageCount - 1));
            nextScreen = whichScreen;
            int delta = whichScreen * pageStep - ScrollX;
            // The snap lasts one millisecond per pixel, so 430 px take 430 ms. Invalidate leads to
            // a draw, which calls ComputeScroll to drive the animation.
            scroller.StartScroll(ScrollX, 0, delta, 0, Math.Abs(delta));
            Invalidate();
        }

        public override void ComputeScroll()
        {
            if (scroller.ComputeScrollOffset())
            {
                ScrollTo(scroller.CurrX, scroller.CurrY);
                PostInvalidate();
                return;
            }
            // After the scroller stops, the pending page is committed exactly once. The end action
            // runs even on a snap back to the same page, but PageChange runs only when the page
            // changed.
            if (nextScreen == -1)
                return;
            int oldScreen = CurrentScreen;
            CurrentScreen = nextScreen;
            nextScreen = -1;
            owner.isScrolling = false;
            owner.EndScrollAction?.Invoke();
            if (oldScreen != CurrentScreen)
                owner.PageChange?.Invoke(owner, CurrentScreen);
        }

        bool startDrag(MotionEvent ev)
        {
            // Once the finger is past the slop the drag starts. lastMotionX moves to the current
            // point so the pages do not jump by the slop distance, a running snap is stopped, and
            // the parent may no longer take the gesture.
            if (isDragging || Math.Abs(ev.GetX() - downX) <= touchSlop)
                return isDragging;
            isDragging = true;
            lastMotionX = ev.GetX();
            scroller.ForceFinished(true);
            Parent?.RequestDisallowInterceptTouchEvent(true);
            owner.isScrolling = true;
            owner.StartScrollAction?.Invoke();
            return true;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // A disabled or empty pager leaves touches to its children and its parent.
            if (!ScrollEnabled || pageCount == 0)
                return false;
            (velocityTracker ??= VelocityTracker.Obtain()).AddMovement(ev);
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    downX = lastMotionX = ev.GetX();
                    isDragging = false;
                    break;
                case MotionEventActions.Move:
                    // Returning true once a drag starts takes the gesture from the child that was
                    // touched; the velocity tracker has been fed every event up to this point.
                    return startDrag(ev);
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    isDragging = false;
                    break;
            }
            return false;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            if (!ScrollEnabled || pageCount == 0)
                return false;
            (velocityTracker ??= VelocityTracker.Obtain()).AddMovement(ev);
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    downX = lastMotionX = ev.GetX();
                    break;
                case MotionEventActions.Move:
                    if (startDrag(ev))
                    {
                        // Moving the finger left raises ScrollX, and the scroll is kept between
                        // the first page and the position of the last page.
                        int delta = (int)(lastMotionX - ev.GetX());
                        lastMotionX = ev.GetX();
                        ScrollTo(Math.Max(0, Math.Min(ScrollX + delta, (pageCount - 1) * pageStep)), 0);
                    }
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (isDragging)
                    {
                        velocityTracker.ComputeCurrentVelocity(1000, maximumVelocity);
                        float velocity = velocityTracker.XVelocity;
                        // A positive velocity means the finger moved right, which goes back a
                        // page, and a fast fling turns at most one page from CurrentScreen. A slow
                        // release goes to the nearest page: a step of 860 and ScrollX 500 give
                        // (500 + 430) / 860 = 1. A page step of 0 keeps the current page instead
                        // of dividing by zero.
                        if (velocity > snapVelocity && CurrentScreen > 0)
                            snapToScreen(CurrentScreen - 1);
                        else if (velocity < -snapVelocity && CurrentScreen < pageCount - 1)
                            snapToScreen(CurrentScreen + 1);
                        else
                            snapToScreen(pageStep == 0 ? CurrentScreen : (ScrollX + pageStep / 2) / pageStep);
                    }
                    isDragging = false;
                    // The tracker is dropped after each gesture, and the next event obtains a new
                    // one.
                    velocityTracker = null;
                    break;
            }
            return true;
        }
    }
}
