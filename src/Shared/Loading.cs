/*
 * Shows a blocking "Loading" overlay: a translucent full-area layer with a centred, width-capped
 * box holding a spinner and a line of text. Loading is the wrapper the app uses, and MyLoading is
 * the Android layout it owns as AndroidView. Start raises the overlay above its siblings and makes
 * it visible. Hide sets it to Gone and restores the default text. While visible, MyLoading
 * consumes every touch, so nothing beneath it reacts. MiddleLinearLayout caps the inner box at
 * three quarters of the real display width, so long texts wrap instead of filling the screen.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using LMP = Android.Views.ViewGroup.LayoutParams;

namespace Shared
{
    public class Loading : View
    {
        /// <summary>
        /// True after Start() and false after Hide() or Refresh().
        /// </summary>
        public bool CurStatus;
        /// <summary>
        /// Keeps the raw uint so the getter can return it, because the TextView only holds the
        /// converted colour.
        /// </summary>
        private uint mTextColor;
        public Loading()
        {

            // AndroidView is always a MyLoading built on Application.Activity. Every member below
            // casts it back to reach textView and the box colour, so it must stay that type.
            this.AndroidView = new MyLoading(Application.Activity);
            this.CurStatus = false;
       
        }

        public override void Refresh()
        {
            base.Refresh();
            // Refresh always ends hidden, so the overlay appears only after an explicit Start.
            this.Hide();
        }
        /// <summary>
        /// 隐藏
        /// </summary>
        public void Hide()
        {
            (this.AndroidView as MyLoading).textView.Text = "Loading......";
            // Gone takes the overlay out of layout and hit-testing entirely; Invisible would still
            // keep its space.
            this.AndroidView.Visibility = Android.Views.ViewStates.Gone;
            CurStatus = false;                 
        }
        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            (this.AndroidView as MyLoading).textView.Text = "Loading......";
            // Raising the overlay above its siblings is what lets it cover them and swallow their
            // touches through MyLoading.OnTouchEvent.
            this.AndroidView.BringToFront();
            this.AndroidView.Visibility = Android.Views.ViewStates.Visible;
            CurStatus = true;
        }
        /// <summary>
        /// 开始自定义文字
        /// </summary>
        /// <param name="s"></param>
        public void Start(string s)
        {
            (this.AndroidView as MyLoading).textView.Text = s;
            // Same steps as Start() but with the caller's text; Hide later puts the default text
            // back.
            this.AndroidView.BringToFront();
            this.AndroidView.Visibility = Android.Views.ViewStates.Visible;
        }

        /// <summary>
        /// 文字描述
        /// </summary>
        public string Text
        {
            get
            {
                // Reads and writes the TextView directly, so a value set here is overwritten by
                // the next Start or Hide.
                return (this.AndroidView as MyLoading).textView.Text;
            }
            set
            {
                (this.AndroidView as MyLoading).textView.Text = value;
            }
        }

        /// <summary>
        /// 文字描述颜色
        /// </summary>
        public uint TextColor
        {
            get
            {
                return mTextColor;
            }
            set
            {
                // Stores the raw value first, then converts it with
                // RENVETOUtils.GetUIColorWithUint for the TextView.
                mTextColor = value;
                (this.AndroidView as MyLoading).textView.SetTextColor(RENVETOUtils.GetUIColorWithUint(mTextColor));   
                
            }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public virtual uint LodingBackgroundColor {
            get
            {
                // Delegates to MyLoading, which turns the value into the rounded background of the
                // inner box.
                return (this.AndroidView as MyLoading).LodingBackgroundColor;
            }
            set
            {
                (this.AndroidView as MyLoading).LodingBackgroundColor = value;
            }
        }

        public float TextSize {
            get
            { return (this.AndroidView as MyLoading).textView.TextSize / Application.Activity.Resources.DisplayMetrics.ScaledDensity; }
            // The setter takes sp; the getter turns the TextView size in pixels back into sp.
            set { (this.AndroidView as MyLoading).textView.SetTextSize(Android.Util.ComplexUnitType.Sp, value); }
        }
    }

    /// <summary>
    /// A LinearLayout whose measured width never exceeds three quarters of the real display width.
    /// </summary>
    class MiddleLinearLayout : LinearLayout
    {
        public MiddleLinearLayout(Context context) : base(context)
        {
        }

        private int mMaxWidth
        {
            get
            {
                DisplayMetrics metrics = new DisplayMetrics();
                // GetRealMetrics reports the full display size, so the cap does not depend on the
                // window's decorations.
                Application.Activity.WindowManager.DefaultDisplay.GetRealMetrics(metrics);
                // For example, a display 1080 px wide gives a cap of 1080 * 3 / 4 = 810 px.
                return metrics.WidthPixels * 3 / 4;
            }
        }
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            MeasureSpecMode widthMode = MeasureSpec.GetMode(widthMeasureSpec);
            int width = MeasureSpec.GetSize(widthMeasureSpec);

            if (widthMode == MeasureSpecMode.Exactly)
            {
                // In every mode the width becomes the smaller of the spec size and the cap. For
                // example, AtMost 1000 on a 1080 px display becomes 810.
                width = width <= mMaxWidth ? width : mMaxWidth;
            }
            if (widthMode == MeasureSpecMode.Unspecified)
            {
                width = width <= mMaxWidth ? width : mMaxWidth;
            }

            if (widthMode == MeasureSpecMode.AtMost)
            {
                width = width <= mMaxWidth ? width : mMaxWidth;
            }

            // The rebuilt spec keeps the parent's mode and changes only the size.
            int newWidthMeasureSpec = MeasureSpec.MakeMeasureSpec(width, widthMode);
            base.OnMeasure(newWidthMeasureSpec, heightMeasureSpec);
        }
    }
    /// <summary>
    /// android loading 类
    /// </summary>
    class MyLoading : LinearLayout
    {
        ProgressBar Progress;
        public Android.Widget.TextView textView;
        LinearLayout tempLinearLayout;
        private uint loadingBackgroundColor;
        public MyLoading(Context context) : base(context)
        {
            this.Progress = new ProgressBar(context);
            // Argb(50, ...) is a faint dark scrim over everything behind the box.
            this.SetBackgroundColor(Color.Argb(50, 50, 50, 50));
            this.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.CenterVertical);
          
            // The inner box stacks the spinner above the text, centred horizontally, and has its
            // width capped by MiddleLinearLayout.
            tempLinearLayout = new MiddleLinearLayout(context);
            tempLinearLayout.Orientation = Orientation.Vertical;
            tempLinearLayout.SetGravity(GravityFlags.CenterHorizontal);
            LinearLayout.LayoutParams LPProgress = new LinearLayout.LayoutParams(LMP.WrapContent, LMP.WrapContent);
            tempLinearLayout.AddView(this.Progress, LPProgress);

            textView = new Android.Widget.TextView(context);
            textView.Text = "Loading......";

            LinearLayout.LayoutParams LP = new LinearLayout.LayoutParams(LMP.WrapContent, LMP.WrapContent);
            // The 20 px top margin (raw pixels, not dp) separates the text from the spinner.
            LP.SetMargins(0, 20, 0, 0);
            tempLinearLayout.AddView(this.textView, LP);
            this.AddView(tempLinearLayout, new LMP(LMP.WrapContent, LMP.WrapContent));

            // Adds 40 px padding on every side between the box edge and its content.
            tempLinearLayout.SetPadding(40, 40, 40, 40);

            tempLinearLayout.SetMinimumWidth(DensityUtil.Dip2Px(100));  //我们先定死宽度大小，经过验证发现，当为loading设置背景颜色之后会发现loading页面的背景颜色和加载框的背景颜色有一个显示区域效果，查找系统文件发现是最小宽度，所以定死宽度大小来解决显示问题

        }


        public virtual uint LodingBackgroundColor
        {
            get
            {
                return loadingBackgroundColor;
            }
            set
            {
                loadingBackgroundColor = value;
                if (this.GetType() != typeof(ImageView))
                {
                    // Reuses the box's GradientDrawable when it already has one, so repeated
                    // colour sets modify one drawable instead of piling up new ones.
                    if (tempLinearLayout.Background == null || tempLinearLayout.Background.GetType() != typeof(GradientDrawable))
                    {
                        tempLinearLayout.Background = new GradientDrawable();
                    }
                    GradientDrawable TDrawable = (GradientDrawable)tempLinearLayout.Background;
                    // Rounds the box corners by 6 dp on each set, because a freshly created
                    // drawable has square corners.
                    TDrawable.SetCornerRadius(DensityUtil.Dip2Px(6));
                    // The uint is read as 0xAARRGGBB. For 0xFF000080 this gives alpha 255, red 0,
                    // green 0, blue 128.
                    byte red = (byte)(loadingBackgroundColor / 256 / 256 % 256);
                    byte green = (byte)(loadingBackgroundColor / 256 % 256);
                    byte blue = (byte)(loadingBackgroundColor % 256);
                    byte alpha = (byte)(loadingBackgroundColor / 256 / 256 / 256 % 256);
                    TDrawable.SetColor(Color.Argb(alpha, red,
                        green, blue).ToArgb());
                }

            }
        }

        /// <summary>
        /// 拦截事件向下穿透效果，因为界面会有透明部分，点击透明部分是不需要调用下面对应的控件时间
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool OnTouchEvent(MotionEvent e)
        {
            return true;

        }

    }
}
