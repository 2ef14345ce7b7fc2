/*
 * Builds a list row that slides sideways to reveal a left or a right action menu. A FrameLayout
 * stacks, from back to front, the left menu strip, the right menu strip, the row content
 * (AndroidRowLayout) and a 1 dp line along the bottom. AndroidRowLayout watches touches. A
 * horizontal move beyond the touch slop fires RightToLeftAction or LeftToRightAction once per
 * gesture. These first close open menus on sibling RowLayouts and then open the matching menu.
 * Opening sets the content's left margin to the menu width (positive for the left menu, negative
 * for the right) and fades the strip in by alpha. Hiding sets the margin and alpha back to zero.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.App;
using Android.Views.Animations;
using Android.Util;
using Java.IO;
using Android.Graphics;
using Android.OS;
using Android.Graphics.Drawables;
using Java.Lang;
using Android.Runtime;
using Android.Support.V4.View;

namespace Shared
{
    public class RowLayout : ViewGroup
    {
        /// <summary>
        /// The content layer; it is also realViewGroup, so children added to this layout go here.
        /// </summary>
        AndroidRowLayout androidRowLayout;

        /// <summary>
        /// Default line colour in the same 0xAARRGGBB packing that the LineColor setter decodes.
        /// </summary>
        private uint lineColor = 0x62818181;
        /// <summary>
        /// 线条颜色
        /// </summary>
        public virtual uint LineColor
        {
            get
            {
                return lineColor;
            }
            set
            {
                lineColor = value;
                // Each byte is cut out of the 0xAARRGGBB value by division and modulo. For
                // example, 0x80FF0000 gives alpha 128, red 255, green 0 and blue 0.
                byte red = (byte)(lineColor / 256 / 256 % 256);
                byte green = (byte)(lineColor / 256 % 256);
                byte blue = (byte)(lineColor % 256);
                byte alpha = (byte)(lineColor / 256 / 256 / 256 % 256);
                // The same 0xAARRGGBB layout as the loading background colour.
                lineLinearLayout.SetBackgroundColor(Color.Argb(alpha, red, green, blue));
            }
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
                // Before the layout can refresh, only the base width is kept and the content layer
                // is not resized.
                if (IsCanRefresh == false)
                {
                    return;
                }
                Android.Views.ViewGroup.LayoutParams lp = this.androidRowLayout.LayoutParameters;
                lp.Width = Width;
                this.androidRowLayout.LayoutParameters = lp;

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
                if (IsCanRefresh == false)
                {
                    return;
                }

                // The content's layout-param height is the height later used by AddLeftView and
                // AddRightView for every menu item.
                Android.Views.ViewGroup.LayoutParams lp = this.androidRowLayout.LayoutParameters;
                lp.Height = Height;
                this.androidRowLayout.LayoutParameters = lp;

            }
        }

        /// <summary>
        /// Menu strip revealed on the left when the content slides right.
        /// </summary>
        LinearLayout leftLinarLayout;
        /// <summary>
        /// Menu strip revealed on the right when the content slides left.
        /// </summary>
        LinearLayout rightLinarLayout;
        /// <summary>
        /// 1 dp bottom line, coloured by LineColor.
        /// </summary>
        LinearLayout lineLinearLayout;


        /// <summary>
        /// 打开菜单时的事件
        /// </summary>
        public Action OpenMenuAction;

        /// <summary>
        /// When true, every menu item gets SubViewWidth; when false, each item keeps its own Width.
        /// </summary>
        private bool isUseSameSubViewWidth = true;
        /// <summary>
        /// Default uniform menu item width of 100 dp.
        /// </summary>
        private int subViewWidth = DensityUtil.Dip2Px(100);
        /// <summary>
        /// 初始化
        /// </summary>
        public RowLayout()
        {
            viewGroup = new Android.Widget.FrameLayout(Application.Activity);

            androidRowLayout = new AndroidRowLayout(Application.Activity, this);
            androidRowLayout.RightToLeftAction += delegate
            {
                // Sibling menus are closed before this row opens, so at most one row in the same
                // parent shows a menu after a swipe.
                HideOtherRowLayout();
                OpenRightMenu();
            };
            androidRowLayout.LeftToRightAction += delegate
            {
                HideOtherRowLayout();
                OpenLeftMenu();
            };
            this.realViewGroup = androidRowLayout;

            leftLinarLayout = new LinearLayout(Application.Activity);
            leftLinarLayout.Orientation = Orientation.Horizontal;

            rightLinarLayout = new LinearLayout(Application.Activity);
            rightLinarLayout.Orientation = Orientation.Horizontal;

            // The strips stay laid out behind the content but are invisible until a menu is
            // opened.
            leftLinarLayout.Alpha = 0;
            rightLinarLayout.Alpha = 0;

            lineLinearLayout = new LinearLayout(Application.Activity);
            // Runs the LineColor setter once so the default colour is applied to the line view.
            LineColor = lineColor;

            viewGroup.AddView(leftLinarLayout, new Android.Views.ViewGroup.LayoutParams(width: Android.Views.ViewGroup.LayoutParams.WrapContent, height: Android.Views.ViewGroup.LayoutParams.MatchParent));
            viewGroup.AddView(rightLinarLayout, new Android.Views.ViewGroup.LayoutParams(width: Android.Views.ViewGroup.LayoutParams.WrapContent, height: Android.Views.ViewGroup.LayoutParams.MatchParent));
            // Adding order sets the drawing order: both strips sit behind the content, and the
            // line added next is drawn on top of it.
            viewGroup.AddView(androidRowLayout, new Android.Views.ViewGroup.LayoutParams(width: Android.Views.ViewGroup.LayoutParams.MatchParent, height: Android.Views.ViewGroup.LayoutParams.MatchParent));
            viewGroup.AddView(lineLinearLayout, new Android.Widget.FrameLayout.LayoutParams(Android.Widget.FrameLayout.LayoutParams.MatchParent, DensityUtil.Dip2Px(1), GravityFlags.Bottom));


        }




        /// <summary>
        /// FrameLayout that turns horizontal drags into menu swipes and passes other touches to the
        /// owning RowLayout.
        /// </summary>
        private class AndroidRowLayout : Android.Widget.FrameLayout
        {
            View _view;
            public AndroidRowLayout(Context context, View view) : base(context)
            {
                _view = view;
            }
            private float mLastX;
            private float mLastY;
            /// <summary>
            /// Read from the current context on every use; this is the platform's scaled distance a
            /// finger must move before the move counts as a drag.
            /// </summary>
            int mTouchSlop
            {
                get
                {
                    return ViewConfiguration.Get(Context).ScaledTouchSlop;
                }

            }

            private bool action(MotionEvent e)
            {
                switch (e.Action)
                {
                    case MotionEventActions.Down:
                        // Raw screen coordinates are used, and they are not updated on Move, so
                        // every later change is measured from the Down point.
                        mLastX = e.RawX;
                        mLastY = e.RawY;
                        // On Down, ancestors are asked not to intercept, so a vertical scroller
                        // does not take the gesture before its direction is known.
                        Parent?.RequestDisallowInterceptTouchEvent(true);
                        break;
                    case MotionEventActions.Move:
                        var nowX = e.RawX;
                        var nowY = e.RawY;
                        float changeX = nowX - mLastX;
                        float changeY = nowY - mLastY;
                        // A move counts as horizontal only when it has gone further in x than in
                        // y.
                        if (System.Math.Abs(changeY) < System.Math.Abs(changeX))
                        {
                            if (!isActioned)
                            {
                                // More than the slop to the left opens the right menu; more than
                                // the slop to the right opens the left menu. isActioned stops
                                // either action firing again in the same gesture.
                                if (changeX < -mTouchSlop)
                                {
                                    isActioned = true;
                                    RightToLeftAction?.Invoke();

                                }
                                if (mTouchSlop < changeX)
                                {
                                    isActioned = true;
                                    LeftToRightAction?.Invoke();
                                }
                            }
                            // A move within the slop leaves the touch with the child.
                            return isActioned;
                        }
                        else if (4 < System.Math.Abs(changeY))
                        {
                            Parent?.RequestDisallowInterceptTouchEvent(false);
                        }
                        break;
                }
                return false;
            }
            public Action RightToLeftAction;
            public Action LeftToRightAction;


            bool isActioned;

            public override bool DispatchTouchEvent(MotionEvent e)
            {
                if (e.Action == MotionEventActions.Down)
                {
                    // Each new gesture starts unswiped and clears any intercept lock left by the
                    // previous gesture.
                    isActioned = false;
                    RequestDisallowInterceptTouchEvent(false);
                }
                return base.DispatchTouchEvent(e);
            }

            bool disallowIntercept;
            public override bool OnInterceptTouchEvent(MotionEvent e)
            {
                // While a child has asked not to be intercepted, this layout does not steal the
                // gesture even for a swipe.
                if (disallowIntercept)
                {
                    return false;
                }
                // Once action reports a swipe, this layout takes over the rest of the gesture from
                // its children.
                if (action(e))
                {
                    return true;
                }
                return base.OnInterceptTouchEvent(e);
            }
            public override bool OnTouchEvent(MotionEvent e)
            {
                if (!isActioned)
                {
                    // Until a swipe fires, touches are also passed to the owning RowLayout's
                    // TouchEvent, so a tap still reaches it.
                    _view.TouchEvent(e);
                }
                action(e);
                // Always consumes the event, so the gesture keeps arriving here after Down.
                return true;
            }
            public override void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
            {
                // The flag is stored because OnInterceptTouchEvent reads it, and the request is
                // then also sent up the parent chain.
                this.disallowIntercept = disallowIntercept;
                base.RequestDisallowInterceptTouchEvent(disallowIntercept);
                Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
            }
        }
        /// <summary>
        /// 隐藏其他视图
        /// </summary>
        void HideOtherRowLayout()
        {
            try
            {
                if (Parent != null)
                {
                    // Walks every sibling in the parent's view list and closes any open menu on
                    // the other RowLayouts; any exception is ignored.
                    foreach (View view in Parent.viewList)
                    {
                        if (view is RowLayout && view != this)
                        {
                            if ((view as RowLayout).IsShowRight || (view as RowLayout).IsShowLeft)
                            {
                                (view as RowLayout).HideMenu();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 关闭菜单
        /// </summary>
        public void HideMenu()
        {
            if (IsShowLeft)
            {
                HideLeftMenu();
            }
            if (IsShowRight)
            {
                HideRightMenu();
            }
        }
        /// <summary>
        /// 是否显示左菜单
        /// </summary>
        public bool IsShowLeft = false;
        /// <summary>
        /// 是否显示右菜单
        /// </summary>
        public bool IsShowRight = false;
        /// <summary>
        /// 打开左侧菜单
        /// </summary>
        public void OpenLeftMenu()
        {
            // With the right menu open, a left-to-right swipe only closes it; a second swipe is
            // needed to open the left menu.
            if (IsShowRight)
            {
                this.HideRightMenu();
                return;
            }
            // A row without left items never opens a left menu.
            if (leftLinarLayout.ChildCount == 0)
            {
                return;
            }
            IsShowLeft = true;
            var layoutParams = (Android.Widget.FrameLayout.LayoutParams)androidRowLayout.LayoutParameters;
            // The margin equals the strip width that AddLeftView keeps as the sum of its item
            // widths.
            layoutParams.LeftMargin = leftLinarLayout.LayoutParameters.Width;
            androidRowLayout.LayoutParameters = layoutParams;
            leftLinarLayout.Alpha = 1;
            // The animation is created once and reused; it slides the strip from 10% of its own
            // width to its final place in 200 ms.
            if (leftLinarLayout.Animation == null)
            {
                leftLinarLayout.Animation = new TranslateAnimation(Dimension.RelativeToSelf, 0.1f,
                    Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0);
                leftLinarLayout.Animation.Duration = 200;
            }
            // Reset followed by StartNow replays the slide on every open.
            leftLinarLayout.Animation.Reset();
            leftLinarLayout.Animation.StartNow();
            OpenMenuAction?.Invoke();

        }
        /// <summary>
        /// 关闭左菜单
        /// </summary>
        public void HideLeftMenu()
        {
            IsShowLeft = false;
            var layoutParams = (Android.Widget.FrameLayout.LayoutParams)androidRowLayout.LayoutParameters;
            layoutParams.LeftMargin = 0;
            androidRowLayout.LayoutParameters = layoutParams;
            leftLinarLayout.Alpha = 0;

        }
        /// <summary>
        /// 打开右侧菜单
        /// </summary>
        public void OpenRightMenu()
        {
            if (IsShowLeft)
            {
                this.HideLeftMenu();
                return;
            }

            if (rightLinarLayout.ChildCount == 0)
            {
                return;
            }
            IsShowRight = true;
            var layoutParams = (Android.Widget.FrameLayout.LayoutParams)androidRowLayout.LayoutParameters;
            // A negative margin moves the content left by the right strip's width, uncovering the
            // strip at the right edge.
            layoutParams.LeftMargin = -rightLinarLayout.LayoutParameters.Width;
            androidRowLayout.LayoutParameters = layoutParams;
            rightLinarLayout.Alpha = 1;
            if (rightLinarLayout.Animation == null)
            {
                // Mirrors the left menu: the strip slides in from -10% of its own width in 200 ms.
                rightLinarLayout.Animation = new TranslateAnimation(Dimension.RelativeToSelf, -0.1f,
                    Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0);
                rightLinarLayout.Animation.Duration = 200;
            }
            rightLinarLayout.Animation.Reset();
            rightLinarLayout.Animation.StartNow();
            OpenMenuAction?.Invoke();
        }
        /// <summary>
        /// 关闭右菜单
        /// </summary>
        public void HideRightMenu()
        {
            // Clears the flag and restores the content to margin 0 so it covers both strips again.
            IsShowRight = false;
            var layoutParams = (Android.Widget.FrameLayout.LayoutParams)androidRowLayout.LayoutParameters;
            layoutParams.LeftMargin = 0;
            androidRowLayout.LayoutParameters = layoutParams;
            rightLinarLayout.Alpha = 0;
        }



        /// <summary>
        /// 当Row包含多个子视图时统一宽度
        /// </summary>
        public int SubViewWidth
        {
            get
            {
                return subViewWidth;
            }
            set
            {
                subViewWidth = value;
            }
        }
        /// <summary>
        /// 是否使用同样宽度
        /// </summary>
        public bool IsUseSameSubViewWidth
        {
            get
            {
                return isUseSameSubViewWidth;
            }
            set
            {
                isUseSameSubViewWidth = value;
            }
        }
        /// <summary>
        /// 获取子视图宽度
        /// </summary>
        /// <returns></returns>
        int GetAllLeftViewWidth()
        {
            // Sums the layout-param widths of the items; for example, two items of 100 dp give a
            // 200 dp strip. Items without layout params add nothing.
            int width = 0;
            for (int i = 0; i < leftLinarLayout.ChildCount; i++)
            {
              if(leftLinarLayout.GetChildAt(i).LayoutParameters != null)
                width += leftLinarLayout.GetChildAt(i).LayoutParameters.Width;
            }
            return width;
        }
        /// <summary>
        /// 获取所有子视图的宽度
        /// </summary>
        /// <returns></returns>
        int GetAllRightViewWidth()
        {
            int width = 0;
            for (int i = 0; i < rightLinarLayout.ChildCount; i++)
            {
                if (rightLinarLayout.GetChildAt(i).LayoutParameters != null)
                    width += rightLinarLayout.GetChildAt(i).LayoutParameters.Width;
            }
            return width;
        }
        /// <summary>
        /// 为左菜单添加视图
        /// </summary>
        /// <param name="view"></param>
        public void AddLeftView(View view)
        {
            // The uniform SubViewWidth wins over the view's own Width whenever
            // IsUseSameSubViewWidth is set.
            int viewWidth = IsUseSameSubViewWidth ? SubViewWidth : view.Width;
            if (isUseSameSubViewWidth)
            {
                // Every item takes the content's layout-param height, which the constructor has
                // set by adding the content to the frame.
                leftLinarLayout.AddView(view.AndroidView, new LinearLayout.LayoutParams(viewWidth, androidRowLayout.LayoutParameters.Height));
            }
            else
            {
                var lp = new LinearLayout.LayoutParams(viewWidth, androidRowLayout.LayoutParameters.Height);
                lp.Gravity = GravityFlags.CenterHorizontal;
                leftLinarLayout.AddView(view.AndroidView, lp);
            }
            // The strip's width is recomputed after each add, so it always spans all of its items.
            leftLinarLayout.LayoutParameters.Width = GetAllLeftViewWidth();

            view.Parent = this;
            view.Width = viewWidth;
            // The wrapper view's Width and Height are set to match the layout params given to its
            // Android view.
            view.Height = androidRowLayout.LayoutParameters.Height;
        }
        /// <summary>
        /// 为右菜单添加视图
        /// </summary>
        /// <param name="view"></param>
        public void AddRightView(View view)
        {
            int viewWidth = IsUseSameSubViewWidth ? SubViewWidth : view.Width;
            if (isUseSameSubViewWidth)
            {
                rightLinarLayout.AddView(view.AndroidView, new LinearLayout.LayoutParams(viewWidth, androidRowLayout.LayoutParameters.Height));
            }
            else
            {
                var lp = new LinearLayout.LayoutParams(viewWidth, androidRowLayout.LayoutParameters.Height);
                lp.Gravity = GravityFlags.CenterHorizontal;
                rightLinarLayout.AddView(view.AndroidView, lp);
            }
            rightLinarLayout.LayoutParameters.Width = GetAllRightViewWidth();
            var flp = (Android.Widget.FrameLayout.LayoutParams)rightLinarLayout.LayoutParameters;
            // Pins the right strip to the content's right edge. For example, content 1080 wide
            // with a 400-wide strip gives a left margin of 680.
            flp.LeftMargin = androidRowLayout.LayoutParameters.Width - rightLinarLayout.LayoutParameters.Width;



            view.Parent = this;
            view.Width = viewWidth;
            view.Height = androidRowLayout.LayoutParameters.Height;
        }


    }
}
