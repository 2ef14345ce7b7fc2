/*
 * Wraps an Android EditText in the shared View model, exposing text, colours, alignment, focus,
 * password mode and selection styling as properties that write straight to the native field. The
 * native listeners for text changes, focus changes and editor actions are attached only while the
 * view is in a window. The attach and detach handlers call InitAllViewEvent and ClearAllViewEvent,
 * which add and remove those listeners in pairs. The listeners forward into the public Action
 * fields with this wrapper as the sender. Colours are 0xAARRGGBB unsigned integers split into
 * channels before use, and the selected state is stored and repainted through Refresh. A nested
 * EditText subclass records where the focused field's bottom edge sits on screen and reports
 * Delete key presses.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidApp = Android.App.Application;

namespace Shared
{
    public class EditTextView : View
    {
        /// <summary>
        /// Holds the most recently constructed instance; each new EditTextView overwrites it.
        /// </summary>
        public static EditTextView Instance;
        private int _MaxLength = 1000;

        public Action<View, FocusEventArgs> FoucsChanged;

        public Action<View, string> KeyEventAction;

        public Action<View> EditorEnterAction;

        /// <summary>
        /// Starts as Center, while the native field's constructor sets top-left gravity. The getter
        /// therefore reports Center until the setter is used.
        /// </summary>
        TextAlignment textAlignment = Shared.TextAlignment.Center;

        int textID;
        uint placeholderTextColor;
        bool isSelected;
        uint selectedBackgroundColor;
        uint textColor;

        /// <summary>
        /// The native field is stored in the base AndroidView. The as cast returns null if
        /// AndroidView is replaced by another view type.
        /// </summary>
        AndroidEditText currentAndroidEditText { get { return AndroidView as AndroidEditText; } set { AndroidView = value; } }
        public Action<View, string> TextChangeEventHandler;

        public EditTextView()
        {
            Instance = this;
            currentAndroidEditText = new AndroidEditText(Application.Activity, this);
            // 14 is in sp and goes through the TextSize setter, which applies it to the native
            // field.
            TextSize = 14;

            // Native listeners are added only on attach, so text, focus and editor callbacks do
            // not fire for a field that is not in a window.
            this.AndroidView.ViewAttachedToWindow += CurrentAndroidEditText_ViewAttachedToWindow;
            this.AndroidView.ViewDetachedFromWindow += CurrentAndroidEditText_ViewDetachedFromWindow;
        }

        private void CurrentAndroidEditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // e.Text is the field's new text, passed on as a string.
            TextChangeEventHandler?.Invoke(this, e.Text.ToString());
        }

        private void CurrentAndroidEditText_FocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            FoucsChanged?.Invoke(this, new Shared.FocusEventArgs
            {
                Focus = e.HasFocus
            });
        }

        private void CurrentAndroidEditText_ViewDetachedFromWindow(object sender, Android.Views.View.ViewDetachedFromWindowEventArgs e)
        {
            ClearAllViewEvent();
        }

        private void CurrentAndroidEditText_ViewAttachedToWindow(object sender, Android.Views.View.ViewAttachedToWindowEventArgs e)
        {

            InitAllViewEvent();
        }

        /// <summary>
        /// Calls base first, then adds each of the three native handlers once. ClearAllViewEvent
        /// removes the same three, so every attach must be matched by a detach to avoid duplicate
        /// callbacks.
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

        private void CurrentAndroidEditText_EditorAction(object sender, Android.Widget.TextView.EditorActionEventArgs e)
        {
            // Only the Done action reaches EditorEnterAction; Next, Go, Search and other IME
            // actions are ignored here.
            if (e.ActionId == ImeAction.Done)
            {
                EditorEnterAction?.Invoke(this);
            }
        }

        public bool Foucs { get => currentAndroidEditText.IsFocused;
            set {
                // Both focusable flags follow value, and focus is requested both normally and from
                // touch. The keyboard is forced open only when value is true.
                currentAndroidEditText.Focusable = value;
                currentAndroidEditText.RequestFocus();
                currentAndroidEditText.FocusableInTouchMode = value;
                currentAndroidEditText.RequestFocusFromTouch();
                if (value)
                {
                    (Application.Activity.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager).ShowSoftInput(AndroidView, ShowFlags.Forced);
                }
            
            }  }

        /// <summary>
        /// Android reports the size in pixels, so the getter divides by the scaled density. At a
        /// scaled density of 3, 14 sp is 42 px, which is returned as 42 / 3 = 14.
        /// </summary>
        public float TextSize { get => currentAndroidEditText.TextSize / Application.Activity.Resources.DisplayMetrics.ScaledDensity;
            set {  currentAndroidEditText.SetTextSize(ComplexUnitType.Sp, value); }
        }

        public string Text
        {
            get => currentAndroidEditText.Text; set
            {
                // Null becomes an empty string, and trailing NUL characters are trimmed, so
                // "abc\0\0" is shown as "abc".
                if (value == null)
                {
                    currentAndroidEditText.Text = "";
                }
                else
                {
                    currentAndroidEditText.Text = value.TrimEnd('\0');
                }
            }
        }

        public int TextID
        {
            get { return textID; }
            set
            {
                textID = value;
                // Setting the id also replaces the current text with the string looked up for that
                // id.
                Text = Language.StringByID(TextID);
            }
        }

        public int MaxLength
        {
            get { return _MaxLength; }
            set { _MaxLength = value; }
        }

        public override bool Enable { get => currentAndroidEditText.Enabled; set => currentAndroidEditText.Enabled = value; }

        public string PlaceholderText
        {
            get => currentAndroidEditText.Hint;
            set => currentAndroidEditText.Hint = value;
        }

        public uint PlaceholderTextColor
        {
            get
            {
                return placeholderTextColor;
            }
            set
            {
                // The raw value is kept for the getter, and the channels go to the hint colour;
                // for example, 0x80FFFFFF gives white at about half alpha.
                placeholderTextColor = value;
                { 
                var r = (byte)((placeholderTextColor / 256 / 256) % 256);
                var g = (byte)((placeholderTextColor / 256) % 256);
                var b = (byte)((placeholderTextColor) % 256);
                var a = (byte)((placeholderTextColor / 256 / 256 / 256) % 256);
                    currentAndroidEditText.SetHintTextColor(Android.Graphics.Color.Argb(a, r, g, b));
                }
            }
        }

        public bool SecureTextEntry
        {
            // Only the password text type that the setter writes counts as secure.
            get => currentAndroidEditText.InputType == (InputTypes.ClassText | InputTypes.TextVariationPassword);
            set
            {
                if (value)
                {
                    currentAndroidEditText.InputType = InputTypes.ClassText |
                                                InputTypes.TextVariationPassword;
                }
                else
                {
                    // Turning secure entry off keeps the text class but uses the visible-password
                    // variation rather than plain text input.
                    currentAndroidEditText.InputType = InputTypes.ClassText |
                                                InputTypes.TextVariationVisiblePassword;
                }
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                // The value is stored first, so when refreshing is blocked it is still applied
                // later by Refresh.
                if (!IsCanRefresh)
                    return;
                if (isSelected)
                {
                    if (SelectedImagePath == null)
                    {
                        // Assigning the property to itself reruns its setter, which repaints the
                        // selected colour.
                        SelectedBackgroundColor = SelectedBackgroundColor;
                    }
                    else
                    {
                        if (!Background(SelectedImagePath))
                        {
                            // If the selected image cannot be applied, the unselected
                            // BackgroundColor is used, not SelectedBackgroundColor.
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

        public uint SelectedBackgroundColor
        {
            get
            {
                return selectedBackgroundColor;
            }
            set
            {
                selectedBackgroundColor = value;
                // Any background that is not exactly a GradientDrawable, including a subclass or
                // an image drawable, is replaced so that radius, stroke and fill can be set on it.
                if (this.AndroidView.Background == null || this.AndroidView.Background.GetType() != typeof(Android.Graphics.Drawables.GradientDrawable))
                {
                    this.AndroidView.Background = new Android.Graphics.Drawables.GradientDrawable();
                }
                var drawable = (Android.Graphics.Drawables.GradientDrawable)this.AndroidView.Background;
                // Radius is converted from dip to pixels, while BorderWidth is passed to SetStroke
                // as a plain int with no conversion.
                drawable.SetCornerRadius(DensityUtil.Dip2Px(Radius));
                {
                    var r = (byte)((BorderColor / 256 / 256) % 256);
                    var g = (byte)((BorderColor / 256) % 256);
                    var b = (byte)((BorderColor) % 256);
                    var a = (byte)((BorderColor / 256 / 256 / 256) % 256);
                    drawable.SetStroke((int)BorderWidth, Android.Graphics.Color.Argb(a, r, g, b));
                }
                {
                    var r = (byte)((selectedBackgroundColor / 256 / 256) % 256);
                    var g = (byte)((selectedBackgroundColor / 256) % 256);
                    var b = (byte)((selectedBackgroundColor) % 256);
                    var a = (byte)((selectedBackgroundColor / 256 / 256 / 256) % 256);
                    drawable.SetColor(Android.Graphics.Color.Argb(a, r, g, b).ToArgb());
                }
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            // Reapplies the stored selection after the base refresh, so the selected or unselected
            // background is set last.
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
                {
                    var r = (byte)((textColor / 256 / 256) % 256);
                    var g = (byte)((textColor / 256) % 256);
                    var b = (byte)((textColor) % 256);
                    var a = (byte)((textColor / 256 / 256 / 256) % 256);
                    this.currentAndroidEditText.SetTextColor(Android.Graphics.Color.Argb(a, r, g, b));
                }
            }
        }

        public static int FocusBottom
        {
            get
            {
                // Returns the screen y of the bottom edge that the nested field records when it
                // gains focus, or 0 after a field loses focus. The value is shared by all
                // instances because it is static.
                return AndroidEditText.Bottom;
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
                // Each case sets vertical and horizontal gravity together. A value outside these
                // cases is stored but leaves the gravity unchanged.
                switch (value)
                {
                    case Shared.TextAlignment.TopLeft:
                        currentAndroidEditText.Gravity = GravityFlags.Top |
                                             GravityFlags.Left;
                        break;
                    case Shared.TextAlignment.TopCenter:
                        currentAndroidEditText.Gravity = GravityFlags.Top |
                                             GravityFlags.CenterHorizontal;
                        break;
                    case Shared.TextAlignment.TopRight:
                        currentAndroidEditText.Gravity = GravityFlags.Top |
                                             GravityFlags.Right;
                        break;
                    case Shared.TextAlignment.CenterLeft:
                        currentAndroidEditText.Gravity = GravityFlags.CenterVertical |
                                             GravityFlags.Left;
                        break;
                    case Shared.TextAlignment.Center:
                        currentAndroidEditText.Gravity = GravityFlags.Center;
                        break;
                    case Shared.TextAlignment.CenterRight:
                        currentAndroidEditText.Gravity = GravityFlags.CenterVertical |
                                             GravityFlags.Right;
                        break;
                    case Shared.TextAlignment.BottomLeft:
                        currentAndroidEditText.Gravity = GravityFlags.Bottom |
                                             GravityFlags.Left;
                        break;
                    case Shared.TextAlignment.BottomCenter:
                        currentAndroidEditText.Gravity = GravityFlags.Bottom |
                                             GravityFlags.CenterHorizontal;
                        break;
                    case Shared.TextAlignment.BottomRight:
                        currentAndroidEditText.Gravity = GravityFlags.Bottom |
                                             GravityFlags.Right;
                        break;
                    default:
                        break;
                }
            }
        }

        public string SelectedImagePath { get; set; }

        public string UnSelectedImagePath { get; set; }

        /// <summary>
        /// maxLines is only applied to multi-line fields; without it they have no line limit.
        /// </summary>
        public void SetSingleLine(bool bSingle, int maxLines = int.MaxValue)
        {
            currentAndroidEditText.SetSingleLine(bSingle);
            if (!bSingle)
                currentAndroidEditText.SetMaxLines(maxLines);
                
        }
        public void InitIosPlaceholderUILabelWithHeight(int mHeight)
        {

        }

        public void HideSoftInput()
        {
	        // Hides the keyboard using this field's window; if no instance exists it toggles the
	        // keyboard instead.
	        var inputMethodManager = Application.Activity.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
            if (Instance != null)
                inputMethodManager.HideSoftInputFromWindow(AndroidView.WindowToken, HideSoftInputFlags.None);
            else
                inputMethodManager.ToggleSoftInput(0, HideSoftInputFlags.NotAlways);

        }

        public void SetSelectionEnd()
        {
            // Puts the caret after the last character; for "abc" the selection index is 3.
            currentAndroidEditText.SetSelection(currentAndroidEditText.Text.Length);
        }

        class AndroidEditText : Android.Widget.EditText
        {
            EditTextView editText;
            /// <summary>
            /// Static, so it holds one value for all fields, and the latest focus change from any
            /// of them decides it.
            /// </summary>
            public static int Bottom;

            public AndroidEditText(global::Android.Content.Context context, EditTextView editText) : base(context)

            {
                this.SetTextColor(Android.Graphics.Color.White);
                this.SetPadding(10, 10, 10, 10);
                // Gravity text alignment makes the Gravity flags below control where the text
                // sits.
                this.TextAlignment = Android.Views.TextAlignment.Gravity;
                this.Gravity = GravityFlags.Left | GravityFlags.Top;
                this.SetSingleLine(false);
                this.editText = editText;
            }

            protected override void OnFocusChanged(bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Rect previouslyFocusedRect)
            {
                base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);

                int[] location = new int[2];

                GetLocationOnScreen(location);
                if (gainFocus)
                {
                    // location[1] is the top edge on screen. With a top of 500 and a height of
                    // 120, Bottom becomes 620.
                    Bottom = location[1] + Height;
                }
                else
                {
                    Bottom = 0;
                }
            }

            public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
            {
                // Del is reported before the base handler deletes, as EditText does.
                if (e != null && e.KeyCode == Keycode.Del && e.Action == KeyEventActions.Down)
                {
                    editText?.KeyEventAction?.Invoke(editText, "Del");
                }
                return base.OnKeyDown(keyCode, e);
            }
        }
    }
}
