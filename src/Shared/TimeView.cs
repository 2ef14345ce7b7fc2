/*
 * Shows an Android time picker as a Shared View and reads or sets its hour and minute through the
 * picker's boxed Java Integer values. The inner AndroidTimePicker reports touch-down and touch-up
 * positions, and layout size changes, through optional delegates. Touch handling itself stays with
 * the Android picker.
 */
using System;
using Android.Views;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Graphics;
using Java.Lang;
using Java.Util;
using Java.IO;
using Android.Runtime;

namespace Shared
{
    public class TimeView : View
    {
        internal AndroidTimePicker currentAndroidTimePicker
        {
            get
            {
                return this.AndroidView as AndroidTimePicker;
            }
            set
            {
                this.AndroidView = value;
            }
        }

        public int Hour
        {
            get
            {
                // CurrentHour is in 24-hour form, from 0 to 23, whatever the picker displays.
                return currentAndroidTimePicker.CurrentHour.IntValue();
            }
            set
            {
                // The int is boxed as a Java Integer because the Android property takes one.
                currentAndroidTimePicker.CurrentHour = new Integer(value);
            }
        }

        public int Minute
        {
            get
            {
                return currentAndroidTimePicker.CurrentMinute.IntValue();
            }
            set
            {
                currentAndroidTimePicker.CurrentMinute = new Java.Lang.Integer(value);
            }
        }

        public TimeView()
        {
            currentAndroidTimePicker = new AndroidTimePicker(Application.Activity);
        }

        internal class AndroidTimePicker : Android.Widget.TimePicker
        {
            public AndroidTimePicker(Context context) : base(context)
            {
            }

            public AndroidTimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
            /// <summary>
            /// The runtime uses this constructor to wrap a Java picker that already exists. The
            /// attribute constructors serve creation from layout XML.
            /// </summary>
            protected AndroidTimePicker (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public AndroidTimePicker(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

            public Action<AndroidTimePicker, MouseEventArgs> MouseUPEventHandler;

            public Action<AndroidTimePicker, MouseEventArgs> MouseDownEventHandler;

            public Action<AndroidTimePicker, Size> SizeChangeEventHandler;
            
            public override bool OnTouchEvent(MotionEvent e)
            {
                // Only exact Down and Up actions are reported, with coordinates relative to this
                // view. Move, cancel and other actions reach only the base handler.
                if (e.Action == MotionEventActions.Down)
                {
                    if (MouseDownEventHandler != null)
                    {
                        MouseDownEventHandler(this, new MouseEventArgs { X = e.GetX(), Y = e.GetY() });
                    }
                }
                else if (e.Action == MotionEventActions.Up)
                {
                    if (MouseUPEventHandler != null)
                    {
                        MouseUPEventHandler(this, new MouseEventArgs { X = e.GetX(), Y = e.GetY() });
                    }
                }
                // Unlike the button wrapper, this returns the Android picker's own result, so the
                // picker alone decides whether the gesture is claimed.
                return base.OnTouchEvent(e);
            }

            public override Android.Views.ViewGroup.LayoutParams LayoutParameters
            {
                get
                {
                    return base.LayoutParameters;
                }
                set
                {
                    var old = base.LayoutParameters;
                    base.LayoutParameters = value;
                    // The size event fires on the first assignment or when the width or height
                    // changes. Assigning the same size again raises nothing.
                    if (old == null || old.Width != value.Width || old.Height != value.Height)
                    {
                        // Width and height are read from the parameters just set, so they may be
                        // the MatchParent or WrapContent values rather than pixels.
                        SizeChangeEventHandler?.Invoke(this, new Size(LayoutParameters.Width, LayoutParameters.Height));
                    }
                }
            }
        }
    }
}
