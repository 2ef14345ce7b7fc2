/*
 * A vertical slider built from three ImageViews in a FrameLayout, all centred horizontally: a
 * 1-unit track, a progress fill and a 24-unit round thumb. Touches on the frame go to TouchEvent,
 * which moves the thumb's top margin to the finger's Y through setButtonLoaction. Progress is then
 * read back from that margin, with the top meaning Max and the bottom zero. ProgressChanged fires
 * only when the value differs from the last one reported, and during a drag only after SleepTime
 * has passed. Progress set from code is not drawn for DelayTime ms after a drag step. Colour and
 * progress setters wait for IsCanRefresh, and Refresh reapplies them.
 */
using System;

using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using Java.Net;
using Android.Graphics.Drawables;
using Android.Text;

namespace Shared
{
    /// <summary>
    /// 竖滚动条
    /// </summary>
    public class VerticalSeekBar : View
    {
        Android.Widget.ImageView btnBackgroundColor, btnProgressColor, btnThum;

        /// <summary>
        /// The Android view of this control is kept in AndroidView, so the base class works with
        /// the same frame layout.
        /// </summary>
        VerticalSeekBarAndroidFrameLayout verticalSeekBarAndroidFrameLayout
        {
            get => AndroidView as VerticalSeekBarAndroidFrameLayout;
            set => AndroidView = value;
        }

        public VerticalSeekBar()
        {
            verticalSeekBarAndroidFrameLayout = new VerticalSeekBarAndroidFrameLayout(Application.Activity, this);

            btnBackgroundColor = new Android.Widget.ImageView(Application.Activity);
            // Track and fill start at zero height; the Height setter sizes the track, and a
            // Progress assignment or a touch sizes the fill.
            verticalSeekBarAndroidFrameLayout.AddView(btnBackgroundColor, new Android.Widget.FrameLayout.LayoutParams(DensityUtil.Dip2Px(1), 0, GravityFlags.CenterHorizontal));

            btnProgressColor = new Android.Widget.ImageView(Application.Activity);//进度颜色
            verticalSeekBarAndroidFrameLayout.AddView(btnProgressColor, new Android.Widget.FrameLayout.LayoutParams(DensityUtil.Dip2Px(1), 0, GravityFlags.CenterHorizontal));

            btnThum = new Android.Widget.ImageView(Application.Activity);
            verticalSeekBarAndroidFrameLayout.AddView(btnThum, new Android.Widget.FrameLayout.LayoutParams(DensityUtil.Dip2Px(24), DensityUtil.Dip2Px(24), GravityFlags.CenterHorizontal));
        }

        /// <summary>
        /// Time of the last report or of the Down; DateTime.MinValue means no drag is in progress,
        /// which makes setButtonLoaction report changes at once.
        /// </summary>
        DateTime dateTime = DateTime.MinValue;
        /// <summary>
        /// 值发生变化
        /// </summary>
        public Action<View, int> ProgressChanged;
        internal override bool TouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Up:
                    {
                        // Clearing the drag time before the final move makes the release report
                        // the final value at once, without waiting for SleepTime.
                        dateTime = DateTime.MinValue;
                        setButtonLoaction((int)e.GetY());
                    }
                    break;
                case MotionEventActions.Down:
                    {
                        // Starting the drag clock here throttles the Down and the moves that
                        // follow: they report only once more than SleepTime ms have passed since
                        // the last report.
                        dateTime = DateTime.Now;
                        setButtonLoaction((int)e.GetY());
                    }
                    break;
                case MotionEventActions.Move:
                    {
                        setButtonLoaction((int)e.GetY());
                    }
                    break;
                case MotionEventActions.Cancel:
                    {
                        dateTime = DateTime.MinValue;
                        setButtonLoaction((int)e.GetY());
                    }
                    break;
            }
            return base.TouchEvent(e);
        }


        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                // Only the track follows the new height; the thumb and fill are placed later by
                // Progress or by touches.
                Android.Widget.FrameLayout.LayoutParams layout = btnBackgroundColor.LayoutParameters as Android.Widget.FrameLayout.LayoutParams;
                layout.Height = Height;
                btnBackgroundColor.LayoutParameters = layout;
            }
        }

        int progress = 0;
        /// <summary>
        /// 设置&获取值
        /// </summary>
        public int Progress
        {
            get
            {
                // The value is derived from where the thumb was just set, e.g. Max 100,
                // validHeight 200, top margin 50 gives 100*150/200 = 75; it is zero-based at the
                // bottom.
                return Max * (validHeight - ((Android.Widget.FrameLayout.LayoutParams)btnThum.LayoutParameters).TopMargin) / validHeight;
            }
            set
            {
                // The value is kept even when it cannot be drawn yet, so Refresh can apply it
                // later.
                progress = value;

                if (!IsCanRefresh) return;

                // A value set within DelayTime ms of the last touch step is stored but not drawn,
                // so code updates do not pull the thumb away from the finger.
                if (DateTime.Now.Subtract(delayDateTime).TotalMilliseconds < this.DelayTime) return;

                if (Max < progress) progress = Max;

                Android.Widget.FrameLayout.LayoutParams changeLP = btnThum.LayoutParameters as Android.Widget.FrameLayout.LayoutParams;
                // The top of the bar is Max and the bottom is zero: for example, Max 100, progress
                // 25 and validHeight 200 give (75/100)×200 = 150.
                changeLP.TopMargin = (int)(((Max - progress) / (float)this.Max) * validHeight);
                btnThum.LayoutParameters = changeLP;

                Android.Widget.FrameLayout.LayoutParams layoutparams = btnProgressColor.LayoutParameters as Android.Widget.FrameLayout.LayoutParams;
                // The fill starts at the thumb's centre and runs to the bottom of the control.
                layoutparams.TopMargin = changeLP.TopMargin + changeLP.Height / 2;
                layoutparams.Height = AndroidView.LayoutParameters.Height - layoutparams.TopMargin;
                btnProgressColor.LayoutParameters = layoutparams;
            }
        }

        /// <summary>
        /// 获取或设置进度区颜色
        /// </summary>
        public uint ProgressColor
        {
            get
            {
                return progressColor;
            }
            set
            {
                progressColor = value;
                if (!IsCanRefresh) return;
                // The colour is read as 0xAARRGGBB.
                byte red = (byte)(progressColor / 256 / 256 % 256);
                byte green = (byte)(progressColor / 256 % 256);
                byte blue = (byte)(progressColor % 256);
                byte alpha = (byte)(progressColor / 256 / 256 / 256 % 256);
                btnProgressColor.SetBackgroundColor(Android.Graphics.Color.Argb(alpha, red, green, blue));
            }
        }
        /// <summary>
        /// 获取或设置背景色
        /// </summary>
        public uint BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;

                if (!IsCanRefresh) return;
                // Same byte split as ProgressColor: for example, 0x80FF0000 gives alpha 0x80, red
                // 0xFF, and green and blue 0.
                byte red = (byte)(backgroundColor / 256 / 256 % 256);
                byte green = (byte)(backgroundColor / 256 % 256);
                byte blue = (byte)(backgroundColor % 256);
                byte alpha = (byte)(backgroundColor / 256 / 256 / 256 % 256);
                btnBackgroundColor.SetBackgroundColor(Android.Graphics.Color.Argb(alpha, red, green, blue));
            }
        }
        /// <summary>
        /// 获取或设置滑块的颜色
        /// </summary>
        public uint ThumbColor
        {
            get
            {
                return thumbColor;
            }
            set
            {
                thumbColor = value;
                // Unlike the other colours, this applies even before IsCanRefresh. A corner radius
                // of 12, half the 24-unit thumb, draws the thumb as a circle.
                GradientDrawable gradientDrawable = new GradientDrawable();
                gradientDrawable.SetCornerRadius(DensityUtil.Dip2Px(12));
                byte red = (byte)(thumbColor / 256 / 256 % 256);
                byte green = (byte)(thumbColor / 256 % 256);
                byte blue = (byte)(thumbColor % 256);
                byte alpha = (byte)(thumbColor / 256 / 256 / 256 % 256);
                gradientDrawable.SetColor(Android.Graphics.Color.Argb(alpha, red, green, blue).ToArgb());
                btnThum.Background = gradientDrawable;
            }
        }
        /// <summary>
        /// 进度值最大设定，默认100；
        /// </summary>
        public int Max
        {
            get
            {
                return max;
            }
            set
            {
                // Max is only stored; it takes effect the next time Progress is set or read.
                max = value;
            }
        }
        /// <summary>
        /// 可刷新滑块 true 可以 false不可以；
        /// </summary>
        public bool IsCanScrolled
        {
            get
            {
                return isCanScrolled;
            }
            set
            {
                isCanScrolled = value;
            }
        }

        private int max = 100;
        private bool isCanScrolled = true;

        /// <summary>
        /// The last value passed to ProgressChanged, used to drop repeat reports of the same value.
        /// </summary>
        int beforValue;
        private void setButtonLoaction(int y)
        {
            // With IsCanScrolled false, touches leave the thumb in place and raise no
            // ProgressChanged.
            if (!IsCanScrolled) return;
            // Each touch step restarts the DelayTime window that blocks drawing from the Progress
            // setter.
            delayDateTime = DateTime.Now;
            if (y < 0) y = 0;
            // Y is clamped to 0..validHeight, so the thumb's top follows the finger while the
            // thumb stays inside the bar.
            if (validHeight < y) y = validHeight;

            Android.Widget.FrameLayout.LayoutParams changeLP = btnThum.LayoutParameters as Android.Widget.FrameLayout.LayoutParams;
            changeLP.TopMargin = y;
            btnThum.LayoutParameters = changeLP;

            Android.Widget.FrameLayout.LayoutParams layoutparams = btnProgressColor.LayoutParameters as Android.Widget.FrameLayout.LayoutParams;
            layoutparams.TopMargin = changeLP.TopMargin + changeLP.Height / 2;
            layoutparams.Height = AndroidView.LayoutParameters.Height - layoutparams.TopMargin;
            btnProgressColor.LayoutParameters = layoutparams;

            // Outside a drag (after Up or Cancel), a changed value is reported at once; during a
            // drag, reports are spaced by more than SleepTime ms.
            if (dateTime == DateTime.MinValue)
            {
                if (ProgressChanged != null && beforValue != Progress)
                {
                    dateTime = DateTime.Now;
                    delayDateTime = DateTime.Now;
                    // The assignment inside the call records the value being reported, so the next
                    // step compares against it.
                    ProgressChanged(this, beforValue = Progress);
                }
            }
            else
            {
                if (SleepTime < DateTime.Now.Subtract(dateTime).TotalMilliseconds)
                {
                    dateTime = DateTime.Now;

                    delayDateTime = DateTime.Now;
                    if (ProgressChanged != null && beforValue != Progress)
                        ProgressChanged(this, beforValue = Progress);
                }
            }
        }

        /// <summary>
        /// The range for the thumb's top margin: for example, Height 224 with a 24-pixel thumb
        /// gives 0..200.
        /// </summary>
        int validHeight => Height - btnThum.LayoutParameters.Height;

        /// <summary>
        /// Milliseconds after the last touch step during which Progress assignments are stored but
        /// not drawn.
        /// </summary>
        public int DelayTime = 100;
        DateTime delayDateTime = DateTime.MinValue;
        /// <summary>
        /// 设置值变化的间隔时间
        /// </summary>
        public int SleepTime;

        uint progressColor = 0x99000099;
        uint backgroundColor = 0xFFFFFFFF;
        uint thumbColor = 0xFFFFFFFF;

        public override void Refresh()
        {
            base.Refresh();
            // Reapplies the stored colours and progress, so values set while IsCanRefresh was
            // false get drawn.
            ProgressColor = progressColor;
            BackgroundColor = BackgroundColor;
            ThumbColor = thumbColor;
            Progress = progress;
        }

        class VerticalSeekBarAndroidFrameLayout : Android.Widget.FrameLayout
        {
            View _view;
            public VerticalSeekBarAndroidFrameLayout(Context context, View view) : base(context)
            {
                _view = view;
                Touch += (object sender, Android.Views.View.TouchEventArgs e) =>
                {
                    if (_view != null) _view.TouchEvent(e.Event);
                };
            }

            /// <summary>
            /// Intercepting every touch keeps the image views from receiving it, so the frame's
            /// Touch handler sees the whole gesture and forwards it to the owning control.
            /// </summary>
            public override bool OnInterceptTouchEvent(MotionEvent ev)
            {
                return true;
            }

            float startPointX;
            public override bool DispatchTouchEvent(MotionEvent e)
            {
                switch (e.Action)
                {
                    case MotionEventActions.Down:
                        startPointX = e.RawX;
                        // On press, every ancestor is told not to intercept, so enclosing scroll
                        // views do not take over the vertical drag.
                        requestParentDisallowInterceptTouchEvent(true);
                        break;
                    case MotionEventActions.Move:
                        // Horizontal drift of more than 20 pixels hands the gesture back to the
                        // ancestors, for example for sideways swipes.
                        if (Math.Abs(e.RawX - startPointX) > 20)
                        {
                            requestParentDisallowInterceptTouchEvent(false);
                        }
                        break;
                    case MotionEventActions.Up:
                    case MotionEventActions.Cancel:
                        requestParentDisallowInterceptTouchEvent(false);
                        break;
                }
                return base.DispatchTouchEvent(e);
            }

            private void requestParentDisallowInterceptTouchEvent(bool b)
            {
                // Walks the whole parent chain, not only the direct parent.
                var parent = this.Parent;
                while (parent != null)
                {
                    parent.RequestDisallowInterceptTouchEvent(b);
                    parent = parent.Parent;
                }
            }
        }
    }
}
