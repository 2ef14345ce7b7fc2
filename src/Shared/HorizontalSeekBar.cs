/*
 * Draws a seek bar from plain views inside a frame layout: a thin track, a progress strip whose
 * width follows the value, a round thumb button positioned by its left margin, and on top a
 * SeekBar with no drawable of its own that holds Max and Progress and receives touches. That
 * SeekBar subclass uses the touch slop to sort each gesture into horizontal or vertical. It
 * forwards horizontal moves and the final Up to the shared View's TouchEvent, which turns the x
 * position into a value in setValue. setValue moves the strip and thumb and raises
 * ProgressChanged, throttled by SleepTime. After a touch or a report, Progress assignments are
 * ignored for DelayTime milliseconds.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using System;
using Android.Runtime;
using Android.Graphics.Drawables;
using Android.Support.V4.Widget;
using Android.Views;
using static Android.Views.ViewGroup;

namespace Shared
{
    public class HorizontalSeekBar : View
    {
        private Android.Widget.ImageView backImageView;
        private Android.Widget.ImageView progressImageView;
        private Android.Widget.Button thumbButton;
        private AndroidHorizontalSeekBar androidHorizonetalSeekBar;
        private int beforValue;
        /// <summary>
        /// Minimum number of milliseconds since dateTime before ProgressChanged may fire during a
        /// drag; 0 unless set.
        /// </summary>
        public int SleepTime;
        /// <summary>
        /// Window in milliseconds after the last touch or report during which the Progress setter
        /// is ignored.
        /// </summary>
        public int DelayTime = 100;
        /// <summary>
        /// Time of the last accepted touch or report. It starts at MinValue, so the first Progress
        /// assignment is never blocked.
        /// </summary>
        public DateTime delayDateTime = DateTime.MinValue;

        public Action<View, int> ProgressChanged;

        /// <summary>
        /// Packed 0xAARRGGBB, as in the EditText colour properties.
        /// </summary>
        private uint progressColor = 0xFFEB642C;
        public uint ProgressColor
        {
            get { return progressColor; }
            set
            {
                progressColor = value;
                var red = (byte)((progressColor / 256 / 256) % 256);
                var green = (byte)((progressColor / 256) % 256);
                var blue = (byte)(progressColor % 256);
                var alpha = (byte)((progressColor / 256 / 256 / 256) % 256);
                progressImageView.SetBackgroundColor(Android.Graphics.Color.Argb(alpha, red, green, blue));
            }
        }

        /// <summary>
        /// Starts as WhiteSmoke, packed the same way as the other colours.
        /// </summary>
        private uint backgroundColor = (uint)Android.Graphics.Color.WhiteSmoke.ToArgb();
        public uint BackgroundColor
        {
            get { return backgroundColor; }
            set
            {
                backgroundColor = value;
                var red = (byte)((backgroundColor / 256 / 256) % 256);
                var green = (byte)((backgroundColor / 256) % 256);
                var blue = (byte)(backgroundColor % 256);
                var alpha = (byte)((backgroundColor / 256 / 256 / 256) % 256);
                backImageView.SetBackgroundColor(Android.Graphics.Color.Argb(alpha, red, green, blue));
            }
        }

        /// <summary>
        /// Held by the native SeekBar and used in both directions, from value to position in
        /// Progress and from position to value in setValue.
        /// </summary>
        public int Max
        {
            get
            {
                return androidHorizonetalSeekBar.Max;
            }
            set
            {
                androidHorizonetalSeekBar.Max = value;
            }
        }

        /// <summary>
        /// Disabling hides the thumb with Gone and disables the native bar; the getter reads the
        /// native Enabled flag.
        /// </summary>
        public bool IsCanScrolled
        {
            get
            {
                return androidHorizonetalSeekBar.Enabled;
            }
            set
            {
                thumbButton.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                androidHorizonetalSeekBar.Enabled = value;
            }
        }

        public int Progress
        {
            get
            {
                return androidHorizonetalSeekBar.Progress;
            }
            set
            {
                // Example: with DelayTime 100, an assignment made 50 ms after a touch is dropped
                // entirely, and the native value stays unchanged.
                if ((DateTime.Now - delayDateTime).TotalMilliseconds < DelayTime)
                {
                    return;
                }
                androidHorizonetalSeekBar.Progress = value;
                // The native value is stored even when refreshing is off, and Refresh later
                // repositions the views from it.
                if (!IsCanRefresh)
                    return;
                // Example: Progress 50, Max 100, Width 300 and thumb width 20 give pos = 0.5 × 280
                // = 140. The strip becomes 150 wide and the thumb's left margin 140, so the strip
                // ends at the thumb's centre.
                var pos = (int)(((double)androidHorizonetalSeekBar.Progress / androidHorizonetalSeekBar.Max) * (Width -
                   thumbButton.LayoutParameters.Width));
                progressImageView.LayoutParameters.Width = pos +
                    thumbButton.LayoutParameters.Width / 2;
                var layoutPar = thumbButton.LayoutParameters as Android.Widget.FrameLayout.LayoutParams;
                layoutPar.LeftMargin = pos;
                thumbButton.LayoutParameters = layoutPar;
            }
        }

        /// <summary>
        /// Opaque white until set.
        /// </summary>
        private uint thumbColor = 0xffffffff;
        public uint ThumbColor
        {
            get { return thumbColor; }
            set
            {
                thumbColor = value;
                var red = (byte)((thumbColor / 256 / 256) % 256);
                var green = (byte)((thumbColor / 256) % 256);
                var blue = (byte)(thumbColor % 256);
                var alpha = (byte)((thumbColor / 256 / 256 / 256) % 256);
                (thumbButton.Background as Android.Graphics.Drawables.GradientDrawable).SetColor((int)Android.Graphics.Color.Argb(alpha, red, green, blue));
            }
        }

        /// <summary>
        /// Start of the current throttle window. MinValue means no window is open, so the next
        /// setValue call reports.
        /// </summary>
        public DateTime dateTime = DateTime.MinValue;
        public Boolean IsCanMove = true;
        internal override bool TouchEvent(MotionEvent e)
        {
            if (!IsCanMove)
                return true;
            if (!Enable)
                return true;
            // While it can't be scrolled, a drag changes and reports nothing.
            if (!IsCanScrolled)
                return true;
            // Every accepted touch restarts the DelayTime block on the Progress setter.
            delayDateTime = DateTime.Now;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    dateTime = DateTime.MinValue;
                    break;
                case MotionEventActions.Move:
                    // Only the first Move opens the window, so SleepTime is measured from the
                    // start of the window and not from the latest event.
                    if (dateTime == DateTime.MinValue)
                        dateTime = DateTime.Now;
                    setValue(e.GetX());
                    break;
                case MotionEventActions.Up:
                    // Clearing the window before the final setValue makes the elapsed time from
                    // MinValue huge, so the release position is always reported.
                    dateTime = DateTime.MinValue;
                    setValue(e.GetX());
                    break;
            }
            return base.TouchEvent(e);
        }


        /// <summary>
        /// Layers are added bottom to top: track, strip, thumb, and finally the native SeekBar,
        /// which fills the frame. The track and strip are 2 dp high and vertically centred, and the
        /// strip starts 0 wide.
        /// </summary>
        public HorizontalSeekBar()
        {
            AndroidView = new AndroidFrameLayout(Application.Activity, null);
            backImageView = new Android.Widget.ImageView(Application.Activity, null);
            backImageView.Enabled = false;
            backImageView.SetBackgroundColor(Android.Graphics.Color.WhiteSmoke);
            (AndroidView as AndroidFrameLayout).AddView(backImageView, new Android.Widget.FrameLayout.LayoutParams
                (Android.Views.ViewGroup.LayoutParams.MatchParent, Dip2Px(2), Android.Views.GravityFlags.CenterVertical));
            progressImageView = new Android.Widget.ImageView(Application.Activity, null);
            progressImageView.Enabled = false;
            progressImageView.SetBackgroundColor(Android.Graphics.Color.Rgb(254, 94, 0));
            (AndroidView as AndroidFrameLayout).AddView(progressImageView, new Android.Widget.FrameLayout.LayoutParams
                (0, Dip2Px(2), Android.Views.GravityFlags.CenterVertical));



            thumbButton = new Android.Widget.Button(Application.Activity, null);
            thumbButton.Background = new GradientDrawable();
            thumbButton.Enabled = false;
            (AndroidView as AndroidFrameLayout).AddView(thumbButton, new Android.Widget.FrameLayout.LayoutParams
                (Dip2Px(ThumbRadius), Dip2Px(ThumbRadius), Android.Views.GravityFlags.CenterVertical));

            androidHorizonetalSeekBar = new AndroidHorizontalSeekBar(Application.Activity, this);
            (AndroidView as AndroidFrameLayout).AddView(androidHorizonetalSeekBar, new Android.Widget.FrameLayout.LayoutParams
                (Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent));
        }

        /// <summary>
        /// Radius in dp.
        /// </summary>
        private int thumbRadius = 10;
        public int ThumbRadius
        {
            get { return thumbRadius; }
            set
            {
                thumbRadius = value;
                if (!IsCanRefresh)
                    return;

                // Width and height become twice the radius in px, and the corner radius equals the
                // radius, so the thumb is drawn as a circle.
                thumbButton.LayoutParameters.Width = Dip2Px(ThumbRadius) * 2;
                thumbButton.LayoutParameters.Height = Dip2Px(ThumbRadius) * 2;
                var gradientDrawable = thumbButton.Background as GradientDrawable;
                gradientDrawable.SetCornerRadius(Dip2Px(ThumbRadius));
                gradientDrawable.SetSize(Dip2Px(ThumbRadius) * 2, Dip2Px(ThumbRadius) * 2);
                thumbButton.Background = gradientDrawable;
                // Reassigning the colour repaints the resized drawable.
                ThumbColor = thumbColor;
            }
        }

        /// <summary>
        /// Reapplies thumb size, colour and progress layout. The Progress assignment still passes
        /// through the DelayTime check.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            ThumbRadius = thumbRadius;
            ProgressColor = progressColor;
            Progress = androidHorizonetalSeekBar.Progress;
        }

        /// <summary>
        /// Clamps x to the range from 0 to Width minus thumb width. Example: Width 300 and thumb 20
        /// turn x = 290 into 280, giving Progress = 280 / 280 × Max = Max; x = 140 gives half of
        /// Max.
        /// </summary>
        private void setValue(float x)
        {
            if (x < 0)
            {
                x = 0;
            }
            if (Width - thumbButton.LayoutParameters.Width < x)
            {
                x = Width - thumbButton.LayoutParameters.Width;
            }

            // The previous value is kept to tell whether this call changed it.
            var value = androidHorizonetalSeekBar.Progress;
            androidHorizonetalSeekBar.Progress = (int)(x / (Width - thumbButton.LayoutParameters.Width) * Max);

            var pos = (int)(((double)androidHorizonetalSeekBar.Progress / androidHorizonetalSeekBar.Max) * (Width -
                thumbButton.LayoutParameters.Width));
            progressImageView.LayoutParameters.Width = pos +
                thumbButton.LayoutParameters.Width / 2;
            var layoutPar = thumbButton.LayoutParameters as Android.Widget.FrameLayout.LayoutParams;
            layoutPar.LeftMargin = pos;
            thumbButton.LayoutParameters = layoutPar;

            // Reports when the value changed, when the old value was 0 or Max, or when no throttle
            // window is open, as after Up or right after a report.
            if (value != androidHorizonetalSeekBar.Progress || value == 0 || value == Max || this.dateTime == DateTime.MinValue)
            {
                if (ProgressChanged != null)
                {
                    // The time since dateTime must exceed SleepTime. A report then closes the
                    // window and restarts the DelayTime block.
                    if (SleepTime < (DateTime.Now - this.dateTime).TotalMilliseconds)
                    {
                        this.dateTime = DateTime.MinValue;
                        delayDateTime = DateTime.Now;
                        ProgressChanged(this, androidHorizonetalSeekBar.Progress);
                    }
                }
            }

        }

        class AndroidHorizontalSeekBar : SeekBar
        {
            View view;
            public AndroidHorizontalSeekBar(Context context, View view) : base(context)
            {
                this.view = view;
                // Removes the native progress and thumb drawing, so only the sibling views are
                // visible.
                ProgressDrawable = null;
                SetThumb(null);
            }

            bool isHorizontalActioned = false;
            private float mLastMotionX;
            private float mLastMotionY;

            /// <summary>
            /// Always returns true and never calls the base handler, so the native Progress changes
            /// only through setValue and the Progress setter.
            /// </summary>
            public override bool OnTouchEvent(MotionEvent e)
            {
                switch (e.Action)
                {
                    case MotionEventActions.Down:
                        isHorizontalActioned = false;
                        // Claims the gesture from ancestors on touch-down; Down itself is not
                        // forwarded from here.
                        Parent?.RequestDisallowInterceptTouchEvent(true);
                        mLastMotionX = e.RawX;
                        mLastMotionY = e.RawY;
                        break;
                    case MotionEventActions.Move:
                        // Distances are measured from the touch-down point.
                        var tmpX = Math.Abs(mLastMotionX - e.RawX);
                        var tmpY = Math.Abs(mLastMotionY - e.RawY);
                        if (tmpY > tmpX)
                        {
                            // A vertical move beyond the slop, made before any horizontal drag has
                            // been recognised, releases the gesture to the parents.
                            if (ViewConfiguration.Get(Context).ScaledTouchSlop < tmpY && !isHorizontalActioned)
                            {
                                Parent?.RequestDisallowInterceptTouchEvent(false);
                            }
                        }
                        else
                        {
                            // A horizontal move reaching the slop latches the gesture as
                            // horizontal and forwards it. After that, vertical-dominant moves are
                            // neither forwarded nor released.
                            if (ViewConfiguration.Get(Context).ScaledTouchSlop <= tmpX)
                            {
                                isHorizontalActioned = true;
                                view?.TouchEvent(e);
                            }
                        }
                        break;
                    case MotionEventActions.Up:
                        // Every Up is forwarded, so a tap without a drag still ends with setValue
                        // at the release position.
                        view?.TouchEvent(e);
                        break;
                }
                return true;
            }
        }

    }
}
