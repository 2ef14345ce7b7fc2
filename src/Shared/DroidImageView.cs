/*
 * Shows an image in a view whose corners are rounded, or which is clipped to a circle. ImageView
 * is the shared-side wrapper: it keeps the requested path and raw bytes, and hands them to the
 * AndroidImageView it creates as its native view. AndroidImageView draws by turning its drawable
 * into a bitmap, wrapping it in a shader scaled to the view, and painting a rounded rectangle or a
 * circle with that shader. On every draw it reads the corner radius and the per-corner flags back
 * from the wrapper. Touches that reach the native view are passed back to the wrapper.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Views;
using Android.Util;
using Android.OS;
using Android.Runtime;

namespace Shared
{
    public class ImageView : View
    {
        /// <summary>
        /// Path last loaded through Background. New values are compared against it, so an unchanged
        /// path is not loaded again.
        /// </summary>
        internal string imagePath;
        /// <summary>
        /// Most recent value given to the ImagePath setter, kept even while refreshing is off;
        /// ImageBytes and Refresh replay it.
        /// </summary>
        internal string tempImagePath;
        /// <summary>
        /// When set, these bytes take priority over any path in the ImagePath setter.
        /// </summary>
        byte[] imageBytes;

        /// <summary>
        /// Typed view of the base class's native view; yields null if that native view is not an
        /// AndroidImageView.
        /// </summary>
        AndroidImageView currentImageView
        {
            get
            {
                return (AndroidView as AndroidImageView);
            }
            set
            {
                AndroidView = value;
            }
        }

        public ImageView()
        {
            currentImageView = new AndroidImageView(Application.Activity, this);
        }

        public string ImagePath
        {
            // Records the value first so a later Refresh can reapply it. With bytes present, the
            // bytes are decoded and shown whatever the path is. Otherwise the path is loaded only
            // when it differs from the one last loaded, so setting the same path twice does no
            // work.
            set
            {
                tempImagePath = value;
                if (!IsCanRefresh)
                    return;
                if (imageBytes != null)
                {
                    (AndroidView as AndroidImageView).SetImageDrawable(Bytes2Drawable(imageBytes));
                }
                else
                {
                    if (ImagePath == value)
                        return;
                    imagePath = value;
                    Background(value);
                }
            }
            get
            {
                return imagePath;
            }
        }

        public byte[] ImageBytes
        {
            // Storing bytes replays the last requested path through ImagePath, so new bytes show
            // at once when refreshing is allowed. Setting null falls back to that path, which is
            // loaded only if it differs from the last one loaded.
            set
            {
                imageBytes = value;
                ImagePath = tempImagePath;
            }
            get
            {
                return imageBytes;
            }
        }

        public override uint Radius
        {
            // Invalidates the native view so OnDraw repaints with the new radius, which it reads
            // from this wrapper on each draw.
            set
            {
                base.Radius = value;
                if (!IsCanRefresh && Radius == value)
                    return;
                currentImageView.Invalidate();
            }
            get
            {
                return base.Radius;
            }
        }

        /// <summary>
        /// Re-runs the ImagePath setter with the last requested path, applying any value that
        /// arrived while refreshing was off.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            ImagePath = tempImagePath;
        }
    }

    /// <summary>
    /// Native image view that paints its bitmap through a shader instead of the default drawing, in
    /// one of two shapes. It starts in the rounded-rectangle shape.
    /// </summary>
    public class AndroidImageView : Android.Widget.ImageView
    {
        public static int TYPE_CIRCLE = 0;
        public static int TYPE_ROUND = 1;
        private static int BODER_RADIUS_DEFAULT = 10;
        /// <summary>
        /// Bundle keys used by OnSaveInstanceState and OnRestoreInstanceState.
        /// </summary>
        private static string STATE_INSTANCE = "state_instance";
        private static string STATE_TYPE = "state_type";
        private static string STATE_BORDER_RADIUS = "state_border_radius";
        private Paint mBitmapPaint;
        /// <summary>
        /// Circle radius in pixels; set only by OnMeasure in circle mode.
        /// </summary>
        private int mRadius;
        private Matrix mMatrix;
        private BitmapShader mBitmapShader;
        /// <summary>
        /// Side of the square the circle is drawn in; like mRadius, it is set only in circle mode.
        /// </summary>
        private int mWidth;
        /// <summary>
        /// Bounds of the rounded shape, rebuilt from the new size in OnSizeChanged.
        /// </summary>
        private RectF mRoundRect;
        private View view;

        /// <summary>
        /// Returns true to claim the gesture, so the following move and up events keep coming here
        /// and are forwarded too.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            base.OnTouchEvent(e);
            if (view != null)
            {
                view.TouchEvent(e);
            }
            return true;
        }

        private int type;
        public AndroidImageView(Context context, View view) : base(context)
        {
            this.view = view;
            mMatrix = new Matrix();
            mBitmapPaint = new Paint();
            mBitmapPaint.AntiAlias = true;
            type = TYPE_ROUND;
        }

        /// <summary>
        /// In circle mode the view is forced square at its smaller measured side. For example, 300
        /// by 200 becomes 200 by 200 with radius 100. The rounded mode keeps the base measurement.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            if (type == TYPE_CIRCLE)
            {
                mWidth = Math.Min(MeasuredWidth, MeasuredHeight);
                mRadius = mWidth / 2;
                SetMeasuredDimension(mWidth, mWidth);
            }
        }

        /// <summary>
        /// Called on every draw, so changes to the drawable or size are picked up. It returns
        /// without touching the paint when there is no drawable or the drawable cannot become a
        /// bitmap; any earlier shader then stays in place.
        /// </summary>
        private void setUpShader()
        {
            Drawable drawable = Drawable;
            if (drawable == null)
            {
                return;
            }

            Bitmap bmp = drawableToBitamp(drawable);
            if (bmp == null)
            {
                return;
            }

            // Clamp repeats the edge pixels wherever the scaled bitmap falls short of the shape.
            mBitmapShader = new BitmapShader(bmp, Shader.TileMode.Clamp, Shader.TileMode.Clamp);
            float scale = 1.0f;
            // Scales by the smaller bitmap side so the bitmap covers the circle. A 400 by 300
            // bitmap in a 200-pixel circle gets a scale of 200/300, about 0.67, and the extra
            // width lies past the right edge.
            if (type == TYPE_CIRCLE)
            {
                int bSize = Math.Min(bmp.Width, bmp.Height);
                scale = mWidth * 1.0f / bSize;
                mMatrix.SetScale(scale, scale);
            }
            else if (type == TYPE_ROUND)
            {
                // Stretches each axis separately to fill the view, so the aspect ratio is not
                // kept. A 600 by 600 bitmap in a 300 by 150 view is scaled 0.5 across and 0.25
                // down.
                if (bmp.Width != Width || bmp.Height != Height)
                {
                    float scalew = Width * 1.0f / bmp.Width;
                    float scaleh = Height * 1.0f / bmp.Height;
                    mMatrix.SetScale(scalew, scaleh);
                }
                else
                    mMatrix.SetScale(scale, scale);
            }
            mBitmapShader.SetLocalMatrix(mMatrix);

            mBitmapPaint.SetShader(mBitmapShader);
        }

        /// <summary>
        /// Nothing is drawn without a drawable. Any failure while building the shader or drawing is
        /// logged, and the base image view then draws the image instead.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            if (Drawable == null)
                return;
            try
            {
                setUpShader();
                if (type == TYPE_ROUND)
                {
                    // The rounded rectangle uses the wrapper's shared radius for all four corners
                    // unless per-corner radii are turned on.
                    if (!view.IsSetAloneRadius)
                        canvas.DrawRoundRect(mRoundRect, view.Radius, view.Radius, mBitmapPaint);
                    else
                    {
                        // The four low bits of mRadiusId choose which corners stay rounded, and a
                        // clear bit paints a plain square of the radius size over that corner. Bit
                        // 0 is top-left, bit 1 top-right, bit 2 bottom-left and bit 3
                        // bottom-right. So 0b0101 keeps the left corners round and squares the
                        // right ones.
                        canvas.DrawRoundRect(mRoundRect, view.mAloneRadius, view.mAloneRadius, mBitmapPaint);
                        if ((view.mRadiusId & 0b0001) == 0)
                            canvas.DrawRect(0, 0, view.mAloneRadius, view.mAloneRadius, mBitmapPaint);
                        if (((view.mRadiusId >> 1) & 0b0001) == 0)
                            canvas.DrawRect(mRoundRect.Right - view.mAloneRadius, 0, mRoundRect.Right, view.mAloneRadius, mBitmapPaint);
                        if (((view.mRadiusId >> 2) & 0b0001) == 0)
                            canvas.DrawRect(0, mRoundRect.Bottom - view.mAloneRadius, view.mAloneRadius, mRoundRect.Bottom, mBitmapPaint);
                        if (((view.mRadiusId >> 3) & 0b0001) == 0)
                            canvas.DrawRect(mRoundRect.Right - view.mAloneRadius, mRoundRect.Bottom - view.mAloneRadius, mRoundRect.Right, mRoundRect.Bottom, mBitmapPaint);
                    }
                }
                else
                    canvas.DrawCircle(mRadius, mRadius, mRadius, mBitmapPaint);
            }
            catch
            {
                RENVETOUtils.WriteLine("error:ImageView OnDraw catch");
                base.OnDraw(canvas);
            }
        }

        /// <summary>
        /// The rounded rectangle is rebuilt on each size change, but only in rounded mode.
        /// </summary>
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            if (type == TYPE_ROUND)
            {
                mRoundRect = new RectF(0, 0, w, h);
            }
        }

        /// <summary>
        /// Returns the drawable's own bitmap when it is exactly a BitmapDrawable. Subclasses and
        /// other drawables are rendered into a new ARGB bitmap at their intrinsic size. Drawables
        /// with no intrinsic size report -1; for those null is returned, so the caller skips the
        /// shader.
        /// </summary>
        private Bitmap drawableToBitamp(Drawable drawable)
        {
            if (drawable.GetType() == typeof(BitmapDrawable))
            {
                return (drawable as BitmapDrawable).Bitmap;
            }

            int w = drawable.IntrinsicWidth;
            int h = drawable.IntrinsicHeight;
            if (w <= 0 || h <= 0)
            {
                return null;
            }

            Bitmap bitmap = Bitmap.CreateBitmap(w, h, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            drawable.SetBounds(0, 0, w, h);
            drawable.Draw(canvas);
            return bitmap;
        }

        /// <summary>
        /// Wraps the base state in a bundle together with the shape type and the wrapper's radius.
        /// </summary>
        protected override IParcelable OnSaveInstanceState()
        {
            Bundle bundle = new Bundle();
            bundle.PutParcelable(STATE_INSTANCE, base.OnSaveInstanceState());
            bundle.PutInt(STATE_TYPE, type);
            bundle.PutInt(STATE_BORDER_RADIUS, (int)view.Radius);
            return bundle;
        }
        /// <summary>
        /// Only a state that is exactly a Bundle is unpacked. The radius is written back onto the
        /// wrapper, whose setter asks for a redraw.
        /// </summary>
        protected override void OnRestoreInstanceState(IParcelable state)
        {
            if (state.GetType() == typeof(Bundle))
            {
                Bundle bundle = (Bundle)state;
                base.OnRestoreInstanceState(bundle.GetParcelable(STATE_INSTANCE) as IParcelable);
                type = bundle.GetInt(STATE_TYPE);
                view.Radius = (uint)bundle.GetInt(STATE_BORDER_RADIUS);

            }
            else
            {
                base.OnRestoreInstanceState(state);
            }
        }

        /// <summary>
        /// Any value other than the two known types becomes the circle type. The layout request
        /// makes OnMeasure apply or drop the square sizing.
        /// </summary>
        public void setType(int type)
        {
            if (this.type != type)
            {
                this.type = type;
                if (this.type != TYPE_ROUND && this.type != TYPE_CIRCLE)
                {
                    this.type = TYPE_CIRCLE;
                }
                RequestLayout();
            }
        }

        /// <summary>
        /// Converts density-independent pixels to pixels with the screen's metrics; for example, 10
        /// dp at a density of 2.0 gives 20.
        /// </summary>
        public int dp2px(int dpVal)
        {
            return (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dpVal, Resources.DisplayMetrics);
        }
    }

}
