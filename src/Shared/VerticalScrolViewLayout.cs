/*
 * Wraps a vertical LinearLayout inside a custom Android ScrollView, giving a ViewGroup whose
 * children stack and scroll as one column. The outer size is pushed to the inner layout when
 * IsCanRefresh holds, and scrolling goes through ScrollTo with negative targets clamped to zero.
 * The nested scroll view arbitrates touches with its ancestors. It claims vertical drags while it
 * can still scroll. It hands the gesture back when pulled past its top or bottom edge, on sideways
 * drags, or when scrolling is turned off.
 */
using System;

using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using Java.Net;
using Android.Graphics.Drawables;
using Android.Text;

namespace Shared
{
    public class VerticalScrolViewLayout : ViewGroup
    {
        public VerticalScrolViewLayout()
        {
            // The scroll view gets a null owner, so its OnTouchEvent forwards nothing; the inner
            // linear layout is the one given this object.
            viewGroup = new AndroidScrolView(Application.Activity, null);

            realViewGroup = new AndroidLinearLayout(Application.Activity, this);
            (realViewGroup as AndroidLinearLayout).Orientation = Android.Widget.Orientation.Vertical;
            viewGroup.AddView(realViewGroup);
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
                // Along with the base size, the inner layout's width is updated so the content
                // follows the new width.
                if (IsCanRefresh)
                {
                    Android.Views.ViewGroup.LayoutParams layout = realViewGroup.LayoutParameters;
                    layout.Width = Width;
                    realViewGroup.LayoutParameters = layout;
                }
            }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                // Same as Width: the inner layout's height follows the new value only once
                // IsCanRefresh is true.
                if (IsCanRefresh)
                {
                    Android.Views.ViewGroup.LayoutParams layout = realViewGroup.LayoutParameters;
                    layout.Height = Height;
                    realViewGroup.LayoutParameters = layout;
                }
            }
        }

        /// <summary>
        /// 滚动开关
        /// </summary>
        public bool ScrollEnabled
        {
            get
            {
                return (viewGroup as AndroidScrolView).ScrollEnable;
            }
            set
            {
                (viewGroup as AndroidScrolView).ScrollEnable = value;
            }
        }

        /// <summary>
        /// 是否滚动减速中
        /// </summary>
        public bool Decelerating
        {
            get
            {
                // Always reports false; no deceleration state is tracked.
                return false;
            }
        }
        /// <summary>
        /// 隐藏右侧滚动条
        /// </summary>
        public bool VerticalScrollBarEnabled
        {
            get
            {
                return (viewGroup as AndroidScrolView).VerticalScrollBarEnabled;
            }
            set
            {
                (viewGroup as AndroidScrolView).VerticalScrollBarEnabled = value;
            }
        }

        /// <summary>
        /// 滚动到某个View
        /// </summary>
        /// <param name="viewIndex"></param>
        public void ScrollToViewIndex(int viewIndex)
        {
            // An empty list returns early; any other index must be within viewList.
            if (viewList.Count == 0) return;
            int y = viewList[viewIndex].Y;
            // A view above the top (negative Y) scrolls to the top instead.
            if (y < 0) y = 0;
            (viewGroup as AndroidScrolView).ScrollTo(0, y);
        }

        /// <summary>
        /// 滚动到Y
        /// </summary>
        /// <param name="viewY"></param>
        public void ScrollToY(int viewY)
        {
            if (viewY < 0) viewY = 0;
            (viewGroup as AndroidScrolView).ScrollTo(0, viewY);
        }
    }

    internal class AndroidScrolView : Android.Widget.ScrollView
    {
        View _view;
        public AndroidScrolView(Context context, View view) : base(context)
        {
            _view = view;
            VerticalScrollBarEnabled = true;
        }

        public bool ScrollEnable = true;
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // Each new gesture clears any earlier disallow request, here and up the parent chain,
            // before OnInterceptTouchEvent runs for it.
            if (e.Action == MotionEventActions.Down)
                RequestDisallowInterceptTouchEvent(false);
            return base.DispatchTouchEvent(e);
        }

        private float mLastX = 0;
        private float mLastY = 0;
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // With scrolling off, or after a descendant asked not to be intercepted, touches pass
            // straight through to the children.
            if (!ScrollEnable || disallowIntercept) return false;
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    // Only the Down position is stored, so dx and dy below measure from where the
                    // gesture began, in raw screen coordinates.
                    this.mLastX = ev.RawX;
                    this.mLastY = ev.RawY;
                    // Ancestors are asked not to intercept, so this view gets first claim on the
                    // drag.
                    Parent?.RequestDisallowInterceptTouchEvent(true);
                    break;
                case MotionEventActions.Move:
                    var curX = ev.RawX;
                    var curY = ev.RawY;
                    var dx = curX - mLastX;
                    var dy = curY - mLastY;

                    // For mostly vertical movement, the view keeps the gesture unless it is
                    // already at the edge in the drag direction.
                    if (Math.Abs(dx) < Math.Abs(dy))
                    {
                        // Pulling down at the very top cannot scroll further, so the parent may
                        // take the gesture.
                        if (dy > 0 && this.ScrollY == 0)
                        {
                            Parent?.RequestDisallowInterceptTouchEvent(false);

                            return false;
                        }

                        int scrollViewMeasuredHeight = 0;
                        if (0 < this.ChildCount)
                        {
                            scrollViewMeasuredHeight = this.GetChildAt(ChildCount - 1).Bottom;
                        }

                        // Distance from the scroll offset to the bottom of the last child; for
                        // example, bottom 1500 and ScrollY 700 give 800, which equals a Height of
                        // 800 and means the end is reached.
                        int caculatedHeight = scrollViewMeasuredHeight - this.ScrollY;

                        if (dy < 0 && caculatedHeight == this.Height)
                        {
                            Parent?.RequestDisallowInterceptTouchEvent(false);
                            return false;
                        }
                    }
                    else
                    {
                        // Sideways drift beyond 4 pixels frees the parent to handle horizontal
                        // swipes.
                        if (Math.Abs(dx) > 4)
                        {
                            Parent?.RequestDisallowInterceptTouchEvent(false);
                        }
                    }
                    break;
                default:
                    break;
            }

            return base.OnInterceptTouchEvent(ev);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (_view != null) _view.TouchEvent(e);
            base.OnTouchEvent(e);
            // Returning true keeps this view the target of the rest of the gesture, whatever the
            // base returned.
            return true;
        }

        bool disallowIntercept = false;
        public override void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            // The flag is read by OnInterceptTouchEvent and reset on every Down in
            // DispatchTouchEvent.
            this.disallowIntercept = disallowIntercept;
            base.RequestDisallowInterceptTouchEvent(disallowIntercept);
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }
    }

}
