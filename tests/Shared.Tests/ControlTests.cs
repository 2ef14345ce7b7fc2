/*
 * Checks that the shared controls pass their settings to the native Android widgets behind
 * AndroidView, and raise their own events from native taps, drags, keys, editor actions and focus.
 * Every test body goes through Host.Run, so it runs on the thread that launched the activity and
 * any failure is rethrown to xUnit. Host.Show adds a control to the main page and pumps once, so
 * the control is laid out before native values are read. Tests that show a control take it off the
 * page at the end, so the next test starts from the same page.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Xunit;

namespace Shared.Tests
{
    public class ControlTests
    {

        [Fact]
        public void ButtonTextLooksAndTouchesReachTheNativeButton()
        {
            Host.Run(() =>
            {
                // TextID 1 selects the button's text, which the next assert expects to read
                // "Open". Each of the other settings is checked on the native button below.
                var button = Host.Show(new Button { Width = 300, Height = 100, TextID = 1, TextSize = 10, TextColor = 0xFF102030, IsBold = true, IsMoreLines = true, TextAlignment = TextAlignment.CenterLeft, Padding = new Padding(1, 2, 3, 4) });
                var native = (Android.Widget.Button)button.AndroidView;
                Assert.Equal("Open", native.Text);
                // The native size is three times the control's size in these asserts: 10 becomes
                // 30, while the control keeps reporting 10.
                Assert.Equal((30, 10), (native.TextSize, button.TextSize));
                // Colours are unsigned ARGB on the control and signed int on the native side, so
                // the expected value is cast unchecked; 0xFF102030 is negative as an int.
                Assert.Equal(unchecked((int)0xFF102030), native.CurrentTextColor);
                Assert.True(native.Typeface.IsBold);
                // IsMoreLines lifts the line limit, which the native widget shows as int.MaxValue.
                Assert.Equal(int.MaxValue, native.MaxLines);
                Assert.Equal(GravityFlags.CenterVertical | GravityFlags.Left, native.Gravity);
                // Padding(1, 2, 3, 4) lands as left 2, top 1, right 4, bottom 3, so the
                // constructor's order maps to top, left, bottom, right.
                Assert.Equal((2, 1, 4, 3), (native.PaddingLeft, native.PaddingTop, native.PaddingRight, native.PaddingBottom));
                // The expected width is 4 × 30: the length of "Open" times the native text size.
                Assert.Equal(4 * 30, button.GetTextWidth());

                int ups = 0;
                button.MouseUpEventHandler += (s, e) => ups++;
                // A native tap on the middle of the button must come back as exactly one
                // MouseUpEventHandler call.
                Host.Tap(native);
                Assert.Equal(1, ups);
                button.RemoveFromParent();
            });
        }

        [Fact]
        public void ButtonFontComesFromAnAssetAndAMissingOneKeepsTheOld()
        {
            Host.Run(() =>
            {
                // AssetsPath is process-wide, so the old value is saved. It is put back before the
                // asserts, so a failing assert cannot leave later tests reading the temporary
                // folder.
                string assets = ActivityThread.AssetsPath;
                ActivityThread.AssetsPath = Path.Combine(Host.Folder, "fonts-assets");
                // The font file is created under the temporary assets folder so that FontName can
                // resolve it by its relative path.
                Directory.CreateDirectory(Path.Combine(ActivityThread.AssetsPath, "Fonts"));
                File.WriteAllBytes(Path.Combine(ActivityThread.AssetsPath, "Fonts", "Round.ttf"), new byte[] { 0, 1, 0, 0 });
                var button = new Button { FontName = "Fonts/Round.ttf" };
                var typeface = ((Android.Widget.Button)button.AndroidView).Typeface;
                // Setting a name with no file behind it must leave both FontName and the native
                // typeface as they were.
                button.FontName = "Fonts/Missing.ttf";
                ActivityThread.AssetsPath = assets;
                Assert.Equal("Fonts/Round.ttf", button.FontName);
                Assert.Same(typeface, ((Android.Widget.Button)button.AndroidView).Typeface);
                // The loaded typeface differs from the default one, which shows that the first
                // FontName did take effect.
                Assert.NotSame(Android.Graphics.Typeface.Default, typeface);
            });
        }

        [Fact]
        public void ASelectedButtonSwapsItsBackgroundAndTextColour()
        {
            Host.Run(() =>
            {
                var button = Host.Show(new Button { Width = 100, Height = 100, BackgroundColor = 0xFF000000, SelectedBackgroundColor = 0xFFFF0000, TextColor = 0xFF111111, SelectedTextColor = 0xFF222222 });
                var native = (Android.Widget.Button)button.AndroidView;
                // Selecting makes SelectedBackgroundColor the fill of the native GradientDrawable
                // and SelectedTextColor the text colour.
                button.IsSelected = true;
                Assert.Equal(unchecked((int)0xFFFF0000), ((GradientDrawable)native.Background).FillColor);
                Assert.Equal(unchecked((int)0xFF222222), native.CurrentTextColor);

                // With UnSelectedImagePath set, leaving the selected state gives a bitmap
                // background instead of the plain BackgroundColor fill. The text colour still goes
                // back to TextColor.
                button.UnSelectedImagePath = "Phone/Logo.png";
                button.IsSelected = false;
                Assert.IsType<BitmapDrawable>(native.Background);
                Assert.Equal(unchecked((int)0xFF111111), native.CurrentTextColor);
                button.RemoveFromParent();
            });
        }

        [Fact]
        public void TextViewSetsOnlyChangedTextAndPassesTouchesOn()
        {
            Host.Run(() =>
            {
                // 0x80FFFFFF has alpha 0x80, so this also checks that a half-transparent colour
                // survives the unchecked cast.
                var label = Host.Show(new TextView { Width = 200, Height = 60, TextSize = 12, TextColor = 0x80FFFFFF, IsMoreLines = true });
                var native = (Android.Widget.TextView)label.AndroidView;
                int changes = 0;
                native.TextChanged += (s, e) => changes++;
                // TextID is set first and Text then overrides it. Only one native TextChanged is
                // counted, so the two settings together write the native text once.
                label.TextID = 2;
                label.Text = "Welcome";
                Assert.Equal(("Welcome", 1), (native.Text, changes));
                // The 12 set on the control reads 36 natively, the same factor of three as for the
                // button.
                Assert.Equal((36f, 12f, unchecked((int)0x80FFFFFF), int.MaxValue), (native.TextSize, label.TextSize, native.CurrentTextColor, native.MaxLines));

                var seen = new List<string>();
                label.MouseDownEventHandler += (s, e) => seen.Add($"down {e.X},{e.Y}");
                label.MouseMoveEventHandler += (s, e) => seen.Add($"move {e.X},{e.Y}");
                label.MouseUpEventHandler += (s, e) => seen.Add($"up {e.X},{e.Y}");
                // The tap lands on the middle of the 200 × 60 label, so both events carry 100,30
                // in the label's own coordinates, and a plain tap gives no move.
                Host.Tap(native);
                Assert.Equal(new[] { "down 100,30", "up 100,30" }, seen);
                seen.Clear();
                // Dragging from x 10 to x 50 yields twelve events: one down, ten moves of 4 pixels
                // each (the first at 14), and one up at 50.
                Host.Drag(label, 10, 30, 50, 30);
                Assert.Equal(12, seen.Count);
                Assert.Equal(("down 10,30", "move 14,30", "up 50,30"), (seen[0], seen[1], seen[11]));
                label.RemoveFromParent();
            });
        }

        [Fact]
        public void EditTextKeepsTextHintAndInputTypeAndReportsTypingAndFocus()
        {
            Host.Run(() =>
            {
                // SecureTextEntry shows up natively as the password variation of the text class.
                var input = Host.Show(new EditText { Width = 300, Height = 80, PlaceholderText = "Name", PlaceholderTextColor = 0xFFEB642C, SecureTextEntry = true });
                var native = (Android.Widget.EditText)input.AndroidView;
                Assert.Equal(("Name", unchecked((int)0xFFEB642C)), (native.Hint, native.CurrentHintTextColor));
                Assert.Equal(InputTypes.ClassText | InputTypes.TextVariationPassword, native.InputType);
                // The number keyboard replaces the input type entirely. Switching back gives plain
                // text, without the password flag seen before.
                input.IsNumberKeyboardType = true;
                Assert.Equal(InputTypes.ClassNumber, native.InputType);
                input.IsNumberKeyboardType = false;
                Assert.Equal(InputTypes.ClassText, native.InputType);
                // A control given no TextSize uses Application.FontSize.
                Assert.Equal(Application.FontSize, input.TextSize);

                // Null reads back as an empty string, and trailing NUL characters are cut off.
                input.Text = null;
                Assert.Equal("", input.Text);
                input.Text = "abc\0\0";
                Assert.Equal("abc", input.Text);

                var typed = new List<string>();
                var focus = new List<bool>();
                input.TextChangeEventHandler += (view, text) => typed.Add(text);
                input.FoucsChanged += (view, e) => focus.Add(e.Focus);
                // Typing is simulated by setting the native text, which must reach
                // TextChangeEventHandler with the new text.
                native.Text = "abcd";
                // The flag is cleared first, so the next asserts show that focusing itself opened
                // the soft keyboard.
                ActivityThread.SoftKeyboardShown = false;
                input.Foucs = true;
                Assert.True(native.IsFocused);
                Assert.True(ActivityThread.SoftKeyboardShown);
                // A focused EditText is published as EditText.Instance, and FocusBottom records
                // where its bottom edge sits on screen.
                Assert.Same(input, EditText.Instance);
                // 48 is the BaseActivity.TopMargin set in Host; the input's Y and its height of 80
                // are added to it.
                Assert.Equal(48 + input.Y + 80, EditText.FocusBottom);
                input.Foucs = false;
                Assert.False(native.IsFocused);
                // Losing focus resets FocusBottom to 0. FoucsChanged fires once for each change:
                // true, then false.
                Assert.Equal(0, EditText.FocusBottom);
                Assert.Equal(new[] { "abcd" }, typed);
                Assert.Equal(new[] { true, false }, focus);
                input.RemoveFromParent();
            });
        }

        [Fact]
        public void EditTextEnterActionsHideTheKeyboardAndDeleteIsReported()
        {
            Host.Run(() =>
            {
                var input = Host.Show(new EditText { Width = 300, Height = 80, Text = "ab" });
                var native = (Android.Widget.EditText)input.AndroidView;
                int enters = 0;
                var keys = new List<string>();
                input.EditorEnterAction += view => enters++;
                // Each key is logged together with the text as the handler sees it, so the log
                // shows whether the deletion had already happened.
                input.KeyEventAction += (view, key) => keys.Add(key + " " + input.Text);
                input.Foucs = true;
                // The caret goes after "ab", so Del removes the "b".
                native.SetSelection(2);

                // Done must hide the soft keyboard. Done, Go and the hardware Enter key together
                // raise EditorEnterAction twice, as asserted below.
                native.OnEditorAction(ImeAction.Done);
                Assert.False(ActivityThread.SoftKeyboardShown);
                native.OnEditorAction(ImeAction.Go);
                ActivityThread.Key(Keycode.Enter);
                ActivityThread.Key(Keycode.Del);
                Assert.Equal(2, enters);
                // Only Del reaches KeyEventAction. Its handler still sees "ab", and the deletion
                // then leaves "a".
                Assert.Equal(new[] { "Del ab" }, keys);
                Assert.Equal("a", input.Text);
                input.RemoveFromParent();
            });
        }

        [Fact]
        public void EditTextViewIsAMultiLineInputThatHidesItsKeyboard()
        {
            Host.Run(() =>
            {
                // Text is set to null at creation, and the control is still expected to show its
                // placeholder as the native hint and to accept the native text set below.
                var input = Host.Show(new EditTextView { Width = 400, Height = 300, PlaceholderText = "Notes", Text = null });
                var native = (Android.Widget.EditText)input.AndroidView;
                var typed = new List<string>();
                input.TextChangeEventHandler += (view, text) => typed.Add(text);
                native.Text = "line 1\nline 2";
                // The multi-line input has no line limit and a default text size of 14.
                Assert.Equal(("Notes", int.MaxValue, 14f), (native.Hint, native.MaxLines, input.TextSize));
                // SetSingleLine(false) keeps the line limit lifted.
                input.SetSingleLine(false);
                Assert.Equal(int.MaxValue, native.MaxLines);
                Assert.Equal(new[] { "line 1\nline 2" }, typed);

                input.Foucs = true;
                Assert.True(native.IsFocused);
                // HideSoftInput closes the keyboard while the focus checked above stays put.
                input.HideSoftInput();
                Assert.False(ActivityThread.SoftKeyboardShown);

                var keys = new List<string>();
                input.KeyEventAction += (view, key) => keys.Add(key + " " + input.Text);
                input.EditorEnterAction += view => keys.Add("enter");
                // With the caret at the end, Del removes the trailing "2".
                native.SetSelection(native.Text.Length);
                ActivityThread.Key(Keycode.Del);
                native.OnEditorAction(ImeAction.Done);
                // The key log shows the text before the deletion. For this control Done raises
                // EditorEnterAction as well.
                Assert.Equal(new[] { "Del line 1\nline 2", "enter" }, keys);
                Assert.Equal("line 1\nline ", input.Text);
                input.RemoveFromParent();
            });
        }

        [Fact]
        public void ImageViewLoadsAFileOrBytesAndKeepsItsCorners()
        {
            Host.Run(() =>
            {
                // Radius 6 gives round corners. Loading from ImagePath must leave no descriptor
                // open on the file, which Host.OpenHandles counts through /proc/self/fd.
                var image = Host.Show(new ImageView { Width = 64, Height = 64, ImagePath = "Phone/Logo.png", Radius = 6 });
                var native = (Android.Widget.ImageView)image.AndroidView;
                Assert.Equal(0, Host.OpenHandles(Application.RootPath + "Phone/Logo.png"));
                // A pixel inside the bitmap is compared with a colour from the asset, to show that
                // the file was decoded into the native drawable.
                Assert.Equal(unchecked((int)0xFFF06020), ((BitmapDrawable)native.Drawable).Bitmap.GetPixel(7, 7));
                Assert.Equal(6u, image.Radius);

                // Raw bytes of the same asset replace the image; the decoded bitmap is 8 pixels
                // wide.
                image.ImageBytes = File.ReadAllBytes(Path.Combine(ActivityThread.AssetsPath, "Phone", "Logo.png"));
                Assert.Equal(8, ((BitmapDrawable)native.Drawable).Bitmap.Width);
                // SetCornerWithSameRadius(4, 2) switches on the separate-radius mode. The first
                // argument lands in mAloneRadius and the second in mRadiusId.
                image.SetCornerWithSameRadius(4, 2);
                Assert.Equal((true, 2, 4f), (image.IsSetAloneRadius, image.mRadiusId, image.mAloneRadius));
                image.RemoveFromParent();
            });
        }

        [Fact]
        public void ASpinnerOpensItsRowsAndAPickedRowBecomesItsText()
        {
            Host.Run(() =>
            {
                var picked = new List<int>();
                // A spinner with no entries must not open anything when tapped, so the root layout
                // keeps its child count.
                var empty = Host.Show(new Spinner { Width = 200, Height = 80 });
                int children = Application.RootFrameLayout.ChildCount;
                Host.Tap(empty.AndroidView);
                Assert.Equal(children, Application.RootFrameLayout.ChildCount);

                var spinner = Host.Show(new Spinner { Width = 200, Height = 80, AdapterStr = new[] { "Low", "Middle", "High" } });
                spinner.SelectedItemChanged += (view, row) => picked.Add(row);
                // Setting CurrentRow from code updates Text to "High" without raising
                // SelectedItemChanged: picked later holds only the tapped row.
                spinner.CurrentRow = 2;
                Assert.Equal("High", spinner.Text);
                children = Application.RootFrameLayout.ChildCount;
                Host.Tap(spinner.AndroidView);
                // The tap appends a ScrollView to the root layout right after the existing
                // children. The second child of its first child holds the rows.
                var list = (Android.Widget.ScrollView)Application.RootFrameLayout.GetChildAt(children);
                var rows = (Android.Views.ViewGroup)((Android.Views.ViewGroup)list.GetChildAt(0)).GetChildAt(1);
                // Three entries give five child views in the row container, and tapping child 2
                // picks entry 1.
                Assert.Equal(5, rows.ChildCount);
                Host.Tap(rows.GetChildAt(2));
                Assert.Equal(new[] { 1 }, picked);
                Assert.Equal("Middle", spinner.Text);
                // Picking closes the list again, so the root layout is back to its earlier child
                // count.
                Assert.Equal(children, Application.RootFrameLayout.ChildCount);
                empty.RemoveFromParent();
                spinner.RemoveFromParent();
            });
        }

        [Fact]
        public void ADialogShowsCentredOverADimmingLayerAndCloses()
        {
            Host.Run(() =>
            {
                int children = Application.MainPage.ChildrenCount;
                var dialog = new Dialog { Width = 400, Height = 300, BackgroundColor = 0xFFFFFFFF, Radius = 8, BorderWidth = 2 };
                var label = new TextView { Text = "Sure?" };
                // Adding content to the dialog already puts two views on the main page, and they
                // stay hidden until Show.
                dialog.AddChidren(label);
                Assert.Equal(children + 2, Application.MainPage.ChildrenCount);
                Assert.False(Application.MainPage.GetChildren(children).Visible);

                dialog.Show();
                // The dim layer is taken as the last Button on the page, and the content frame as
                // the very last view.
                var dim = Application.MainPage.viewList.OfType<Button>().Last();
                var content = Application.MainPage.viewList.Last();
                Assert.True(dim.Visible && content.Visible);
                // The dialog is centred on a 1080 × 1872 page: X = (1080 − 400) / 2 = 340 and Y =
                // (1872 − 300) / 2 = 786.
                Assert.Equal(((1080 - 400) / 2, (1872 - 300) / 2), (dialog.X, dialog.Y));
                Assert.Equal(unchecked((int)0x88323232), ((GradientDrawable)dim.AndroidView.Background).FillColor);
                Assert.Same(label, ((FrameLayout)content).GetChildren(0));

                // Close takes both added views off the page again.
                dialog.Close();
                Assert.Equal(children, Application.MainPage.ChildrenCount);
            });
        }

        [Fact]
        public void AnAlertReportsWhichButtonWasPressed()
        {
            Host.Run(() =>
            {
                var results = new List<bool>();
                var alert = new Alert("Delete", "Delete the file?", "No", "Yes");
                alert.ResultEventHandler += (a, ok) => results.Add(ok);
                alert.Show();
                var shown = ActivityThread.ShowingDialog;
                // The native dialog carries the title and message and cannot be cancelled by the
                // user.
                Assert.Equal(("Delete", "Delete the file?", false), (shown.Title, shown.Message, shown.Cancelable));
                // Pressing the negative button reports false and closes the native dialog.
                shown.GetButton((int)DialogButtonType.Negative).PerformClick();
                Assert.False(shown.IsShowing);

                // The second Show is answered through the dialog captured at the first Show. Its
                // positive button must still reach this alert and report true.
                alert.Show();
                shown.GetButton((int)DialogButtonType.Positive).PerformClick();
                // An alert with a single button text has no negative button.
                var single = new Alert("Done", "Saved", "OK");
                single.Show();
                Assert.Null(ActivityThread.ShowingDialog.GetButton((int)DialogButtonType.Negative));
                // Dismiss leaves no dialog showing.
                single.Dismiss();
                Assert.Null(ActivityThread.ShowingDialog);
                Assert.Equal(new[] { false, true }, results);
            });
        }

        [Fact]
        public void LoadingCoversThePageWithItsTextAndSwallowsTouches()
        {
            Host.Run(() =>
            {
                int ups = 0;
                var button = Host.Show(new Button { Width = 200, Height = 200 });
                button.MouseUpEventHandler += (s, e) => ups++;
                var loading = Host.Show(new Loading { TextColor = 0xFF00FF00, LodingBackgroundColor = 0xC0102030, TextSize = 20 });
                // Until Start is called the loading view is Gone.
                Assert.Equal(ViewStates.Gone, loading.AndroidView.Visibility);

                loading.Start("Saving");
                // Start is followed by a pump before any native state is read; Hide below is
                // handled the same way.
                ActivityThread.Pump();
                var text = ((MyLoading)loading.AndroidView).textView;
                // The control's size 20 reads 60 natively, and the background colour goes on the
                // text view's parent.
                Assert.Equal(("Saving", unchecked((int)0xFF00FF00), 60f, 20f), (text.Text, text.CurrentTextColor, text.TextSize, loading.TextSize));
                Assert.Equal(unchecked((int)0xC0102030), ((GradientDrawable)((Android.Views.View)text.Parent).Background).FillColor);
                // While the loading view is up, a tap on the button under it must not reach the
                // button.
                Host.Tap(button.AndroidView);
                Assert.Equal(0, ups);

                loading.Hide();
                ActivityThread.Pump();
                // Hide puts the default text back and sets the view to Gone, after which the same
                // tap does reach the button.
                Assert.Equal(("Loading......", ViewStates.Gone), (loading.Text, loading.AndroidView.Visibility));
                Host.Tap(button.AndroidView);
                Assert.Equal(1, ups);
                loading.RemoveFromParent();
                button.RemoveFromParent();
            });
        }
    }
}
