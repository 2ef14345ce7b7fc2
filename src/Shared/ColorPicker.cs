/*
 * A colour picker that reads the colour under the finger from its background image. Setting
 * ColorImagePath sets that background. The native MyColorPickerView then keeps a bitmap copy of
 * every background it is given. On touch it passes the event to the shared view when that view is
 * enabled, then maps the touch point onto the copy and reports the pixel's red, green and blue
 * bytes through ColorChaged.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Math = System.Math;

namespace Shared
{
    public class ColorPicker : View
    {
        /// <summary>
        /// Receives the picker and a three-byte array ordered red, green, blue.
        /// </summary>
        public Action<View, byte[]> ColorChaged;

        MyColorPickerView myColorPickerView
        {
            get { return AndroidView as MyColorPickerView; }
            set { AndroidView = value; }
        }

        public ColorPicker()
        {
            myColorPickerView = new MyColorPickerView(Application.Activity, this);
        }

        string colorImagePath;
        public string ColorImagePath
        {
            get { return colorImagePath; }
            set
            {
                colorImagePath = value;
                Background(colorImagePath);
            }
        }

        public class MyColorPickerView : Android.Views.View
        {
            private Bitmap bitmapTemp;
            private View _view;
            public MyColorPickerView(Context context, View view) : base(context)
            {
                _view = view;
            }


            public override Drawable Background
            {
                get
                {
                    return base.Background;
                }
                set
                {
                    base.Background = value;
                    // Each background change rebuilds the sampling copy, so touches read the image
                    // currently shown. A null background clears the copy and stops colour reports.
                    bitmapTemp = drawableToBitmap(value);
                }
            }

            private static Bitmap drawableToBitmap(Drawable drawable)
            {
                if (drawable == null)
                {
                    return null;
                }
                // The copy uses the drawable's own pixel size, not the view's. RGB565 drops alpha
                // and keeps 5, 6 and 5 bits per channel, so reported colours are rounded to that
                // precision.
                Bitmap bitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, Bitmap.Config.Rgb565);
                Canvas canvas = new Canvas(bitmap);
                drawable.SetBounds(0, 0, drawable.IntrinsicWidth, drawable.IntrinsicHeight);
                drawable.Draw(canvas);
                return bitmap;
            }

            /// <summary>
            /// Always returns true, so the view keeps receiving the moves of a gesture and reports
            /// colours while the finger drags.
            /// </summary>
            public override bool OnTouchEvent(MotionEvent e)
            {
                if (_view != null && _view.Enable)
                {
                    _view.TouchEvent(e);
                }
                //可操作 & 回调
                if (bitmapTemp != null && (_view as ColorPicker).ColorChaged != null)
                {
                    // Maps view coordinates to bitmap pixels and clamps them to the bitmap edges.
                    // Example: view 300 px wide, bitmap 150, touch at 299 gives x 149.
                    int x = Math.Max(0, (int)(e.GetX() * bitmapTemp.Width / Width));
                    int y = Math.Max(0, (int)(e.GetY() * bitmapTemp.Height / Height));
                    if (bitmapTemp.Width <= x) { x = bitmapTemp.Width - 1; }
                    if (bitmapTemp.Height <= y) { y = bitmapTemp.Height - 1; }
                    // The pixel is packed ARGB. Shifting by 16 and 8 and masking with 0xFF
                    // extracts the channels, so 0xFF336699 gives {0x33, 0x66, 0x99}.
                    int pixel = bitmapTemp.GetPixel(x, y);
                    (_view as ColorPicker).ColorChaged(_view, new byte[] { (byte)((pixel >> 16) & 0xFF), (byte)((pixel >> 8) & 0xFF), (byte)(pixel & 0xFF) });
                }
                return true;
            }
        }
    }
}
