/*
 * Implements a text button as a Shared View around an inner Android button, keeping its own copies
 * of the colors, images and selected state. The look is applied in one place, the IsSelected
 * setter. The image and color setters store their value and then assign IsSelected to itself, and
 * Refresh does the same, so the background and text color are redrawn from the stored fields.
 * Colors are packed 0xAARRGGBB integers that are split into bytes. The inner AndroidButton
 * forwards each touch to the Shared View and claims the whole gesture.
 */
using Android;
using Android.Views;
using Android.Content;
using Android.Util;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;

namespace Shared
{
    public class Button : View
    {
        byte[] imageBytes;
        int textID;
        string mFontName;
        bool isMoreLines;
        bool isBold;
        bool isSelected;
        string selectedImagePath;
        string unSelectedImagePath;
        uint selectedBackgroundColor;
        /// <summary>
        /// Both text colors start as opaque white, the same color the inner button is built with.
        /// </summary>
        uint textColor = 0xffffffff;
        uint selecteTextColor = 0xffffffff;
        TextAlignment textAlignment = TextAlignment.Center;

        AndroidButton currentButton
        {
            get
            {
                return this.AndroidView as AndroidButton;
            }
            set
            {
                this.AndroidView = value;
            }
        }

        public Button()
        {
            currentButton = new AndroidButton(Application.Activity, this);
            // Application.Activity must be set before any Button is made. The text starts at the
            // shared Application.FontSize, in sp.
            currentButton.SetTextSize(Android.Util.ComplexUnitType.Sp, Application.FontSize);
        }

        public byte[] ImageBytes
        {
            get
            {
                return imageBytes;
            }
            set
            {
                imageBytes = value;
                // The current state is reapplied so that new bytes show at once while the button
                // is unselected.
                IsSelected = isSelected;
            }
        }

        public float TextSize
        {
            // Example: 36 px on a screen with ScaledDensity 3 reads back as 12.
            get
            {
                // Android's TextSize is in pixels; the setter takes sp.
                return currentButton.TextSize / Application.Activity.Resources.DisplayMetrics.ScaledDensity;
            }
            set
            {
                currentButton.SetTextSize(Android.Util.ComplexUnitType.Sp, value);
            }
        }

        public int TextID
        {
            get
            {
                return textID;
            }
            set
            {
                textID = value;
                // Setting TextID replaces Text with the string that Language.StringByID returns
                // for that ID.
                Text = Language.StringByID(TextID);
            }
        }

        public string Text
        {
            get
            {
                return currentButton.Text;
            }
            set
            {
                currentButton.Text = value;
            }
        }

        public string FontName
        {
            get
            {
                return mFontName;
            }
            set
            {
                try
                {
                    // A missing or unreadable asset throws, and the empty catch leaves both the
                    // font and FontName unchanged. FontName changes only after a typeface has
                    // loaded.
                    var font = Typeface.CreateFromAsset(Application.Activity.Assets, value);
                    if (font != null)
                    {
                        mFontName = value;
                        currentButton.SetTypeface(font, TypefaceStyle.Normal);
                    }
                }
                catch
                {
                }
            }
        }

        public bool IsMoreLines
        {
            get
            {
                return isMoreLines;
            }
            set
            {
                isMoreLines = value;
                // More lines means not single-line. The inner button starts out limited to one
                // line.
                currentButton.SetSingleLine(!value);
            }
        }

        public bool IsBold
        {
            get
            {
                return isBold;
            }
            set
            {
                isBold = value;
                // Both branches use the default font family, so this replaces any typeface set
                // through FontName.
                if (isBold)
                {
                    currentButton.SetTypeface(Typeface.DefaultFromStyle(TypefaceStyle.Bold), TypefaceStyle.Bold);
                }
                else
                {
                    currentButton.SetTypeface(Typeface.DefaultFromStyle(TypefaceStyle.Normal), TypefaceStyle.Normal);
                }
            }
        }

        /// <summary>
        /// Before call GetTextWidth You must set TextSize, ignore set Width Height 
        /// </summary>
        public int GetTextWidth()
        {
            // Text is measured in pixels with the current paint. The result depends on TextSize
            // and the typeface, not on Width, Height or padding.
            return (int)currentButton.Paint.MeasureText(Text);
        }

        public override void Refresh()
        {
            base.Refresh();
            // After the base refresh the stored state is applied again. This also covers a
            // selection made while IsCanRefresh was false.
            IsSelected = isSelected;
        }

        public uint TextColor
        {
            get
            {
                return textColor;
            }
            set
            {
                textColor = value;
                // The value is always stored but only shown while the button is unselected.
                // Otherwise it appears when IsSelected turns false.
                if (IsSelected)
                    return;
                // The colour is read as 0xAARRGGBB, e.g. 0xff0000ff comes out as Argb(255, 0, 0,
                // 255), opaque blue.
                byte red = (byte)(textColor / 256 / 256 % 256);
                byte green = (byte)(textColor / 256 % 256);
                byte blue = (byte)(textColor % 256);
                byte alpha = (byte)(textColor / 256 / 256 / 256 % 256);
                currentButton.SetTextColor(Android.Graphics.Color.Argb(alpha, red, green, blue));
            }
        }

        public uint SelectedTextColor
        {
            get
            {
                return selecteTextColor;
            }
            set
            {
                selecteTextColor = value;
                // This mirrors TextColor: the value is always stored but only shown while the
                // button is selected.
                if (!IsSelected)
                    return;
                byte red = (byte)(selecteTextColor / 256 / 256 % 256);
                byte green = (byte)(selecteTextColor / 256 % 256);
                byte blue = (byte)(selecteTextColor % 256);
                byte alpha = (byte)(selecteTextColor / 256 / 256 / 256 % 256);
                currentButton.SetTextColor(Android.Graphics.Color.Argb(alpha, red, green, blue));
            }
        }

        public new bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                // The state is kept even when refreshing is not yet allowed, so a later Refresh
                // applies it.
                if (!IsCanRefresh)
                    return;
                if (isSelected)
                {
                    if (SelectedImagePath == null)
                    {
                        // Assigning the property to itself rebuilds the rounded colored background
                        // from the stored selected color.
                        SelectedBackgroundColor = SelectedBackgroundColor;
                    }
                    else
                    {
                        Background(SelectedImagePath);
                    }
                    // isSelected is already true here, so the guard in SelectedTextColor passes
                    // and the selected text color is shown.
                    SelectedTextColor = selecteTextColor;
                }
                else
                {
                    // Only the unselected branch reads imageBytes, so a selected button shows its
                    // selected image or color instead.
                    if (imageBytes != null)
                    {
                        // Raw image bytes win over paths and colors.
                        AndroidView.Background = Bytes2Drawable(imageBytes);
                        TextColor = textColor;
                        return;
                    }
                    else
                    {
                        if (UnSelectedImagePath == null)
                        {
                            // Assigning the inherited BackgroundColor to itself redraws the plain
                            // background when no unselected image is set.
                            BackgroundColor = BackgroundColor;
                        }
                        else
                        {
                            Background(UnSelectedImagePath);
                        }
                    }
                    // isSelected is false here, so the guard in TextColor passes.
                    TextColor = textColor;
                }
            }
        }

        public TextAlignment TextAlignment
        {
            get
            {
                return textAlignment;
            }
            set
            {
                textAlignment = value;
                // Each of the nine alignments maps to a vertical and horizontal gravity pair. A
                // value outside them is stored but leaves the gravity unchanged.
                switch (value)
                {
                    case TextAlignment.TopLeft:
                        currentButton.Gravity = GravityFlags.Top | GravityFlags.Left;
                        break;
                    case TextAlignment.TopCenter:
                        currentButton.Gravity = GravityFlags.Top | GravityFlags.CenterHorizontal;
                        break;
                    case TextAlignment.TopRight:
                        currentButton.Gravity = GravityFlags.Top | GravityFlags.Right;
                        break;
                    case TextAlignment.CenterLeft:
                        currentButton.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
                        break;
                    case TextAlignment.Center:
                        currentButton.Gravity = GravityFlags.Center;
                        break;
                    case TextAlignment.CenterRight:
                        currentButton.Gravity = GravityFlags.CenterVertical | GravityFlags.Right;
                        break;
                    case TextAlignment.BottomLeft:
                        currentButton.Gravity = GravityFlags.Bottom | GravityFlags.Left;
                        break;
                    case TextAlignment.BottomCenter:
                        currentButton.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
                        break;
                    case TextAlignment.BottomRight:
                        currentButton.Gravity = GravityFlags.Bottom | GravityFlags.Right;
                        break;
                }
            }
        }

        public override Padding Padding
        {
            get
            {
                return new Padding(currentButton.PaddingTop, currentButton.PaddingLeft, currentButton.PaddingBottom, currentButton.PaddingRight);
            }
            set
            {
                // The values are passed to Android in left, top, right, bottom order.
                currentButton.SetPadding(value.Left, value.Top, value.Right, value.Bottom);
            }
        }

        public string SelectedImagePath
        {
            get
            {
                return selectedImagePath;
            }
            set
            {
                selectedImagePath = value;
                // The path is used only while the button is selected.
                IsSelected = isSelected;
            }
        }

        public string UnSelectedImagePath
        {
            get
            {
                return unSelectedImagePath;
            }
            set
            {
                unSelectedImagePath = value;
                // The path is used only while the button is unselected and no ImageBytes are set.
                IsSelected = isSelected;
            }
        }

        public uint SelectedBackgroundColor
        {
            get
            {
                return selectedBackgroundColor;
            }
            set
            {
                // The drawing below runs on every assignment, whether or not the button is
                // selected.
                selectedBackgroundColor = value;
                // An existing background of exactly the GradientDrawable type is reused. Any other
                // background, including a subclass, is replaced with a new one.
                if (AndroidView.Background == null || AndroidView.Background.GetType() != typeof(GradientDrawable))
                {
                    AndroidView.Background = new GradientDrawable();
                }
                var g = (GradientDrawable)AndroidView.Background;
                // Corners come from GetCornerRadii when IsSetAloneRadius is set; otherwise one
                // Radius value is used for every corner.
                if (IsSetAloneRadius)
                {
                    g.SetCornerRadii(GetCornerRadii());
                }
                else
                {
                    g.SetCornerRadius(Radius);
                }

                {
                    // The border and the fill use the same 0xAARRGGBB split. The border uses
                    // BorderWidth as its stroke width in pixels.
                    byte red = (byte)(BorderColor / 256 / 256 % 256);
                    byte green = (byte)(BorderColor / 256 % 256);
                    byte blue = (byte)(BorderColor % 256);
                    byte alpha = (byte)(BorderColor / 256 / 256 / 256 % 256);
                    g.SetStroke((int)BorderWidth, Android.Graphics.Color.Argb(alpha, red, green, blue));
                }
                {
                    byte red = (byte)(selectedBackgroundColor / 256 / 256 % 256);
                    byte green = (byte)(selectedBackgroundColor / 256 % 256);
                    byte blue = (byte)(selectedBackgroundColor % 256);
                    byte alpha = (byte)(selectedBackgroundColor / 256 / 256 / 256 % 256);
                    g.SetColor(Android.Graphics.Color.Argb(alpha, red, green, blue).ToArgb());
                }
            }
        }

        internal class AndroidButton : Android.Widget.Button
        {
            View view;
            public AndroidButton(Context context, View view) : base(context)
            {
                this.view = view;
                // The inner button starts transparent, with no padding, white text, one line and
                // an ellipsis at the end. Its look then comes only from the Shared properties
                // above.
                this.SetBackgroundColor(Android.Graphics.Color.Transparent);
                this.SetPadding(0, 0, 0, 0);
                this.SetTextColor(Android.Graphics.Color.White);
                this.SetLines(1);
                SetEllipsize(true);
            }

            public override bool OnTouchEvent(MotionEvent e)
            {
                // The base call keeps Android's own press and click handling, and then the event
                // goes to the Shared View. Returning true claims the whole gesture, so later move
                // and up events keep coming here and views underneath get none.
                base.OnTouchEvent(e);
                view?.TouchEvent(e);
                return true;
            }

            public void SetEllipsize(bool ellipsize)
            {
                // True cuts long text with an ellipsis at the end; false switches to marquee
                // scrolling.
                if (ellipsize)
                {
                    Ellipsize = TextUtils.TruncateAt.End;
                }
                else
                {
                    Ellipsize = TextUtils.TruncateAt.Marquee;
                }
            }

            public override TextUtils.TruncateAt Ellipsize
            {
                get
                {
                    return base.Ellipsize;
                }
                set
                {
                    base.Ellipsize = value;
                }
            }
        }
    }
}
