/*
 * Tests the app's picker-style views against the native Android widgets behind them. The views are
 * driven with Host.Show, Host.Drag and ActivityThread.Tap, and the tests read back the raised
 * events and the native state. The last two tests run the camera and crop flows: they start an
 * activity, answer its result through ActivityThread.AnswerActivityResult, and check the saved
 * files and the values passed to the callback. Views shown in a test are removed from their parent
 * at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Xunit;

namespace Shared.Tests
{
    public class PickerTests
    {
        [Fact]
        public void DateAndTimeViewsGiveWhatIsPickedOnTheNativePickers()
        {
            Host.Run(() =>
            {
                var date = new DateView();
                ((Android.Widget.DatePicker)date.AndroidView).UpdateDate(2026, 0, 31);
                // The month is zero-based as in Android's DatePicker: 0 is January, and the view
                // reports the same 0.
                Assert.Equal((2026, 0, 31), (date.Year, date.Month, date.Day));

                var time = new TimeView { Hour = 23, Minute = 5 };
                Assert.Equal((23, 5), (time.Hour, time.Minute));
                // Reading currentAndroidTimePicker shows that the hour set through the view
                // reached the native picker.
                Assert.Equal(23, time.currentAndroidTimePicker.CurrentHour.IntValue());
            });
        }

        [Fact]
        public void ALinkedPickerKeepsTheSecondWheelOnAnIndexItHas()
        {
            Host.Run(() =>
            {
                var changes = new List<string>();
                // The x of each drag chooses the wheel; the event strings below show which wheel
                // moved.
                var picker = Host.Show(new UIPickerView { Width = 600, Height = 600, TextSize = 16, PickerBackgroundColor = 0xFFFFFFFF });
                picker.OnSelectChangeEvent += (a, b, c) => changes.Add($"{a} {b} {c}");
                picker.setTextColorCenter(0xFF000000, 0);
                picker.setPicker(new List<string> { "Fruit", "Tree" }, new List<List<string>> { new List<string> { "Apple", "Pear", "Plum" }, new List<string> { "Oak" } });
                // Starts on Fruit / Plum (index 2 of the second list).
                picker.setCurrentItems(0, 2, 0);

                // Trace: up on the first wheel picks Tree, whose only item is Oak, so the second
                // index drops from 2 to 0 ("1 0 0"). Down on the second wheel has nowhere to go
                // and raises no event. Down on the first wheel returns to Fruit ("0 0 0"), and up
                // on the second picks Pear ("0 1 0").
                Host.Drag(picker, 150, 300, 150, 180);
                Host.Drag(picker, 450, 300, 450, 420);
                Host.Drag(picker, 150, 300, 150, 420);
                Host.Drag(picker, 450, 300, 450, 180);
                Assert.Equal(new[] { "1 0 0", "0 0 0", "0 1 0" }, changes);

                // setNPicker gives three independent lists; a drag on the third wheel reports "0 0
                // 1".
                picker.setNPicker(new List<string> { "1", "2" }, new List<string> { "a", "b" }, new List<string> { "x", "y" });
                Host.Drag(picker, 550, 300, 550, 180);
                Assert.Equal("0 0 1", changes[changes.Count - 1]);
                picker.RemoveFromParent();
            });
        }

        [Fact]
        public void ACoverFlowReportsPageChangesAndClicks()
        {
            Host.Run(() =>
            {
                var selected = new List<int>();
                var clicked = new List<int>();
                var flow = Host.Show(new UICoverFlowView { Width = 800, Height = 400 });
                flow.OnSelectChangeEvent += selected.Add;
                flow.OnCoverFlowViewClickEvent += clicked.Add;
                var cards = new List<FrameLayout>();
                for (int i = 0; i < 3; i++)
                {
                    cards.Add(new FrameLayout());
                    flow.AddChidren(cards[i]);
                }
                ActivityThread.Pump();
                // The second card starts 700 px in and is 600 px wide.
                Assert.Equal((100, 600), (cards[1].AndroidView.Left - 600, cards[1].AndroidView.Width));

                // Dragging 300 px left moves to page 1, and the tap in the centre clicks it.
                // PageIndex 2 reports 2, but 3 is past the last of the three cards, so it raises
                // no event and the index stays 2.
                Host.Drag(flow, 600, 200, 300, 200);
                var (x, y) = Host.OnScreen(flow, 400, 200);
                ActivityThread.Tap(x, y);
                flow.PageIndex = 2;
                flow.PageIndex = 3;
                Assert.Equal(new[] { 1, 2 }, selected);
                Assert.Equal(new[] { 1 }, clicked);
                Assert.Equal(2, flow.PageIndex);

                // After RemoveAt(0), cards[2] moves to index 1. GetChildren returns null for an
                // index with no card, and the native ChildCount follows every removal.
                flow.RemoveAt(0);
                Assert.Same(cards[2], flow.GetChildren(1));
                Assert.Null(flow.GetChildren(2));
                Assert.Equal(2, ((Android.Views.ViewGroup)flow.AndroidView).ChildCount);
                flow.Remove(cards[2]);
                Assert.Equal(1, ((Android.Views.ViewGroup)flow.AndroidView).ChildCount);
                flow.RemoveAll();
                Assert.Equal(0, ((Android.Views.ViewGroup)flow.AndroidView).ChildCount);
                flow.RemoveFromParent();
            });
        }

        [Fact]
        public void TheColourPickerGivesThePixelUnderTheFinger()
        {
            Host.Run(() =>
            {
                var colours = new List<byte[]>();
                var picker = Host.Show(new ColorPicker { Width = 80, Height = 80, ColorImagePath = "Phone/Logo.png" });
                picker.ColorChaged += (view, rgb) => colours.Add(rgb);
                var (x, y) = Host.OnScreen(picker, 10, 40);
                ActivityThread.Tap(x, y);
                (x, y) = Host.OnScreen(picker, 79, 40);
                ActivityThread.Tap(x, y);

                // Two taps give four events, with colours[0] from the first tap and colours[3]
                // from the second. Each channel is checked against a range: plus or minus 8 on red
                // and blue and plus or minus 4 on green.
                Assert.Equal(4, colours.Count);
                Assert.All(new[] { (colours[0], 0x20, 0x80, 0xE0), (colours[3], 0xF0, 0x60, 0x20) }, expected =>
                {
                    Assert.InRange(expected.Item1[0], expected.Item2 - 8, expected.Item2 + 8);
                    Assert.InRange(expected.Item1[1], expected.Item3 - 4, expected.Item3 + 4);
                    Assert.InRange(expected.Item1[2], expected.Item4 - 8, expected.Item4 + 8);
                });
                picker.RemoveFromParent();
            });
        }

        [Fact]
        public void ADrawnGesturePatternIsReportedOnRelease()
        {
            Host.Run(() =>
            {
                var patterns = new List<string>();
                var lockView = Host.Show(new GestureLockView { Width = 600, Height = 600, LockViewCorrectColor = 0xFF00FF00, LockViewErrorColor = 0xFFFF0000, LockViewNormalColor = 0xFFCCCCCC });
                lockView.OnLockVerifyEvent += (pattern, count) => patterns.Add(pattern + " " + count);
                lockView.SetSolidType(true);

                // The top-row drag gives "123 3", and the diagonal from bottom left to top right
                // gives "753 3". Each report is the sequence of dots passed and their count.
                Host.Drag(lockView, 100, 100, 500, 100);
                Host.Drag(lockView, 100, 500, 500, 100);
                // showCorrectStatus(false) leaves MatchedState false, while MatchedPathColor is
                // still LockViewCorrectColor. The unchecked cast is needed because 0xFF00FF00 is
                // above int.MaxValue.
                lockView.showCorrectStatus(false);
                var native = (Com.Renveto.Widget.Gesturelock.GestureLockView)lockView.AndroidView;
                Assert.Equal(new[] { "123 3", "753 3" }, patterns);
                Assert.False(native.MatchedState.BooleanValue());
                Assert.Equal(unchecked((int)0xFF00FF00), native.MatchedPathColor);
                lockView.RemoveFromParent();
            });
        }

        /// <summary>
        /// Makes a blank ARGB bitmap of the given size.
        /// </summary>
        static Bitmap picture(int width, int height) => Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);

        [Fact]
        public void ACroppedPictureIsSavedAtTheRatioAndHeightAsked()
        {
            Host.Run(() =>
            {
                var saved = new List<string>();
                string file = Path.Combine(Host.Folder, "crop.jpg");
                ActivityThread.GrantedPermissions.Add(Android.Manifest.Permission.Camera);
                // Asks for a 16:9 crop 90 px high. The camera permission is granted, so the
                // capture intent starts at once.
                CropImage.TakePicture(saved.Add, file, 16, 9, 90);
                ActivityThread.Pump();
                Assert.Equal("android.media.action.IMAGE_CAPTURE", ActivityThread.StartedIntents[ActivityThread.StartedIntents.Count - 1].Action);
                var photo = new Intent();
                photo.PutExtra("data", picture(400, 300));
                // Answers the capture with a 400 by 300 picture in the "data" extra.
                ActivityThread.AnswerActivityResult(Result.Ok, photo);
                ActivityThread.Pump();

                // With no permission granted and none the user would grant, SelectPicture reports
                // null.
                ActivityThread.GrantedPermissions.Clear();
                ActivityThread.PermissionsUserGrants.Clear();
                CropImage.SelectPicture(saved.Add, file);
                ActivityThread.Pump();
                Assert.Equal(new[] { file, null }, saved);
                var result = BitmapFactory.DecodeFile(file);
                // The height is 90 as asked, and the width is 90 * 16 / 9 = 160.
                Assert.Equal((160, 90), (result.Width, result.Height));
                // After both flows the host activity must be on top again.
                Assert.Same(Host.Activity, ActivityThread.TopActivity);
            });
        }

        [Fact]
        public void ACameraPictureIsCroppedTo16By9AndSavedUnder200Kilobytes()
        {
            Host.Run(() =>
            {
                var saved = new List<string>();
                ActivityThread.GrantedPermissions.UnionWith(new[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage });
                Camera.TakePicture(saved.Add, "photo.jpg");
                ActivityThread.Pump();
                var photo = new Intent();
                photo.PutExtra("data", picture(400, 400));
                ActivityThread.AnswerActivityResult(Result.Ok, photo);
                ActivityThread.Pump();

                string picked = Path.Combine(Host.Folder, "picked.png");
                using (var stream = File.Create(picked))
                    picture(1280, 720).Compress(Bitmap.CompressFormat.Png, 100, stream);
                Camera.SelectPicture(saved.Add, "picked.jpg", false);
                ActivityThread.Pump();
                ActivityThread.AnswerActivityResult(Result.Ok, new Intent { Data = Android.Net.Uri.Parse("file://" + picked) });
                ActivityThread.Pump();

                // A picked image the media store points at that can't be read reports no file.
                string unreadable = Path.Combine(Host.Folder, "notes.txt");
                File.WriteAllText(unreadable, "not a picture");
                // The media row's _data column points at a text file, so decoding fails and the
                // callback gets null.
                ActivityThread.RegisterRows("content://media/external/images/media/7", new[] { "_data" }, new object[] { unreadable });
                Camera.SelectPicture(saved.Add, "unreadable.jpg");
                ActivityThread.Pump();
                ActivityThread.AnswerActivityResult(Result.Ok, new Intent { Data = Android.Net.Uri.Parse("content://media/external/images/media/7") });
                ActivityThread.Pump();

                Camera.SelectPicture(saved.Add, "none.jpg");
                ActivityThread.Pump();
                // A cancelled pick also reports null.
                ActivityThread.AnswerActivityResult(Result.Canceled, null);
                ActivityThread.Pump();

                // Files are saved under Application.RootPath with the names given, in the order of
                // the four calls.
                Assert.Equal(new[] { Application.RootPath + "photo.jpg", Application.RootPath + "picked.jpg", null, null }, saved);
                var result = BitmapFactory.DecodeFile(saved[0]);
                // The saved camera picture is 1080 by 593 and must be at most 200 KiB.
                Assert.Equal((1080, 593), (result.Width, result.Height));
                Assert.True(new FileInfo(saved[0]).Length <= 200 * 1024);
                Assert.Equal(1280, BitmapFactory.DecodeFile(saved[1]).Width);
                Assert.Same(Host.Activity, ActivityThread.TopActivity);
                // Clears the permissions so later tests start without them.
                ActivityThread.GrantedPermissions.Clear();
            });
        }
    }
}
