/*
 * Provides a row that can be swiped sideways to reveal action views on its left or right.
 * SwipeLayout builds a frame holding, from bottom to top, the left menu, the right menu, the
 * content layout and a 1 dp separator line along the bottom. Menus are shown or hidden by shifting
 * the content's left margin and switching the menu's opacity. AndroidSwipeLayout feeds touches to
 * a gesture detector. A quick horizontal fling opens one menu, and a tap that is not part of a
 * fling closes both.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Widget;
using static Android.Widget.LinearLayout;
using static Android.Views.ViewGroup;
using Android.Views.Animations;
using Android.OS;
using Android.Runtime;

namespace Shared
{
    public class SwipeLayout : ViewGroup
    {
        AndroidSwipeLayout androidSwipeLayout;
        /// <summary>
        /// Menu containers stay at alpha 0 until opened; the third layout is the bottom separator
        /// line.
        /// </summary>
        LinearLayout leftLinarLayout, rightLinarLayout, lineLinearLayout;
        /// <summary>
        /// Packed as 0xAARRGGBB.
        /// </summary>
        private uint lineColor = 0x62818181;
        public virtual uint LineColor
        {
            get
            {
                return lineColor;
            }
            set
            {
                lineColor = value;
                // Splits the packed value into bytes by repeated division. For example, 0x62818181
                // gives alpha 0x62 (98) and red, green and blue of 0x81 (129) each.
                byte a = (byte)((lineColor / 256 / 256 / 256) % 256);
                byte r = (byte)((lineColor / 256 / 256) % 256);
                byte g = (byte)((lineColor / 256) % 256);
                byte b = (byte)(lineColor % 256);
                lineLinearLayout.SetBackgroundColor(Color.Argb(a, r, g, b));
            }
        }

        /// <summary>
        /// Width of each menu item in dp; converted to pixels when items are added.
        /// </summary>
        int subViewWidth = 100;
        public SwipeLayout()
        {
            // viewGroup is the outer frame that also holds the menus and line, while the content
            // layout becomes realViewGroup.
            viewGroup = new Android.Widget.FrameLayout(Application.Activity);
            androidSwipeLayout = new AndroidSwipeLayout(Application.Activity, this);
            realViewGroup = androidSwipeLayout;

            leftLinarLayout = new LinearLayout(Application.Activity)
            {
                Orientation = Orientation.Horizontal,
                Alpha = 0,
            };
            rightLinarLayout = new LinearLayout(Application.Activity)
            {
                Orientation = Orientation.Horizontal,
                Alpha = 0,
            };

            lineLinearLayout = new LinearLayout(Application.Activity);
            // Assigning the field to its own property applies the default color to the line.
            LineColor = lineColor;

            // Views added later are drawn on top. This order puts the content over both menus,
            // covering them until its margin moves, and the line over everything.
            viewGroup.AddView(leftLinarLayout, new Android.Widget.FrameLayout.LayoutParams(Android.Widget.FrameLayout.LayoutParams.WrapContent, Android.Widget.FrameLayout.LayoutParams.MatchParent));
            viewGroup.AddView(rightLinarLayout, new Android.Widget.FrameLayout.LayoutParams(Android.Widget.FrameLayout.LayoutParams.WrapContent, Android.Widget.FrameLayout.LayoutParams.MatchParent));
            viewGroup.AddView(androidSwipeLayout, new Android.Widget.FrameLayout.LayoutParams(Android.Widget.FrameLayout.LayoutParams.MatchParent, Android.Widget.FrameLayout.LayoutParams.MatchParent));
            viewGroup.AddView(lineLinearLayout, new Android.Widget.FrameLayout.LayoutParams(Android.Widget.FrameLayout.LayoutParams.MatchParent, DensityUtil.Dip2Px(1), GravityFlags.Bottom));
        }

        public override int Width
        {
            get
            {
                return base.Width;
            }

            set
            {
                // Copies the new width onto the content's layout params, which AddRightView reads
                // to place the right menu.
                base.Width = value;
                if (!IsCanRefresh)
                    return;
                var lpb = androidSwipeLayout.LayoutParameters;
                lpb.Width = Width;
                androidSwipeLayout.LayoutParameters = lpb;
            }
        }
        public override int Height
        {
            get
            {
                return base.Height;
            }

            set
            {
                // Mirrors Width; menu items added afterwards take this height.
                base.Height = value;
                if (!IsCanRefresh)
                    return;
                var lpb = androidSwipeLayout.LayoutParameters;
                lpb.Height = Height;
                androidSwipeLayout.LayoutParameters = lpb;
            }
        }

        /// <summary>
        /// Closes the right menu first and stops there when there are no left items. Pushing the
        /// content right by the menu's width uncovers the menu, which slides in from a tenth of its
        /// width over 200 ms.
        /// </summary>
        void openLeftMenu()
        {
            hideRightMenu();
            if (leftLinarLayout.ChildCount == 0)
                return;

            var lp = (Android.Widget.FrameLayout.LayoutParams)androidSwipeLayout.LayoutParameters;
            lp.LeftMargin = leftLinarLayout.LayoutParameters.Width;
            androidSwipeLayout.LayoutParameters = lp;
            leftLinarLayout.Alpha = 1;
            leftLinarLayout.ClearAnimation();
            var animation = new TranslateAnimation(
                Dimension.RelativeToSelf, 0.1f, Dimension.RelativeToSelf, 0f,
                Dimension.RelativeToSelf, 0f, Dimension.RelativeToSelf, 0f);
            animation.Duration = 200;
            leftLinarLayout.Animation = animation;
            leftLinarLayout.Animation.StartNow();
        }

        /// <summary>
        /// Only clears the margin and hides this menu; the other menu is left as it is.
        /// </summary>
        void hideLeftMenu()
        {
            var lp = (Android.Widget.FrameLayout.LayoutParams)androidSwipeLayout.LayoutParameters;
            lp.LeftMargin = 0;
            androidSwipeLayout.LayoutParameters = lp;
            leftLinarLayout.Alpha = 0;
        }

        /// <summary>
        /// A negative margin shifts the content left by the menu's width, uncovering the right menu
        /// placed at its far edge. The animation object is created once and reset before each start
        /// so it replays.
        /// </summary>
        void openRightMenu()
        {
            hideLeftMenu();
            if (rightLinarLayout.ChildCount == 0)
                return;

            var lp = (Android.Widget.FrameLayout.LayoutParams)androidSwipeLayout.LayoutParameters;
            lp.LeftMargin = -rightLinarLayout.LayoutParameters.Width;
            androidSwipeLayout.LayoutParameters = lp;
            rightLinarLayout.Alpha = 1;

            if (rightLinarLayout.Animation == null)
            {
                var animation = new TranslateAnimation(
                    Dimension.RelativeToSelf, -0.1f, Dimension.RelativeToSelf, 0f,
                    Dimension.RelativeToSelf, 0f, Dimension.RelativeToSelf, 0f);
                animation.Duration = 200;
                rightLinarLayout.Animation = animation;
            }
            rightLinarLayout.Animation.Reset();
            rightLinarLayout.Animation.StartNow();
        }
        void hideRightMenu()
        {
            var lp = (Android.Widget.FrameLayout.LayoutParams)androidSwipeLayout.LayoutParameters;
            lp.LeftMargin = 0;
            androidSwipeLayout.LayoutParameters = lp;
            rightLinarLayout.Alpha = 0;
        }

        /// <summary>
        /// Each item is a fixed 100 dp wide and as tall as the content, and the menu's width
        /// becomes item count times that. Two items at density 2.0 make 400 pixels, which
        /// openLeftMenu uses as the shift.
        /// </summary>
        public void AddLeftView(View view)
        {
            leftLinarLayout.AddView(view.AndroidView, new Android.Views.ViewGroup.LayoutParams(DensityUtil.Dip2Px(subViewWidth), androidSwipeLayout.LayoutParameters.Height));
            leftLinarLayout.LayoutParameters.Width = leftLinarLayout.ChildCount * DensityUtil.Dip2Px(subViewWidth);
            view.Parent = this;
            view.Width = DensityUtil.Dip2Px(subViewWidth);
            view.Height = androidSwipeLayout.LayoutParameters.Height;
        }
        /// <summary>
        /// Also lines up the menu's right edge with the content's. Content 1080 pixels wide with a
        /// 400-pixel menu gives a left margin of 680. This margin is set only here.
        /// </summary>
        public void AddRightView(View view)
        {
            rightLinarLayout.AddView(view.AndroidView, new Android.Views.ViewGroup.LayoutParams(DensityUtil.Dip2Px(subViewWidth), androidSwipeLayout.LayoutParameters.Height));
            rightLinarLayout.LayoutParameters.Width = rightLinarLayout.ChildCount * DensityUtil.Dip2Px(subViewWidth);
            ((Android.Widget.FrameLayout.LayoutParams)rightLinarLayout.LayoutParameters).LeftMargin = androidSwipeLayout.LayoutParameters.Width - rightLinarLayout.LayoutParameters.Width;
            view.Parent = this;
            view.Width = DensityUtil.Dip2Px(subViewWidth);
            view.Height = androidSwipeLayout.LayoutParameters.Height;
        }

        /// <summary>
        /// Content layout that watches gestures. isFling, reset at each down, records whether the
        /// current gesture opened a menu.
        /// </summary>
        internal class AndroidSwipeLayout : Android.Widget.FrameLayout, GestureDetector.IOnGestureListener
        {
            private bool isFling;
            private GestureDetector mGesture;

            SwipeLayout swipeLayout;
            /// <summary>
            /// Thresholds in pixels and in pixels per second, the units MotionEvent and the gesture
            /// detector report.
            /// </summary>
            int distance = 100;
            int velocity = 200;

            public AndroidSwipeLayout(Context context, SwipeLayout swipeLayout) : base(context)
            {
                this.swipeLayout = swipeLayout;
                mGesture = new GestureDetector(context, this);
            }

            public override bool OnTouchEvent(MotionEvent e)
            {
                // When no child took the down, the rest of the gesture comes only here, not
                // through OnInterceptTouchEvent, which already gave the down to the detector.
                if (Shared.AndroidView.IsLive(this) && e.Action != MotionEventActions.Down)
                {
                    mGesture.OnTouchEvent(e);
                }
                // Once a fling has opened a menu, the rest of that gesture is not passed to the
                // wrapper.
                if (Shared.AndroidView.IsLive(this) && !isFling)
                {
                    swipeLayout.TouchEvent(e);
                }
                return true;
            }
            /// <summary>
            /// Every event goes to the detector here, even those bound for child views. Once a
            /// fling is seen it returns true, taking the rest of the gesture from the children.
            /// </summary>
            public override bool OnInterceptTouchEvent(MotionEvent ev)
            {
                if (!Shared.AndroidView.IsLive(this))
                {
                    return false;
                }

                mGesture.OnTouchEvent(ev);
                if (isFling)
                {
                    return true;
                }
                return base.OnInterceptTouchEvent(ev);
            }

            /// <summary>
            /// Sets the flag on every ancestor up to the root, not just the direct parent.
            /// </summary>
            private void requestParentDisallowInterceptTouchEvent(bool b)
            {
                var parent = Parent;
                while (parent != null)
                {
                    parent.RequestDisallowInterceptTouchEvent(b);
                    parent = parent.Parent;
                }
            }

            /// <summary>
            /// Runs at the start of each gesture.
            /// </summary>
            public bool OnDown(MotionEvent e)
            {
                isFling = false;
                return false;
            }

            /// <summary>
            /// A fling counts when the finger travels more than 100 pixels across at over 200
            /// pixels per second. Going from x 500 to 350 at -900 opens the right menu; the same
            /// motion reversed opens the left. Vertical motion is ignored.
            /// </summary>
            public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                if (e1.GetX() - e2.GetX() > distance && Math.Abs(velocityX) > velocity)
                {
                    isFling = true;
                    swipeLayout.openRightMenu();
                    return false;
                }

                if (e2.GetX() - e1.GetX() > distance && Math.Abs(velocityX) > velocity)
                {
                    isFling = true;
                    swipeLayout.openLeftMenu();
                    return false;
                }
                return false;
            }

            public void OnLongPress(MotionEvent e)
            {
                RENVETOUtils.WriteLine("OnLongPress:长按不放");
            }

            public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
            {
                RENVETOUtils.WriteLine("OnScroll:在屏幕上滑动");
                return false;
            }

            public void OnShowPress(MotionEvent e)
            {
                RENVETOUtils.WriteLine("OnShowPress:手指按下一段时间，还没到长按");
            }

            /// <summary>
            /// A tap closes any open menu unless a fling already happened in this gesture.
            /// </summary>
            public bool OnSingleTapUp(MotionEvent e)
            {
                if (!isFling)
                {
                    swipeLayout.hideLeftMenu();
                    swipeLayout.hideRightMenu();
                }

                RENVETOUtils.WriteLine("OnSingleTapUp:手指弹起");
                return false;
            }
        }
    }

}
