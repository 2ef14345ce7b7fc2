/*
 * A vertical scrolling list whose items can be dragged onto each other after a long press. The
 * native tree is a ScrollView holding a FrameLayout, which holds realViewGroup, where the item
 * views live. AndroidMusicScrolView passes each press to TouchEventDown, which picks the item
 * under the finger. Once its GestureDetector reports a long press, the scroll view takes over the
 * gesture and routes moves and the release to TouchEventMove and TouchEventUp. The selected view,
 * the press points, the drop target and isFirst are shared across these calls and are reset on
 * each new press.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace Shared
{
    public class MusicVerticalScrolViewLayout : ViewGroup
    {
        /// <summary>
        /// Called with the item found under the dragged item's centre on release, then the dragged
        /// item. It is not called when the item ends within half its height of where it started.
        /// </summary>
        public Action<View, View> ReplaceChanged;
        /// <summary>
        /// Called with the dragged item when it is released away from its start but over no other
        /// item.
        /// </summary>
        public Action<View> LongPressAction;
        public MusicVerticalScrolViewLayout()
        {
            viewGroup = new AndroidMusicScrolView(Application.Activity, this);
            Android.Widget.FrameLayout baseFrameLayout = new Android.Widget.FrameLayout(Shared.Application.Activity);
            viewGroup.AddView(baseFrameLayout);

            realViewGroup = new Android.Widget.FrameLayout(Shared.Application.Activity);

            baseFrameLayout.AddView(realViewGroup);
        }

        /// <summary>
        /// Sets the inner container's height to the lowest child Bottom. If that is less than the
        /// scroll view's height, it uses the scroll view's height plus 10 instead. Example: scroll
        /// view 600 and lowest Bottom 400 gives 610; a lowest Bottom of 800 gives 800.
        /// </summary>
        public override void AddChidren(View view)
        {
            base.AddChidren(view);
            int height = 0;
            foreach (var childView in viewList)
            {
                if (height < childView.Bottom)
                {
                    height = childView.Bottom;
                }
            }
            realViewGroup.LayoutParameters.Height = height < viewGroup.LayoutParameters.Height ? viewGroup.LayoutParameters.Height + 10 : height;
        }

        /// <summary>
        /// Tests only the vertical position, in screen coordinates; the point's X is ignored.
        /// </summary>
        private bool inRangeOfView(Android.Views.View view, Android.Graphics.Point point)
        {
            int[] location = new int[2];
            view.GetLocationOnScreen(location);
            int y = location[1];
            if (point.Y < y || point.Y > y + view.Height)
            {
                return false;
            }
            return true;
        }

        private bool isSameZone(Android.Views.View view)
        {
            int[] location = new int[2];
            view.GetLocationOnScreen(location);
            int y = location[1];
            // True while the view's current top is within half its height of its top at press
            // time. Example: height 100 pressed at 500 stays in the same zone for any top from 450
            // to 550.
            if (y + view.Height / 2 < selectViewBeforeY || y > selectViewBeforeY + view.Height / 2)
            {
                return false;
            }
            return true;
        }

        private Android.Views.View replaceViewOfPoint(Android.Views.View view, Android.Graphics.Point point)
        {
            // Searches from the last child, which is drawn on top; BringToFront moves the dragged
            // view there. The dragged view itself is skipped.
            for (int i = realViewGroup.ChildCount - 1; 0 <= i; --i)
            {
                Android.Views.View childAndroidView = realViewGroup.GetChildAt(i);
                if (childAndroidView != view)
                {
                    if (inRangeOfView(childAndroidView, point))
                    {
                        return childAndroidView;
                    }
                }
            }
            return null;
        }

        private Android.Views.View selectedViewByPoint(Android.Graphics.Point point)
        {
            for (int i = realViewGroup.ChildCount - 1; 0 <= i; --i)
            {
                Android.Views.View childAndroidView = realViewGroup.GetChildAt(i);
                if (inRangeOfView(childAndroidView, point))
                {
                    return childAndroidView;
                }
            }
            return null;
        }

        Point originPressPoint = null;
        Point selectedViewPoint = null;
        Android.Views.View selectedAndroidView = null;
        Android.Views.View replaceAndroidView;
        float selectViewBeforeY;
        private Android.Graphics.Point centerPoint(Android.Views.View view)
        {
            int[] location = new int[2];
            view.GetLocationOnScreen(location);
            int x = location[0];
            int y = location[1];
            x += view.Width / 2;
            y += view.Height / 2;
            return new Android.Graphics.Point(x, y);
        }
        internal void TouchEventDown(Android.Views.MotionEvent e)
        {
            // Raw coordinates are screen coordinates, which match the GetLocationOnScreen values
            // used by inRangeOfView.
            selectedAndroidView = selectedViewByPoint(new Android.Graphics.Point((int)e.RawX, (int)e.RawY));
            if (selectedAndroidView == null)
            {
                return;
            }

            selectedAndroidView.BringToFront();
            int[] location = new int[2];
            selectedAndroidView.GetLocationOnScreen(location);
            selectViewBeforeY = location[1];

            originPressPoint = new Android.Graphics.Point((int)e.RawX, (int)e.RawY);
            // The view's own X and Y in its parent. The drag adds the change in raw finger
            // position to these values.
            selectedViewPoint = new Android.Graphics.Point((int)selectedAndroidView.GetX(), (int)selectedAndroidView.GetY());
            // Allows the fade in TouchEventMove to run once per drag, on the first item the
            // dragged view passes over.
            isFirst = true;

        }

        bool isFirst;
        internal void TouchEventMove(Android.Views.MotionEvent e)
        {
            if (selectedAndroidView == null)
            {
                return;
            }
            // Example: view Y 200 pressed at raw Y 900, finger now at raw Y 960, gives Y 260.
            selectedAndroidView.SetY(selectedViewPoint.Y + e.RawY - originPressPoint.Y);
            // Kept in the field, so TouchEventUp sees the target found by the last move, or null
            // if the centre was over no other item.
            replaceAndroidView = replaceViewOfPoint(selectedAndroidView, centerPoint(selectedAndroidView));
            if (replaceAndroidView != null)
            {
                if (isFirst)
                {
                    isFirst = false;
                    if (replaceAndroidView == null)
                    {
                        return;
                    }
                    replaceAndroidView.ClearAnimation();
                    replaceAndroidView.Animation = new AlphaAnimation(1, 0.8f);
                    replaceAndroidView.Animation.Duration = 1000;
                    replaceAndroidView.Animation.StartNow();
                }
            }
        }

        internal void TouchEventUp(Android.Views.MotionEvent e)
        {
            if (selectedAndroidView == null)
            {
                return;
            }
         
            View selectedView = null;
            foreach (var view in viewList)
            {
                if (view.AndroidView == selectedAndroidView)
                {
                    selectedView = view;
                    break;
                }
            }

            // Checked before the position is restored, so it measures where the view was dropped.
            // A small move snaps back without any callback.
            if (isSameZone(selectedAndroidView))
            {
                selectedAndroidView.SetY(selectedViewPoint.Y);
                return;
            }
            // The dragged item is always put back at its starting position; any reordering is left
            // to the handlers.
            selectedAndroidView.SetY(selectedViewPoint.Y);

            if (replaceAndroidView == null)
            {
                if (LongPressAction != null)
                {
                    LongPressAction(selectedView);
                }
                return;
            }
            View replaceView = null;
            foreach (var view in viewList)
            {
                if (view.AndroidView == replaceAndroidView)
                {
                    replaceView = view;
                    break;
                }
            }

            if (ReplaceChanged != null)
            {
                ReplaceChanged(replaceView, selectedView);
            }

        }

        /// <summary>
        /// The native scroll view. It passes touches through normally until a long press, then
        /// captures them so dragging an item doesn't scroll the list.
        /// </summary>
        internal class AndroidMusicScrolView : ScrollView, GestureDetector.IOnGestureListener
        {
            private MusicVerticalScrolViewLayout _view;
            private GestureDetector mGesture;
            public AndroidMusicScrolView(Context context, MusicVerticalScrolViewLayout view) : base(context)
            {
                _view = view;

                VerticalScrollBarEnabled = false;

                mGesture = new GestureDetector(context, this)
                {
                    IsLongpressEnabled = true,    //长按使用
                };
            }

            bool isLongPress;

            /// <summary>
            /// After a long press, moves and the release drive the drag instead of the base
            /// ScrollView, so the list doesn't scroll meanwhile. isLongPress is cleared only in
            /// OnDown, at the next press.
            /// </summary>
            public override bool OnTouchEvent(MotionEvent e)    //用来处理Touch事件
            {
                if (isLongPress)
                {
                    switch (e.Action)
                    {
                        case MotionEventActions.Down:
                            break;
                        case MotionEventActions.Up:
                            _view.TouchEventUp(e);
                            break;
                        case MotionEventActions.Move:
                            _view.TouchEventMove(e);
                            break;
                        case MotionEventActions.Cancel:
                            break;
                    }
                    return true;
                }
                return base.OnTouchEvent(e);
            }

            bool isLive()
            {
                // Hidden, disabled or fully transparent lists don't watch for long presses and
                // never take touches from their children.
                return Enabled && Visibility == ViewStates.Visible && 0f < Alpha;
            }

            public override bool OnInterceptTouchEvent(MotionEvent ev)
            {
                if (!isLive())
                {
                    return false;
                }
                // 这个手势作用就是当发生长按和移动操作事件就会调用长按和移动回调监听接口
                mGesture.OnTouchEvent(ev);

                // Returning true after the long press makes the following events of this gesture
                // go to this view's OnTouchEvent instead of the item under the finger.
                if (isLongPress) { return true; }
                return base.OnInterceptTouchEvent(ev);// 长按和滑动操作事件是捕获的
            }

            /// <summary>
            /// Sets the flag on every ancestor up the tree so outer containers don't take the
            /// gesture.
            /// </summary>
            private void requestParentDisallowInterceptTouchEvent(bool b)
            {
                var vp = Parent;
                while (vp != null)
                {
                    vp.RequestDisallowInterceptTouchEvent(b);
                    vp = vp.Parent;
                }
            }

            /// <summary>
            /// Every new press clears the long-press state and selects the item under the finger.
            /// Ancestors are told not to intercept until a single tap ends the gesture.
            /// </summary>
            public bool OnDown(MotionEvent e)   // 监听按下的事件
            {
                isLongPress = false;

                _view.TouchEventDown(e);
                requestParentDisallowInterceptTouchEvent(true);
                return false;
            }

            public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                RENVETOUtils.WriteLine($"OnFling随便一划，坐标变化为X:{velocityX},Y:{velocityY}");
                return false;
            }

            /// <summary>
            /// Fades the item chosen in OnDown to show it can be dragged.
            /// </summary>
            public void OnLongPress(MotionEvent e)  // 手指长按操作的监听回调
            {
                isLongPress = true;
                _view.scaleSelectedAndroidView();
                RENVETOUtils.WriteLine($"长按不放");
            }

            public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)  //手指滑动的监听回调
            {
                RENVETOUtils.WriteLine($"OnScroll:在屏幕上滑动");
                return false;
            }

            public void OnShowPress(MotionEvent e)  //手指按下一段时间，还没到长按
            {
                RENVETOUtils.WriteLine($"OnShowPress:手指按下一段时间，还没到长按");
            }

            public bool OnSingleTapUp(MotionEvent e)    //手指弹起来的事件
            {
                requestParentDisallowInterceptTouchEvent(false);
                RENVETOUtils.WriteLine($"OnSingleTapUp:手指弹起");
                return false;
            }
        }

        /// <summary>
        /// Despite its name, it only fades the selected item from full to 0.8 opacity over one
        /// second.
        /// </summary>
        internal void scaleSelectedAndroidView()
        {
            if (selectedAndroidView == null)
            {
                return;
            }
            selectedAndroidView.ClearAnimation();
            selectedAndroidView.Animation = new AlphaAnimation(1, 0.8f);
            selectedAndroidView.Animation.Duration = 1000;
            selectedAndroidView.Animation.StartNow();

        }
    }
}
