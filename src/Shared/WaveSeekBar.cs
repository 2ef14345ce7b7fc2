/*
 * Wraps the library wave seek bar as a BaseSeekBar and relays its progress and touch callbacks
 * through three EventHandler fields. Most properties are write-only and pass their value straight
 * to the widget. The color members unpack a 0xAARRGGBB uint into an Android Color and ask for a
 * redraw. The listener holds this wrapper and, on every callback, reads progress from the widget
 * rather than from the callback arguments.
 */
using System;
using Android.Views;
using Com.Renveto.Widget;

namespace Shared
{
    public class WaveSeekBar : BaseSeekBar
    {
        private RENVETOWaveSeekBar mRENVETOWaveSeekBar
        {
            get => AndroidView as RENVETOWaveSeekBar;
            set => AndroidView = value;
        }

        private OnProgressChangeListener mOnProgressChangeListener;

        /// <summary>
        /// All three handlers receive the OnProgressChangeListener as sender, not this WaveSeekBar.
        /// </summary>
        public EventHandler<int> OnProgressChangedEvent;
        public EventHandler<bool> OnStartTrackingTouchEvent;
        public EventHandler<int> OnStopTrackingTouchEvent;

        public WaveSeekBar()
        {
            mRENVETOWaveSeekBar = new RENVETOWaveSeekBar(Application.Activity);
            mOnProgressChangeListener = new OnProgressChangeListener(this);
            mRENVETOWaveSeekBar.SetOnProgressChangeListener(mOnProgressChangeListener);
        }

        public string ProgressBarUnitSring { set => mRENVETOWaveSeekBar.SetProgressBarUnitSring(value); }
        /// <summary>
        /// These are declared with new, so they hide the BaseSeekBar members. Code holding the
        /// object as a BaseSeekBar reaches the base members, not the widget.
        /// </summary>
        public new int MaxValue { set => mRENVETOWaveSeekBar.SetMaxValue(value); }
        public new int MinValue { set => mRENVETOWaveSeekBar.SetMinValue(value); }

        public new int Progress
        {
            // Read straight from the widget, so it reflects user drags without any local copy.
            get => mRENVETOWaveSeekBar.Progress;
            set => mRENVETOWaveSeekBar.Progress = value;
        }

        public uint ProgressTextColor
        {
            set
            {
                var R = (byte)(0xff & value / 256 / 256);
                var G = (byte)(0xff & value / 256);
                var B = (byte)(0xff & value);
                var A = (byte)(0xff & value / 256 / 256 / 256);
                mRENVETOWaveSeekBar.SetProgressTextColor(Android.Graphics.Color.Argb(A, R, G, B));
            }
        }

        public int ProgressTextSize { set => mRENVETOWaveSeekBar.SetProgressTextSize(value); }
        public bool IsClickable { set => mRENVETOWaveSeekBar.SetIsClickable(value); }

        public bool IsProgressTextShow { set => mRENVETOWaveSeekBar.SetProgressTextShow(value); }
        public int WaveBorderWidth { set => mRENVETOWaveSeekBar.SetBorderWidth(value); }
        public int CornerRadius { set => mRENVETOWaveSeekBar.SetCornerRadius(value); }

        public void SetProgressBarColors(uint startColor, uint endColor)
        {
            //前XX为透明度  根据用户需求进行操作
            var R = (byte)(0xff & startColor / 256 / 256);
            var G = (byte)(0xff & startColor / 256);
            var B = (byte)(0xff & startColor);
            var A = (byte)(0xff & startColor / 256 / 256 / 256);
            // For 0xFF00FF00 the split gives A = 255, G = 255 and R = B = 0, an opaque green.
            Android.Graphics.Color from = Android.Graphics.Color.Argb(A, R, G, B);

            //前XX为透明度  根据用户需求进行操作
            var R2 = (byte)(0xff & endColor / 256 / 256);
            var G2 = (byte)(0xff & endColor / 256);
            var B2 = (byte)(0xff & endColor);
            var A2 = (byte)(0xff & endColor / 256 / 256 / 256);
            Android.Graphics.Color to = Android.Graphics.Color.Argb(A2, R2, G2, B2);

            // An Android Color converts implicitly to its packed int, which is what the widget's
            // color array takes; the start color comes first.
            int[] colors = { from, to };
            mRENVETOWaveSeekBar.SetProgressBarColors(colors);
            // PostInvalidate queues a redraw and can be called off the UI thread, so the new
            // gradient shows without waiting for another change.
            mRENVETOWaveSeekBar.PostInvalidate();
        }

        public uint WaveBorderColor
        {
            set
            {
                //前XX为透明度  根据用户需求进行操作
                var R = (byte)(0xff & value / 256 / 256);
                var G = (byte)(0xff & value / 256);
                var B = (byte)(0xff & value);
                var A = (byte)(0xff & value / 256 / 256 / 256);
                mRENVETOWaveSeekBar.SetWaveBorderColor(Android.Graphics.Color.Argb(A, R, G, B));
                mRENVETOWaveSeekBar.PostInvalidate();
            }
        }

        public int WavePadding { set => mRENVETOWaveSeekBar.SetWavePadding(value); }

        /// <summary>
        /// The cast drops any fractional part of the widget's ProgressY, for example 12.9 becomes
        /// 12.
        /// </summary>
        public int NowProgressY => (int)mRENVETOWaveSeekBar.ProgressY;

        #region clsOnProgressChangeListener

        public class OnProgressChangeListener : Java.Lang.Object, RENVETOWaveSeekBar.IOnProgressChangeListener
        {
            private WaveSeekBar _WaveSeekBar;

            public OnProgressChangeListener(WaveSeekBar view)
            {
                _WaveSeekBar = view;
            }

            public void OnProgressChanged(RENVETOWaveSeekBar p0, int p1, bool p2)
            {
                // p1 and p2 are ignored; the value comes from p0.Progress at the time of the call.
                _WaveSeekBar.OnProgressChangedEvent?.Invoke(this, p0.Progress);
            }

            public void OnStartTrackingTouch(RENVETOWaveSeekBar p0)
            {
                // Always reports true, which only marks that a touch began.
                _WaveSeekBar.OnStartTrackingTouchEvent?.Invoke(this, true);
            }

            public void OnStopTrackingTouch(RENVETOWaveSeekBar p0)
            {
                // Stopping raises OnProgressChangedEvent once more before
                // OnStopTrackingTouchEvent. A subscriber to progress alone therefore also sees the
                // final value, and both handlers get the same p0.Progress.
                _WaveSeekBar.OnProgressChangedEvent?.Invoke(this, p0.Progress);
                _WaveSeekBar.OnStopTrackingTouchEvent?.Invoke(this, p0.Progress);
            }
        }

        #endregion
    }
}
