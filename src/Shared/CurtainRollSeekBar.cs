/*
 * Wraps a native roll-curtain seek bar as a shared BaseSeekBar, sending range, text and state
 * settings straight to the native view. The constructor builds the native control on the current
 * activity and attaches a nested listener that keeps a reference to this wrapper. That listener
 * relays drag callbacks to three public delegate fields. Every progress change is forwarded
 * without filtering, and releasing the thumb reports the current progress to the change delegate
 * and then to the stop delegate. Text colour is given as a 0xAARRGGBB unsigned integer and split
 * into channels for Android.
 */
using System;
using Android.Graphics;

using NativeSeekBar = Com.Renveto.Widget.RENVETORollCurtainSeekBar;
using Com.Renveto.Widget;
using AndroidApp = Android.App.Application;

namespace Shared
{
    public class CurtainRollSeekBar : BaseSeekBar
    {
        /// <summary>
        /// These are public delegate fields, so assigning with = replaces earlier handlers. The
        /// sender they receive is the nested listener, not this wrapper.
        /// </summary>
        public EventHandler<int> OnProgressChangedEvent;
        public EventHandler<bool> OnStartTrackingTouchEvent;
        public EventHandler<int> OnStopTrackingTouchEvent;

        public CurtainRollSeekBar()
        {
            mRENVETORollCurtainSeekBar = new NativeSeekBar(Application.Activity);

            mOnProgressChangeListener = new OnProgressChangeListener(this);
            mRENVETORollCurtainSeekBar.SetOnProgressChangeListener(mOnProgressChangeListener);
        }

        public string ProgressBarUnitSring { set => mRENVETORollCurtainSeekBar.SetProgressBarUnitSring(value); }
        public int MaxValue { set => mRENVETORollCurtainSeekBar.SetMaxValue(value); }
        public int MinValue { set => mRENVETORollCurtainSeekBar.SetMinValue(value); }
        public int Progress { get => mRENVETORollCurtainSeekBar.Progress; set => mRENVETORollCurtainSeekBar.Progress = value; }
        public uint ProgressTextColor
        {
            set
            {
                // For 0xFF336699 this yields a = 0xFF, r = 0x33, g = 0x66 and b = 0x99.
                var r = (byte)((value / 256 / 256) % 256);
                var g = (byte)((value / 256) % 256);
                var b = (byte)((value) % 256);
                var a = (byte)((value / 256 / 256 / 256) % 256);
                mRENVETORollCurtainSeekBar.SetProgressTextColor(Android.Graphics.Color.Argb(a, r, g, b));
            }
        }
        public int ProgressTextSize { set => mRENVETORollCurtainSeekBar.SetProgressTextSize(value); }
        public bool IsClickable { set => mRENVETORollCurtainSeekBar.SetIsClickable(value); }
        public bool IsProgressTextShow { set => mRENVETORollCurtainSeekBar.SetProgressTextShow(value); }
        public bool IsOffline { set => mRENVETORollCurtainSeekBar.SetOffline(value); }

        /// <summary>
        /// The native float position is truncated toward zero, so 37.9 becomes 37.
        /// </summary>
        public int NowProgressY { get => (int)mRENVETORollCurtainSeekBar.ProgressY; }

        private OnProgressChangeListener mOnProgressChangeListener;

        private NativeSeekBar mRENVETORollCurtainSeekBar { get { return AndroidView as NativeSeekBar; } set { AndroidView = value; } }


        public class OnProgressChangeListener : Java.Lang.Object, NativeSeekBar.IOnProgressChangeListener
        {
            CurtainRollSeekBar _CurtainRollSeekBar;
            public OnProgressChangeListener(CurtainRollSeekBar view)
            {
                _CurtainRollSeekBar = view;
            }

            public void OnProgressChanged(NativeSeekBar p0, int p1, bool p2)
            {
                // Every native change reaches the delegate; no delay check filters it.
                _CurtainRollSeekBar.OnProgressChangedEvent?.Invoke(this, p0.Progress);
            }

            public void OnStartTrackingTouch(NativeSeekBar p0)
            {
                _CurtainRollSeekBar.OnStartTrackingTouchEvent?.Invoke(this, true);
            }

            public void OnStopTrackingTouch(NativeSeekBar p0)
            {
                // Progress is reported to the change delegate again on release, so its subscribers
                // may see the same value twice.
                _CurtainRollSeekBar.OnProgressChangedEvent?.Invoke(this, p0.Progress);
                _CurtainRollSeekBar.OnStopTrackingTouchEvent?.Invoke(this, p0.Progress);
            }
        }
    }
}
