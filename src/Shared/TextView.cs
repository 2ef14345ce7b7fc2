/*
 * A shared text label built on an Android TextView that is centred, single-line and
 * marquee-scrolling by default. Its properties push values straight onto the native view. TextID
 * loads text through Language.StringByID. IsSelected swaps between two background images, but only
 * while the view can refresh; Refresh applies the stored state again. The native view passes
 * touches to the shared view before its own handling.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Shared
{
    public class TextView:View
    {
        AndroidTextView currentAndroidTextView
        {
            get { return AndroidView as  AndroidTextView; }
            set { AndroidView = value; }
        }

        public TextView()
        {
            currentAndroidTextView = new AndroidTextView(Application.Activity, this);
        }

        public float TextSize
        {
            // The size is set in sp, and Android's TextSize, which is in pixels, is turned back
            // into sp.
            get { return currentAndroidTextView.TextSize / Application.Activity.Resources.DisplayMetrics.ScaledDensity; }
            set
            {
                currentAndroidTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, value);
            }
        }

        public string Text
        {
            get { return currentAndroidTextView.Text; }
            set
            {
                // Setting the same text again is skipped, so the native view isn't changed or laid
                // out for nothing.
                if (currentAndroidTextView.Text == value)
                {
                    return;
                }
                currentAndroidTextView.Text = value;
            }
        }

        int textID;
        public int TextID
        {
            get { return textID; }
            set
            {
                textID = value;
                // The ID is stored, then the string for it is looked up and shown. Changing the
                // language later doesn't update the text unless TextID is set again.
                Text = Language.StringByID(TextID);
            }
        }

        bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            // The value is stored even when refreshing isn't allowed yet, and Refresh applies it
            // later. When Background(path) returns false, assigning BackgroundColor to itself runs
            // its setter again, so the colour is shown instead.
            set
            {
                isSelected = value;
                if (!IsCanRefresh)
                {
                    return;
                }

                if (isSelected)
                {
                    if (!Background(SelectedImagePath))
                    {
                        BackgroundColor = BackgroundColor;
                    }
                }
                else
                {
                    if (!Background(UnSelectedImagePath))
                    {
                        BackgroundColor = BackgroundColor;
                    }
                }
            }
        }

        public override void Refresh()
        {
            base.Refresh();

            // Gravity is set again here, after the selection state, so a refresh always leaves the
            // text centred.
            IsSelected = isSelected;
            
            currentAndroidTextView.Gravity = GravityFlags.Center;
        }
        uint textColor;
        public uint TextColor
        {
            get { return textColor; }
            // The value is read as 0xAARRGGBB. Example: 0x80FF0000 gives a = 0x80, r = 0xFF, g =
            // 0, b = 0, which is half-transparent red. A value below 0x01000000 has alpha 0 and
            // makes the text invisible.
            set
            {
                textColor = value;

                byte r = (byte)((textColor / 256 / 256) % 256);
                byte g = (byte)((textColor / 256) % 256);
                byte b = (byte)(textColor % 256);
                byte a = (byte)((textColor / 256 / 256 / 256) % 256);

                currentAndroidTextView.SetTextColor(Android.Graphics.Color.Argb(a, r, g, b));
            }
        }

        bool isMoreLines;
        public bool IsMoreLines
        {
            get { return isMoreLines; }
            set
            {
                isMoreLines = value;

                // True allows wrapping onto several lines; false goes back to one line.
                currentAndroidTextView.SetSingleLine(!value);
            }
        }

        public string SelectedImagePath { get; set; }
        public string UnSelectedImagePath { get; set; }


        private class AndroidTextView : Android.Widget.TextView
        {
            private View _view;
            public AndroidTextView(Android.Content.Context context, View view) : base(context)
            {
                _view = view;

                // Default look: white 10 sp text with no padding, on one line, with an endless
                // marquee when the text is too long.
                SetTextColor(Color.White);
                SetPadding(0, 0, 0, 0);
                TextAlignment = Android.Views.TextAlignment.Center;
                SetSingleLine(true);
                SetTextSize(Android.Util.ComplexUnitType.Sp, 10);
                Ellipsize = Android.Text.TextUtils.TruncateAt.Marquee;
                SetMarqueeRepeatLimit(int.MaxValue);
                // A marquee scrolls only while the view is selected. Selected is set about one
                // second after creation, on the main thread, because native views may only be
                // changed there.
                System.Threading.Tasks.Task.Run(() => {
                    System.Threading.Thread.Sleep(1000);
                    Application.RunOnMainThread(() => {
                        Selected = true;
                    });
                });
            }
            /// <summary>
            /// Always reporting focus keeps the marquee running even when another view has the
            /// input focus.
            /// </summary>
            public override bool IsFocused
            {
                get { return true; }
            }

            /// <summary>
            /// The touch goes to the shared view first; Android's own handling still runs
            /// afterwards. The gesture is kept while the shared view takes it, so the moves and
            /// the up follow the down.
            /// </summary>
            public override bool OnTouchEvent(MotionEvent e)
            {
                bool handled = false;
                if (_view != null)
                {
                    handled = _view.TouchEvent(e);
                }
                return base.OnTouchEvent(e) || handled;
            }
        }
    }
}
