/*
 * Wraps a native curtain seek bar as a shared BaseSeekBar, sending range, text and state settings
 * straight to the native view. The constructor creates the native control on the current activity
 * and registers a nested listener that holds this wrapper and relays callbacks to three public
 * delegate fields. Each native change is forwarded unfiltered. On release, the current progress
 * goes first to the change delegate and then to the stop delegate. Colours are 0xAARRGGBB unsigned
 * integers split into Android channels.
 */
using System;
using Android.Graphics;

using NativeSeekBar = Com.Renveto.Widget.HDLOACCurtainSeekBar;
using Com.Renveto.Widget;
using AndroidApp = Android.App.Application;

namespace Shared
{
    public class CurtainSeekBar : BaseSeekBar
    {
        /// <summary>
        /// Public delegate fields, so = replaces earlier handlers. The sender passed to them is the
        /// nested listener.
        /// </summary>
        public EventHandler<int> OnProgressChangedEvent;
        public EventHandler<bool> OnStartTrackingTouchEvent;
        public EventHandler<int> OnStopTrackingTouchEvent;

        public CurtainSeekBar()
        {
            mHDLOACCurtainSeekBar = new NativeSeekBar(Application.Activity);

            mOnProgressChangeListener = new OnProgressChangeListener(this);
            mHDLOACCurtainSeekBar.SetOnProgressChangeListener(mOnProgressChangeListener);
        }

        public string ProgressBarUnitSring { set => mHDLOACCurtainSeekBar.SetProgressBarUnitSring(value); }
        public int MaxValue { set => mHDLOACCurtainSeekBar.SetMaxValue(value); }
        public int MinValue { set => mHDLOACCurtainSeekBar.SetMinValue(value); }
        public int Progress { get => mHDLOACCurtainSeekBar.Progress; set => mHDLOACCurtainSeekBar.Progress = value; }
        public uint ProgressTextColor
        {
            set
            {
                // For 0xFF336699 this yields a = 0xFF, r = 0x33, g = 0x66 and b = 0x99.
                var r = (byte)((value / 256 / 256) % 256);
                var g = (byte)((value / 256) % 256);
                var b = (byte)((value) % 256);
                var a = (byte)((value / 256 / 256 / 256) % 256);
                mHDLOACCurtainSeekBar.SetProgressTextColor(Android.Graphics.Color.Argb(a, r, g, b));
            }
        }
        public int ProgressTextSize { set => mHDLOACCurtainSeekBar.SetProgressTextSize(value); }
        public bool IsClickable { set => mHDLOACCurtainSeekBar.SetIsClickable(value); }
        public bool IsProgressTextShow { set => mHDLOACCurtainSeekBar.SetProgressTextShow(value); }
        public bool IsOffline { set => mHDLOACCurtainSeekBar.SetOffline(value); }

        /// <summary>
        /// The native float position is truncated toward zero, so 12.7 becomes 12.
        /// </summary>
        public int NowProgressX { get => (int)mHDLOACCurtainSeekBar.ProgressX; }

        private OnProgressChangeListener mOnProgressChangeListener;

        private NativeSeekBar mHDLOACCurtainSeekBar { get { return AndroidView as NativeSeekBar; } set { AndroidView = value; } }


        public class OnProgressChangeListener : Java.Lang.Object, NativeSeekBar.IOnProgressChangeListener
        {
            CurtainSeekBar _CurtainSeekBar;
            public OnProgressChangeListener(CurtainSeekBar view)
            {
                _CurtainSeekBar = view;
            }
            public void OnProgressChanged(NativeSeekBar p0, int p1, bool p2)
            {
                _CurtainSeekBar.OnProgressChangedEvent?.Invoke(this, p0.Progress);
            }

            public void OnStartTrackingTouch(NativeSeekBar p0)
            {
                _CurtainSeekBar.OnStartTrackingTouchEvent?.Invoke(this, true);
            }

            public void OnStopTrackingTouch(NativeSeekBar p0)
            {
                // The change delegate is invoked again on release, so it may receive a value it
                // has already seen.
                _CurtainSeekBar.OnProgressChangedEvent?.Invoke(this, p0.Progress);
                _CurtainSeekBar.OnStopTrackingTouchEvent?.Invoke(this, p0.Progress);
            }
        }
    }
}
