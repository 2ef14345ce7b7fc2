using System;
using Android.Content;
using Android.Views;

namespace Com.Renveto.Widget
{
    /// <summary>
    /// What the seek bars below share: a progress kept within min..max, and a touch that moves it.
    /// A touch down starts tracking, a move sets the progress from where the finger is along the bar,
    /// an up stops tracking; a bar that is not clickable, or is offline, takes no touches. Their looks
    /// (unit, text colour and size, colours) are kept for drawing.
    /// </summary>
    public abstract class ProgressSeekBar<T> : View where T : ProgressSeekBar<T>
    {
        public interface IOnProgressChangeListener
        {
            void OnProgressChanged(T p0, int p1, bool p2);

            void OnStartTrackingTouch(T p0);

            void OnStopTrackingTouch(T p0);
        }

        IOnProgressChangeListener listener;
        int minValue;
        int maxValue = 100;
        int progress;
        bool isClickable = true;
        protected bool offline;
        string unit;
        int textColor;
        int textSize;
        bool textShow = true;

        protected ProgressSeekBar(Context context) : base(context)
        {
        }

        public void SetOnProgressChangeListener(IOnProgressChangeListener listener) { this.listener = listener; }

        public void SetMaxValue(int value)
        {
            maxValue = value;
            setProgress(progress, false);
        }

        public void SetMinValue(int value)
        {
            minValue = value;
            setProgress(progress, false);
        }

        public int Progress
        {
            get { return progress; }
            set { setProgress(value, false); }
        }

        public void SetProgressBarUnitSring(string unit) { this.unit = unit; }
        public void SetProgressTextColor(int color) { textColor = color; }
        public void SetProgressTextSize(int size) { textSize = size; }
        public void SetProgressTextShow(bool show) { textShow = show; }
        public void SetIsClickable(bool clickable) { isClickable = clickable; }

        /// <summary>
        /// Where the point falls along the bar: 0 at its start, 1 at its end.
        /// </summary>
        protected abstract float FractionAt(float x, float y);

        /// <summary>
        /// How far along the range the progress is, from 0 to 1.
        /// </summary>
        protected float Fraction
        {
            get { return maxValue == minValue ? 0 : (float)(progress - minValue) / (maxValue - minValue); }
        }

        void setProgress(int value, bool fromUser)
        {
            value = Math.Max(minValue, Math.Min(maxValue, value));
            if (value == progress)
                return;
            progress = value;
            Invalidate();
            listener?.OnProgressChanged((T)this, progress, fromUser);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!isClickable || offline)
                return false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    Parent?.RequestDisallowInterceptTouchEvent(true);
                    listener?.OnStartTrackingTouch((T)this);
                    break;
                case MotionEventActions.Move:
                    float fraction = Math.Max(0, Math.Min(1, FractionAt(e.GetX(), e.GetY())));
                    setProgress(minValue + (int)Math.Round(fraction * (maxValue - minValue)), true);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    listener?.OnStopTrackingTouch((T)this);
                    break;
            }
            return true;
        }
    }

    /// <summary>
    /// A curtain that opens from left to right: the progress sits ProgressX pixels from the left.
    /// </summary>
    public class HDLOACCurtainSeekBar : ProgressSeekBar<HDLOACCurtainSeekBar>
    {
        public HDLOACCurtainSeekBar(Context context) : base(context)
        {
        }

        public float ProgressX
        {
            get { return Fraction * Width; }
        }

        public void SetOffline(bool offline) { this.offline = offline; }

        protected override float FractionAt(float x, float y)
        {
            return x / Width;
        }
    }

    /// <summary>
    /// A roller blind that comes down from the top: the progress sits ProgressY pixels from the top.
    /// </summary>
    public class RENVETORollCurtainSeekBar : ProgressSeekBar<RENVETORollCurtainSeekBar>
    {
        public RENVETORollCurtainSeekBar(Context context) : base(context)
        {
        }

        public float ProgressY
        {
            get { return Fraction * Height; }
        }

        public void SetOffline(bool offline) { this.offline = offline; }

        protected override float FractionAt(float x, float y)
        {
            return y / Height;
        }
    }

    /// <summary>
    /// A level that rises from the bottom: the progress sits ProgressY pixels from the top.
    /// </summary>
    public class RENVETOWaveSeekBar : ProgressSeekBar<RENVETOWaveSeekBar>
    {
        int borderWidth;
        int cornerRadius;
        int[] progressBarColors;
        int waveBorderColor;
        int wavePadding;

        public RENVETOWaveSeekBar(Context context) : base(context)
        {
        }

        public float ProgressY
        {
            get { return Height - Fraction * Height; }
        }

        public void SetBorderWidth(int width) { borderWidth = width; }
        public void SetCornerRadius(int radius) { cornerRadius = radius; }
        public void SetProgressBarColors(int[] colors) { progressBarColors = colors; }
        public void SetWaveBorderColor(int color) { waveBorderColor = color; }
        public void SetWavePadding(int padding) { wavePadding = padding; }

        protected override float FractionAt(float x, float y)
        {
            return 1 - y / Height;
        }
    }

    /// <summary>
    /// A dial whose scale runs clockwise over 270 degrees, from the lower left to the lower right of
    /// its centre.
    /// </summary>
    public class RENVETOArcScaleSeekBar : ProgressSeekBar<RENVETOArcScaleSeekBar>
    {
        int startColor;
        int endColor;

        public RENVETOArcScaleSeekBar(Context context) : base(context)
        {
        }

        public void SetStartColor(int color) { startColor = color; }
        public void SetEndColor(int color) { endColor = color; }
        public void SetOffline(bool offline) { this.offline = offline; }

        protected override float FractionAt(float x, float y)
        {
            double degrees = Math.Atan2(y - Height / 2f, x - Width / 2f) * 180 / Math.PI;
            double fromStart = (degrees - 135 + 720) % 360;
            // The gap below the centre goes to the nearer end.
            return fromStart <= 270 ? (float)(fromStart / 270) : fromStart < 315 ? 1 : 0;
        }
    }
}
