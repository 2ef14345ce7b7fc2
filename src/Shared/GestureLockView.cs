/*
 * Wraps the library gesture-lock widget as a shared View and forwards its finished-gesture event
 * to OnLockVerifyEvent. The constructor creates the widget, stores it as AndroidView, and attaches
 * one OnLockVerifyListener that holds a reference back to this wrapper. The color properties are
 * write-only. Each takes a packed 0xAARRGGBB uint, splits it into bytes and passes an Android
 * Color to the widget.
 */
using System;
using Com.Renveto.Widget.Gesturelock;

namespace Shared
{
    public class GestureLockView : View
    {
        /// <summary>
        /// Reads and writes the shared AndroidView slot, so the getter returns null if AndroidView
        /// holds a different view type.
        /// </summary>
        private Com.Renveto.Widget.Gesturelock.GestureLockView mRENVETOGestureLockView
        {
            get => AndroidView as Com.Renveto.Widget.Gesturelock.GestureLockView;
            set => AndroidView = value;
        }

        private OnLockVerifyListener mOnLockVerifyListener;

        /// <summary>
        /// Receives the selected-point string and the number of points when a gesture ends. With no
        /// subscriber the event is simply dropped.
        /// </summary>
        public Action<string, int> OnLockVerifyEvent;

        public GestureLockView()
        {
            mRENVETOGestureLockView = new Com.Renveto.Widget.Gesturelock.GestureLockView(Application.Activity);
            mOnLockVerifyListener = new OnLockVerifyListener(this);
            mRENVETOGestureLockView.SetOnLockVerifyListener(mOnLockVerifyListener);
        }

        public void setinvalidate()
        {
            mRENVETOGestureLockView.Invalidate();
        }

        public uint LockViewCorrectColor
        {
            set
            {
                //前XX为透明度  根据用户需求进行操作
                var R = (byte)(0xff & value / 256 / 256);
                // Integer division picks out each byte: for 0x80FF0000 this gives A = 0x80 (128),
                // R = 0xFF, G = 0 and B = 0, a half-transparent red.
                var G = (byte)(0xff & value / 256);
                var B = (byte)(0xff & value);
                var A = (byte)(0xff & value / 256 / 256 / 256);

                // The same color goes to matched and touched paths, so correct and in-progress
                // strokes look alike.
                mRENVETOGestureLockView.SetMatchedPathColor(Android.Graphics.Color.Argb(A, R, G, B));
                mRENVETOGestureLockView.SetTouchedPathColor(Android.Graphics.Color.Argb(A, R, G, B));
            }
        }

        public uint LockViewErrorColor
        {
            set
            {
                //前XX为透明度  根据用户需求进行操作
                var R = (byte)(0xff & value / 256 / 256);
                var G = (byte)(0xff & value / 256);
                var B = (byte)(0xff & value);
                var A = (byte)(0xff & value / 256 / 256 / 256);
                // Only the unmatched path color changes; matched and touched colors keep what
                // LockViewCorrectColor set.
                mRENVETOGestureLockView.SetUnmatchedPathColor(Android.Graphics.Color.Argb(A, R, G, B));
            }
        }

        public uint LockViewNormalColor
        {
            set
            {
                //前XX为透明度  根据用户需求进行操作
                var R = (byte)(0xff & value / 256 / 256);
                var G = (byte)(0xff & value / 256);
                var B = (byte)(0xff & value);
                var A = (byte)(0xff & value / 256 / 256 / 256);
                mRENVETOGestureLockView.SetBorderColor(Android.Graphics.Color.Argb(A, R, G, B));
            }
        }

        /// <summary>
        /// 显示内心的颜色
        /// </summary>
        public void showCorrectStatus(bool isTrue)
        {
            if (isTrue)
            {
                // The widget's setter takes a Java Boolean object, so the bool is mapped to
                // Java.Lang.Boolean.True or False.
                mRENVETOGestureLockView.SetLockViewMatchedState(Java.Lang.Boolean.True);
            }
            else
            {
                mRENVETOGestureLockView.SetLockViewMatchedState(Java.Lang.Boolean.False);
            }
        }

        /// <summary>
        /// 设置实心的类型
        /// </summary>
        public void SetSolidType(bool isTrue)
        {
            mRENVETOGestureLockView.SetSolidType(isTrue);
        }

        /// <summary>
        /// 解锁监听事件
        /// </summary>
        public class OnLockVerifyListener : Java.Lang.Object, Com.Renveto.Widget.Gesturelock.GestureLockView.IOnLockVerifyListener
        {
            private GestureLockView _GestureLockView;

            public OnLockVerifyListener(GestureLockView view)
            {
                _GestureLockView = view;
            }

            public void OnGestureFinished(string selectNumStr, int selectCount)
            {
                _GestureLockView.OnLockVerifyEvent?.Invoke(selectNumStr, selectCount);
            }

            /// <summary>
            /// Intermediate selections are not forwarded; only OnGestureFinished raises
            /// OnLockVerifyEvent.
            /// </summary>
            public void OnGestureSelected(int p0)
            {
            }
        }
    }
}
