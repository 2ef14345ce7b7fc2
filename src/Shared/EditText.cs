/*
 * Wraps a native Android edit box in the shared View model, mapping text, size, colours,
 * alignment, input type, focus and selection background onto a private AndroidEditText subclass
 * stored as AndroidView. The native text, focus and editor-action listeners are added when the
 * native view is attached to a window and removed when it is detached. As a result,
 * TextChangeEventHandler, FoucsChanged and EditorEnterAction fire only while the box is on screen.
 * Gaining focus updates the static Instance, and the inner class writes the focused box's screen
 * bottom to a static field read through FocusBottom. Delete key presses reach KeyEventAction
 * straight from the inner class's key handler.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;

namespace Shared
{
    public class EditText : View
    {
        /// <summary>
        /// Called with this wrapper and a FocusEventArgs whose Focus is true on gain and false on
        /// loss. It fires only while the native listeners are attached.
        /// </summary>
        public Action<View, FocusEventArgs> FoucsChanged;
        /// <summary>
        /// Holds the most recently constructed or focused EditText.
        /// </summary>
        public static EditText Instance;
        /// <summary>
        /// Typed view of the base AndroidView. The getter uses "as", so it yields null if
        /// AndroidView holds anything other than an AndroidEditText.
        /// </summary>
        private AndroidEditText currentAndroidEditText
        {
            get { return AndroidView as AndroidEditText; }
            set { AndroidView = value; }
        }

        /// <summary>
        /// Backing value for the TextAlignment getter. It reaches the native gravity only when the
        /// TextAlignment setter runs.
        /// </summary>
        private TextAlignment textAlignment = TextAlignment.Center;
        /// <summary>
        /// Raised from AndroidEditText.OnKeyDown with the string "Del" on a delete key-down. It
        /// does not depend on the attach and detach listeners.
        /// </summary>
        public Action<View, string> KeyEventAction;
        /// <summary>
        /// Raised after the soft keyboard is hidden, for the IME actions Send, Done, Next and
        /// Search, or for Enter pressed down.
        /// </summary>
        public Action<View> EditorEnterAction;
        /// <summary>
        /// Receives the native event's text converted to a string after each change.
        /// </summary>
        public Action<View, string> TextChangeEventHandler;

        /// <summary>
        /// The native view must exist before TextSize is set, because the setter writes into it.
        /// The window listeners are hooked last, so the remaining listeners are added only once the
        /// view is on screen.
        /// </summary>
        public EditText()
        {
            // Each construction replaces the static Instance; a later focus gain by another box
            // replaces it again.
            Instance = this;
            currentAndroidEditText = new AndroidEditText(Application.Activity,this);
            TextSize = Application.FontSize;
            currentAndroidEditText.ViewAttachedToWindow += CurrentAndroidEditText_ViewAttachedToWindow;
            currentAndroidEditText.ViewDetachedFromWindow += CurrentAndroidEditText_ViewDetachedFromWindow;


        }

        void CurrentAndroidEditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            TextChangeEventHandler?.Invoke(this, e.Text.ToString());
        }

        private void CurrentAndroidEditText_FocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            // Only a gain updates Instance, so losing focus leaves the last focused box in place.
            if (e.HasFocus)
            {
                Instance = this;
            }
            FoucsChanged?.Invoke(this, new FocusEventArgs { Focus = e.HasFocus });
        }

        void CurrentAndroidEditText_EditorAction(object sender, Android.Widget.TextView.EditorActionEventArgs e)
        {
            // The Enter clause requires a key-down, so the key-up of the same press does not raise
            // the callback a second time.
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Send
                || e.ActionId == Android.Views.InputMethods.ImeAction.Done
                || e.ActionId == Android.Views.InputMethods.ImeAction.Next
                || e.ActionId == Android.Views.InputMethods.ImeAction.Search
                || (e.Event != null && e.Event.Action == KeyEventActions.Down && e.Event.KeyCode == Keycode.Enter)
               )
            {
                // The keyboard is closed before the callback runs.
                Application.HideSoftInput();
                EditorEnterAction?.Invoke(this);
            }
        }

        void CurrentAndroidEditText_ViewDetachedFromWindow(object sender, Android.Views.View.ViewDetachedFromWindowEventArgs e)
        {
            // Pairs with the attach handler: each attach adds the three native listeners and each
            // detach removes them.
            ClearAllViewEvent();
        }

        void CurrentAndroidEditText_ViewAttachedToWindow(object sender, Android.Views.View.ViewAttachedToWindowEventArgs e)
        {
            InitAllViewEvent();
        }

        /// <summary>
        /// Runs the base subscriptions first, then adds the text, focus and editor-action handlers
        /// defined in this class.
        /// </summary>
        internal override void InitAllViewEvent()
        {
            base.InitAllViewEvent();
            currentAndroidEditText.TextChanged += CurrentAndroidEditText_TextChanged;
            currentAndroidEditText.FocusChange += CurrentAndroidEditText_FocusChange;
            currentAndroidEditText.EditorAction += CurrentAndroidEditText_EditorAction;
        }

        internal override void ClearAllViewEvent()
        {
            base.ClearAllViewEvent();
            currentAndroidEditText.TextChanged -= CurrentAndroidEditText_TextChanged;
            currentAndroidEditText.FocusChange -= CurrentAndroidEditText_FocusChange;
            currentAndroidEditText.EditorAction -= CurrentAndroidEditText_EditorAction;
        }

        /// <summary>
        /// The getter reports native focus. The setter applies the value to cursor visibility and
        /// both focusable flags, and requests focus by key and by touch. The soft keyboard is
        /// forced open only when the value is true.
        /// </summary>
        public bool Foucs
        {
            get
            {
                return currentAndroidEditText.IsFocused;
            }
            set
            {
                currentAndroidEditText.SetCursorVisible(value);
                currentAndroidEditText.Focusable = value;
                currentAndroidEditText.RequestFocus();
                currentAndroidEditText.FocusableInTouchMode = value;
                currentAndroidEditText.RequestFocusFromTouch();
                if (value)
                {
                    var imm = (Android.Views.InputMethods.InputMethodManager)Application.Activity.GetSystemService(Context.InputMethodService);
                    imm.ShowSoftInput(AndroidView, Android.Views.InputMethods.ShowFlags.Forced);
                }
            }
        }

        public float TextSize
        {
            get
            {
                // Android returns TextSize in raw pixels, but the setter takes sp, so the pixels
                // are turned back into sp.
                return currentAndroidEditText.TextSize / Application.Activity.Resources.DisplayMetrics.ScaledDensity;
            }
            set
            {
                // Sizes are given in sp, so they follow the user's font scale. Example: with
                // ScaledDensity 3, setting 14 makes the native size 42 px, and the getter returns
                // 42 / 3 = 14.
                currentAndroidEditText.SetTextSize(Android.Util.ComplexUnitType.Sp, value);
            }
        }

        public string Text
        {
            get
            {
                return currentAndroidEditText.Text;
            }
            set
            {
                // A null value is stored as an empty string, so the getter never sees a null
                // assignment.
                if (value == null)
                {
                    currentAndroidEditText.Text = "";
                }
                else
                {
                    // Only trailing NUL characters are removed; for example, "abc\0\0" becomes
                    // "abc". NULs elsewhere in the string stay.
                    currentAndroidEditText.Text = value.TrimEnd('\0');
                }
            }
        }
        private int textID;
        /// <summary>
        /// Setting an ID replaces Text with the string Language.StringByID returns for it. A later
        /// direct Text assignment leaves textID unchanged.
        /// </summary>
        public int TextID
        {
            get { return textID; }
            set
            {
                textID = value;
                Text = Language.StringByID(TextID);
            }
        }

        public override bool Enable
        {
            get
            {
                return currentAndroidEditText.Enabled;
            }
            set
            {
                currentAndroidEditText.Enabled = value;
            }
        }

        /// <summary>
        /// Maps straight to the native hint shown while the box is empty.
        /// </summary>
        public string PlaceholderText
        {
            get
            {
                return currentAndroidEditText.Hint;
            }
            set
            {
                currentAndroidEditText.Hint = value;
            }
        }

        private uint placeholderTextColor;
        public uint PlaceholderTextColor
        {
            get { return placeholderTextColor; }
            set
            {
                placeholderTextColor = value;
                // Colours are packed as 0xAARRGGBB. Example: 0xFFEB642C gives alpha 0xFF, red
                // 0xEB, green 0x64, blue 0x2C.
                var red = (byte)((placeholderTextColor / 256 / 256) % 256);
                var green = (byte)((placeholderTextColor / 256) % 256);
                var blue = (byte)(placeholderTextColor % 256);
                var alpha = (byte)((placeholderTextColor / 256 / 256 / 256) % 256);
                currentAndroidEditText.SetHintTextColor(Android.Graphics.Color.Argb(alpha, red, green, blue));
            }
        }

        private bool isNumberKeyboardType;
        /// <summary>
        /// Writes the whole InputType, so it overrides SecureTextEntry and is overridden by it;
        /// whichever is set last wins.
        /// </summary>
        public bool IsNumberKeyboardType
        {
            get { return isNumberKeyboardType; }
            set
            {
                isNumberKeyboardType = value;
                if (value)
                {
                    currentAndroidEditText.InputType = Android.Text.InputTypes.ClassNumber;
                }
                else
                {
                    currentAndroidEditText.InputType = Android.Text.InputTypes.ClassText;
                }

            }
        }

        /// <summary>
        /// The getter reports true only for the password input type that the setter writes.
        /// </summary>
        public bool SecureTextEntry
        {
            get
            {
                return currentAndroidEditText.InputType == (Android.Text.InputTypes.TextVariationPassword | Android.Text.InputTypes.ClassText);
            }
            set
            {
                if (value)
                {
                    currentAndroidEditText.InputType = Android.Text.InputTypes.TextVariationPassword | Android.Text.InputTypes.ClassText;
                }
                else
                {
                    currentAndroidEditText.InputType = Android.Text.InputTypes.TextVariationVisiblePassword | Android.Text.InputTypes.ClassText;
                }
            }
        }
        private bool isSelected;
        /// <summary>
        /// Stores the flag and, when refreshing is allowed, repaints the background. Without an
        /// image path it repaints from the matching colour. With an image path it calls
        /// Background(path) and falls back to BackgroundColor when that returns false.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                // While refreshing is off, only the flag is kept; Refresh reapplies it later.
                if (!IsCanRefresh)
                    return;
                
                if (isSelected)
                {
                    if (SelectedImagePath == null)
                    {
                        // Assigning the property to itself reruns its setter, which repaints the
                        // drawable.
                        SelectedBackgroundColor = SelectedBackgroundColor;
                    }
                    else
                    {
                        if (!Background(SelectedImagePath))
                        {
                            BackgroundColor = BackgroundColor;
                        }
                    }
                }
                else
                {
                    if (UnSelectedImagePath == null)
                    {
                        BackgroundColor = BackgroundColor;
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
        }

        private uint selectedBackgroundColor;
        /// <summary>
        /// Paints immediately, whatever IsSelected is. The background becomes a GradientDrawable
        /// with rounded corners from Radius in dp, a stroke from BorderWidth and BorderColor, and a
        /// fill from this colour.
        /// </summary>
        public uint SelectedBackgroundColor
        {
            get { return selectedBackgroundColor; }
            set
            {
                selectedBackgroundColor = value;
                // The exact-type check means any other drawable, including a GradientDrawable
                // subclass, is replaced by a new GradientDrawable.
                if (AndroidView.Background == null || AndroidView.Background.GetType() != typeof(Android.Graphics.Drawables.GradientDrawable))
                {
                    AndroidView.Background = new Android.Graphics.Drawables.GradientDrawable();
                }
                var drawable = (Android.Graphics.Drawables.GradientDrawable)AndroidView.Background;
                // Radius is converted from dp to px, while BorderWidth is passed to SetStroke as
                // it stands after the int cast.
                drawable.SetCornerRadius(DensityUtil.Dip2Px(Radius));
                var red = (byte)((BorderColor / 256 / 256) % 256);
                var green = (byte)((BorderColor / 256) % 256);
                var blue = (byte)(BorderColor % 256);
                var alpha = (byte)((BorderColor / 256 / 256 / 256) % 256);
                drawable.SetStroke((int)BorderWidth, Color.Argb(alpha, red, green, blue));
                red = (byte)((selectedBackgroundColor / 256 / 256) % 256);
                green = (byte)((selectedBackgroundColor / 256) % 256);
                blue = (byte)(selectedBackgroundColor % 256);
                alpha = (byte)((selectedBackgroundColor / 256 / 256 / 256) % 256);
                drawable.SetColor(Color.Argb(alpha, red, green, blue).ToArgb());
            }
        }

        /// <summary>
        /// After the base refresh, reassigning IsSelected repaints the background to match the
        /// stored selection state.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            IsSelected = isSelected;
        }

        private uint textColor;
        public uint TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                var red = (byte)((textColor / 256 / 256) % 256);
                var green = (byte)((textColor / 256) % 256);
                var blue = (byte)(textColor % 256);
                var alpha = (byte)((textColor / 256 / 256 / 256) % 256);
                currentAndroidEditText.SetTextColor(Android.Graphics.Color.Argb(alpha, red, green, blue));
            }
        }

        /// <summary>
        /// Shared by all instances. It holds the bottom stored on the most recent focus gain, and
        /// becomes 0 after a focus loss.
        /// </summary>
        public static int FocusBottom
        {
            get
            {
                return AndroidEditText.Bottom;
            }
        }

        /// <summary>
        /// Nine alignments map to native gravity flags. Any other value is stored but leaves the
        /// native gravity as it was.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                switch (value)
                {
                    case TextAlignment.TopLeft:
                        currentAndroidEditText.Gravity = GravityFlags.Top | GravityFlags.Left;
                        break;
                    case TextAlignment.TopCenter:
                        currentAndroidEditText.Gravity = GravityFlags.Top | GravityFlags.CenterHorizontal;
                        break;
                    case TextAlignment.TopRight:
                        currentAndroidEditText.Gravity = GravityFlags.Top | GravityFlags.Right;
                        break;
                    case TextAlignment.CenterLeft:
                        currentAndroidEditText.Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
                        break;
                    case TextAlignment.Center:
                        currentAndroidEditText.Gravity = GravityFlags.Center;
                        break;
                    case TextAlignment.CenterRight:
                        currentAndroidEditText.Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
                        break;
                    case TextAlignment.BottomLeft:
                        currentAndroidEditText.Gravity = GravityFlags.Bottom | GravityFlags.Left;
                        break;
                    case TextAlignment.BottomCenter:
                        currentAndroidEditText.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
                        break;
                    case TextAlignment.BottomRight:
                        currentAndroidEditText.Gravity = GravityFlags.Bottom | GravityFlags.Right;
                        break;
                    default:
                        break;
                }
            }
        }

        public string SelectedImagePath { get; set; }

        public string UnSelectedImagePath { get; set; }
        /// <summary>
        /// The line limit is applied only when switching to multi-line and defaults to 3.
        /// Single-line mode ignores maxLines.
        /// </summary>
        public void SetSingleLine(bool bSingle,int maxLines=3)
        {
            currentAndroidEditText.SetSingleLine(bSingle);
            if (bSingle == false)
            {
                currentAndroidEditText.SetMaxLines(maxLines);
            }
        }

        /// <summary>
        /// 设置光标在最后
        /// </summary>
        public void SetSelectionEnd()
        {
            // Uses the native text length, so an empty box puts the cursor at position 0.
            currentAndroidEditText.SetSelection(currentAndroidEditText.Text.Length);
        }
        /// <summary>
        /// Native subclass that keeps a back-reference to its wrapper so that key presses can be
        /// reported through KeyEventAction.
        /// </summary>
        private class AndroidEditText
            : Android.Widget.EditText
        {
            private EditText editText;
            /// <summary>
            /// Static, so one value is shared by every box; FocusBottom reads it.
            /// </summary>
            public static int Bottom;
            /// <summary>
            /// Sets the starting look of every wrapper until its properties change: white text, no
            /// padding, centred text and a single line.
            /// </summary>
            public AndroidEditText (Android.Content.Context context,EditText editText) : base (context)
            {
                this.SetTextColor(Color.White);
                this.SetPadding(0, 0, 0, 0);
                this.TextAlignment = Android.Views.TextAlignment.Center;
                this.SetSingleLine(true);
                this.editText = editText;
            }

            protected override void OnFocusChanged(bool gainFocus, [Android.Runtime.GeneratedEnum] FocusSearchDirection direction, Rect previouslyFocusedRect)
            {
                base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
                int[] location = new int[2];
                // The screen location is read whether or not focus was gained, but it is stored
                // only on gain. The page's shift for an open keyboard is taken out, so the bottom
                // is the same whichever box had focus before.
                GetLocationOnScreen(location);
                if (gainFocus)
                {
                    // Example: screen y 500, height 60, root frame translated by -200 gives 500 +
                    // 60 - (-200) = 760. A missing root frame counts as no translation.
                    Bottom = location[1] + this.Height - (int)(Application.RootFrameLayout?.TranslationY ?? 0);
                    return;
                }
                // Any focus loss resets the shared bottom to 0.
                Bottom = 0;
            }

            public override bool OnKeyDown([Android.Runtime.GeneratedEnum]Keycode keyCode, KeyEvent e)
            {
                // Only the key-down of Del is reported. The base handler still runs, so the
                // character is deleted as usual.
                if (e != null && e.KeyCode == Keycode.Del && e.Action == KeyEventActions.Down)
                {
                    editText?.KeyEventAction?.Invoke(editText, "Del");

                }
                return base.OnKeyDown(keyCode, e);
            }
        }
    }
}
