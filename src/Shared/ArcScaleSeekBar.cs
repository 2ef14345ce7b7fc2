/*
 * Wraps a native arc-shaped scale seek bar as a shared BaseSeekBar, sending appearance and range
 * settings straight to the native view and turning its callbacks into three public delegate
 * fields. The constructor creates the native control on the current activity and registers a
 * nested listener that keeps a reference back to this wrapper. Drag updates pass through
 * IsProgressChangeDelay before they reach OnProgressChangedEvent. Releasing the thumb reports the
 * final progress to both the change and stop delegates. Colours arrive as 0xAARRGGBB unsigned
 * integers and are split into channels before they reach the native setters.
 */
using System;
using Android.Graphics;

using NativeSeekBar = Com.Renveto.Widget.RENVETOArcScaleSeekBar;
using Com.Renveto.Widget;
using AndroidApp = Android.App.Application;

namespace Shared
{
    public class ArcScaleSeekBar : BaseSeekBar
    {
        /// <summary>
        /// These are public delegate fields rather than events, so assigning with = replaces any
        /// earlier handler. The sender they receive is the nested listener, not this wrapper.
        /// </summary>
        public EventHandler<int> OnProgressChangedEvent;
        public EventHandler<bool> OnStartTrackingTouchEvent;
        public EventHandler<int> OnStopTrackingTouchEvent;

        public ArcScaleSeekBar()
        {
            mRENVETOArcScaleSeekBar = new NativeSeekBar(Application.Activity);

            mOnProgressChangeListener = new OnProgressChangeListener(this);
            mRENVETOArcScaleSeekBar.SetOnProgressChangeListener(mOnProgressChangeListener);
        }

        public string ProgressBarUnitSring { set => mRENVETOArcScaleSeekBar.SetProgressBarUnitSring(value); }
        public int MaxValue { set => mRENVETOArcScaleSeekBar.SetMaxValue(value); }
        public int MinValue { set => mRENVETOArcScaleSeekBar.SetMinValue(value); }
        public int Progress { get => mRENVETOArcScaleSeekBar.Progress; set => mRENVETOArcScaleSeekBar.Progress = value; }
        public uint ProgressTextColor
        {
            set
            {
                // The channels come from division and remainder: for 0xFF336699, r = 0x33, g =
                // 0x66, b = 0x99 and a = 0xFF.
                var r = (byte)((value / 256 / 256) % 256);
                var g = (byte)((value / 256) % 256);
                var b = (byte)((value) % 256);
                var a = (byte)((value / 256 / 256 / 256) % 256);
                mRENVETOArcScaleSeekBar.SetProgressTextColor(Android.Graphics.Color.Argb(a, r, g, b));
            }
        }
        public int ProgressTextSize { set => mRENVETOArcScaleSeekBar.SetProgressTextSize(value); }
        public bool IsClickable { set => mRENVETOArcScaleSeekBar.SetIsClickable(value); }
        public bool IsProgressTextShow { set => mRENVETOArcScaleSeekBar.SetProgressTextShow(value); }

        public void SetProgressBarColors(uint startColor, uint endColor)
        {
            var startR = (byte)((startColor / 256 / 256) % 256);
            var startG = (byte)((startColor / 256) % 256);
            var startB = (byte)((startColor) % 256);
            var startA = (byte)((startColor / 256 / 256 / 256) % 256);
            var aStartColor = Android.Graphics.Color.Argb(startA, startR, startG, startB);
            
            var endR = (byte)((endColor / 256 / 256) % 256);
            var endG = (byte)((endColor / 256) % 256);
            var endB = (byte)((endColor) % 256);
            var endA = (byte)((endColor / 256 / 256 / 256) % 256);

            var aEndColor = Android.Graphics.Color.Argb(endA, endR, endG, endB);
            mRENVETOArcScaleSeekBar.SetStartColor(aStartColor);
            mRENVETOArcScaleSeekBar.SetEndColor(aEndColor);
            // PostInvalidate schedules a redraw, so the new gradient ends show without waiting for
            // another progress change.
            mRENVETOArcScaleSeekBar.PostInvalidate();
        }

        public bool IsOffline { set => mRENVETOArcScaleSeekBar.SetOffline(value); }

        private OnProgressChangeListener mOnProgressChangeListener;

        /// <summary>
        /// The native control is stored in the base AndroidView. The as cast yields null if
        /// AndroidView ever holds a different view type.
        /// </summary>
        private NativeSeekBar mRENVETOArcScaleSeekBar { get { return AndroidView as NativeSeekBar; } set { AndroidView = value; } }


        public class OnProgressChangeListener : Java.Lang.Object, NativeSeekBar.IOnProgressChangeListener
        {
            ArcScaleSeekBar _ArcScaleSeekBar;
            public OnProgressChangeListener(ArcScaleSeekBar view)
            {
                _ArcScaleSeekBar = view;
            }

            public void OnProgressChanged(NativeSeekBar p0, int p1, bool p2)
            {
                // While the base class reports a delay, intermediate drag values are dropped. The
                // stop callback below still delivers the final value.
                if (_ArcScaleSeekBar.IsProgressChangeDelay())
                    return;
                _ArcScaleSeekBar.OnProgressChangedEvent?.Invoke(this, p0.Progress);
            }

            public void OnStartTrackingTouch(NativeSeekBar p0)
            {
                _ArcScaleSeekBar.OnStartTrackingTouchEvent?.Invoke(this, true);
            }

            public void OnStopTrackingTouch(NativeSeekBar p0)
            {
                // Progress is read from the native bar, and the change delegate runs first, so
                // subscribers that only watch changes still see the release value.
                _ArcScaleSeekBar.OnProgressChangedEvent?.Invoke(this, p0.Progress);
                _ArcScaleSeekBar.OnStopTrackingTouchEvent?.Invoke(this, p0.Progress);
            }
        }
    }
}
