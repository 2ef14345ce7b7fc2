/*
 * Builds a horizontally scrolling container: an AndroidHorizontalScrollView serves as the outer
 * viewGroup and holds a single horizontal AndroidLinearLayout as realViewGroup. The Width and
 * Height setters copy the size onto the inner layout. The scroll methods clamp negative offsets to
 * zero before calling ScrollTo on the outer view. The scroll view subclass runs its own scrolling
 * only while ScrollEnabled is true, always passes touches on to the shared View, and decides for
 * each gesture whether ancestors may take it over. It keeps horizontal drags unless the content
 * already sits at the edge being dragged toward, and it releases clearly vertical drags.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Shared
{
    public static class LayoutParams
    {
        /// <summary>
        /// A separate constant from Android's MATCH_PARENT (-1).
        /// </summary>
        public static readonly int MatchParent = int.MinValue;
    }

    public class HorizontalScrolViewLayout : ViewGroup
    {
        /// <summary>
        /// The outer view must exist before HorizontalScrollBarEnabled is set, because that
        /// property reads viewGroup. The inner layout is added as the scroll view's only child.
        /// </summary>
        public HorizontalScrolViewLayout()
        {
            viewGroup = new AndroidHorizontalScrollView(Application.Activity, this);
            realViewGroup = new AndroidLinearLayout(Application.Activity, this);
            (realViewGroup as AndroidLinearLayout).Orientation = Orientation.Horizontal;
            viewGroup.AddView(realViewGroup);
            HorizontalScrollBarEnabled = false;
        }

        public override int Width
        {
            set
            {
                base.Width = value;
                if (!IsCanRefresh)
                    return;
                // The inner layout gets the same width, but only when refreshing is allowed.
                realViewGroup.LayoutParameters.Width = Width;
            }
            get
            {
                return base.Width;
            }
        }

        public override int Height
        {
            set
            {
                base.Height = value;
                if (!IsCanRefresh)
                    return;
                realViewGroup.LayoutParameters.Height = Height;
            }
            get
            {
                return base.Height;
            }
        }

        public bool ScrollEnabled
        {
            get
            {
                return (viewGroup as AndroidHorizontalScrollView).ScrollEnabled;
            }
            set
            {
                (viewGroup as AndroidHorizontalScrollView).ScrollEnabled = value;
            }
        }

        /// <summary>
        /// Always reports false; no fling state is tracked.
        /// </summary>
        public bool Decelerating
        {
            get
            {
                return false;
            }
        }

        public bool HorizontalScrollBarEnabled
        {
            get
            {
                return (viewGroup as AndroidHorizontalScrollView).HorizontalScrollBarEnabled;
            }
            set
            {
                (viewGroup as AndroidHorizontalScrollView).HorizontalScrollBarEnabled = value;
            }
        }
		
        /// <summary>
        /// Scrolls so that the chosen child's X sits at the left edge. An empty list does nothing,
        /// and a negative X such as -20 scrolls to 0.
        /// </summary>
        public void ScrollToViewIndex(int viewIndex)
        {
			if (this.viewList.Count == 0)
				return;
            var x = viewList[viewIndex].X;
            if (x < 0)
            {
                x = 0;
            }
            (viewGroup as AndroidHorizontalScrollView).ScrollTo(x, 0);
		}

        /// <summary>
        /// Negative offsets are clamped to 0; larger values go to ScrollTo unchanged.
        /// </summary>
        public void ScrollToX(int viewX)
        {
            if (viewX < 0)
            {
                viewX = 0;
            }
            (viewGroup as AndroidHorizontalScrollView).ScrollTo(viewX, 0);
        }
    }

    class AndroidHorizontalScrollView : Android.Widget.HorizontalScrollView
    {
        private View _view;
        private float mLastX, mLastY;
        private Boolean disallowIntercept;
        /// <summary>
        /// When false, the base scroll handling is skipped, but touches are still passed on and
        /// consumed.
        /// </summary>
        public Boolean ScrollEnabled = true;
        public AndroidHorizontalScrollView(Android.Content.Context context, View view)
            : base(context)
        {
            _view = view;
        }

        /// <summary>
        /// Always returns true, so this view consumes every touch it receives, and _view.TouchEvent
        /// sees each one even when scrolling is off.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (ScrollEnabled)
            {
                base.OnTouchEvent(e);
            }
            _view.TouchEvent(e);
            return true;
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                // Each new gesture clears any earlier disallow request, so a lock left by the
                // previous gesture does not carry over. Through the override below, this also
                // reaches the parents.
                RequestDisallowInterceptTouchEvent(false);
            }
            return base.DispatchTouchEvent(e);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // While a child has asked for no interception, or the view is disabled, touches go
            // straight to the children.
            if (!Enabled || disallowIntercept)
            {
                return false;
            }

            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    mLastX = ev.RawX;
                    mLastY = ev.RawY;
                    // Claims the gesture from ancestors on touch-down; later moves decide whether
                    // to hand it back.
                    Parent?.RequestDisallowInterceptTouchEvent(true);

                    break;
                case MotionEventActions.Move:
                    float x = ev.RawX;
                    float y = ev.RawY;
                    // Deltas are measured from the touch-down point, because mLastX and mLastY are
                    // set only on Down.
                    float deltaX = x - mLastX;
                    float deltaY = y - mLastY;

                    if (Math.Abs(deltaY) < Math.Abs(deltaX))
                    {
                        // A rightward drag while already scrolled to the start cannot move the
                        // content, so the gesture is handed to the parent.
                        if (deltaX > 0 && ScrollX == 0)//向右拉
                        {
                            Parent?.RequestDisallowInterceptTouchEvent(false);
                            return false;
                        }
                        int childCount = ChildCount;
                        int scrollRange = 0;
                        if (childCount > 0)
                        {
                            // The last child's right edge is taken as the content width. Example:
                            // right 1200 and ScrollX 200 give rightBorder 1000; with Width 1000
                            // the end is reached, so a leftward drag goes to the parent.
                            var child = GetChildAt(ChildCount - 1);
                            scrollRange = child.Right;
                        }
                        int rightBorder = scrollRange - ScrollX;
                        if (deltaX < 0 && rightBorder == Width)//往左拉
                        {
                            Parent?.RequestDisallowInterceptTouchEvent(false);
                            return false;
                        }
                    }
                    else if (Math.Abs(deltaY) > 4)
                    {
                        Parent?.RequestDisallowInterceptTouchEvent(false);
                    }
                    break;
            }

            return base.OnInterceptTouchEvent(ev);

        }

        public override void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            // Records the flag for OnInterceptTouchEvent and forwards the request up the view
            // tree.
            this.disallowIntercept = disallowIntercept;
            base.RequestDisallowInterceptTouchEvent(disallowIntercept);
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }
    }
}
