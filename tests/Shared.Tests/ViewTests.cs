/*
 * Checks the shared view layer against the host's native Android views. It covers scaling from
 * design units, dispatch to the main thread, and how size, position and gravity are held until a
 * view is shown. It also covers background and border drawables, visibility and tags, keeping
 * child lists in step with native children, mapping touches to mouse handlers, long presses,
 * toasts and dip conversion. Each test runs inside Host.Run and removes the views it showed.
 */
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Xunit;

namespace Shared.Tests
{
    public class ViewTests
    {
        [Fact]
        public void DesignSizesScaleToTheScreen()
        {
            Host.Run(() =>
            {
                // 640 design units span the full 1080 px width. GetMinReal's 168 matches 100
                // scaled by width (168.75 truncated), and 166 is the mean of that and the height
                // result 164.
                Assert.Equal(1080, Application.GetRealWidth(640));
                Assert.Equal(164, Application.GetRealHeight(100));
                Assert.Equal(168, Application.GetMinReal(100));
                Assert.Equal(166, Application.GetMinRealAverage(100));
            });
        }

        [Fact]
        public void RunOnMainThreadRunsAtOnceOnTheMainThreadAndWhenPumpedFromAnother()
        {
            Host.Run(() =>
            {
                bool ranInline = false;
                Application.RunOnMainThread(() => ranInline = true);
                Assert.True(ranInline);

                int ranOn = 0;
                // From a worker thread the action is queued rather than run, so nothing has
                // happened after Join until Pump runs it on the test's main thread.
                var worker = new Thread(() => Application.RunOnMainThread(() => ranOn = Thread.CurrentThread.ManagedThreadId));
                worker.Start();
                worker.Join();
                Assert.Equal(0, ranOn);
                ActivityThread.Pump();
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, ranOn);
            });
        }

        [Fact]
        public void SizeAndPlaceAreKeptUntilTheViewIsOnThePageThenApplied()
        {
            Host.Run(() =>
            {
                var sizes = new List<Size>();
                var view = new FrameLayout { Width = 200, Height = 100, X = 30, Y = 40 };
                view.SizeChangeEventHandler += (s, size) => sizes.Add(size);
                // Before the view is shown no native layout parameters exist, yet Width still
                // returns the stored 200.
                Assert.Null(view.AndroidView.LayoutParameters);
                Assert.Equal(200, view.Width);

                Host.Show(view);
                // Showing applies the stored size and raises two size events.
                Assert.Equal(2, sizes.Count);
                Assert.Equal((200, 100), (view.AndroidView.LayoutParameters.Width, view.AndroidView.LayoutParameters.Height));
                Assert.Equal((30, 40), (view.X, view.Y));
                Assert.Equal(200, view.AndroidView.Width);

                // Reassigning the same width and switching the height to MatchParent add only one
                // size event between them, and that event already carries the resolved page
                // height.
                view.Width = 200;
                view.Height = LayoutParams.MatchParent;
                Assert.Equal(Application.MainPage.Height, view.Height);
                Assert.Equal(3, sizes.Count);
                Assert.Equal(Application.MainPage.Height, sizes[2].Height);

                view.Gravity = Gravity.Center;
                // Centre gravity gives x (1080 - 200) / 2 = 440. The height fills the page, so y
                // is 0.
                Assert.Equal(((1080 - 200) / 2, 0), (view.X, view.Y));
                view.Height = 100;
                view.Gravity = Gravity.BottomRight;
                // Bottom-right gravity with height 100 on the 1080 x 1872 page gives x 880 and y
                // 1772.
                Assert.Equal((880, 1872 - 100), (view.X, view.Y));
                view.RemoveFromParent();
            });
        }

        [Fact]
        public void BackgroundColourCornersAndBorderReachTheNativeBackground()
        {
            Host.Run(() =>
            {
                var view = Host.Show(new FrameLayout { Width = 100, Height = 100, BackgroundColor = 0x80102030, Radius = 12 });
                view.BorderColor = 0xFF00FF00;
                view.BorderWidth = 3;
                var background = (GradientDrawable)view.AndroidView.Background;
                // The colours are compared as signed ints, so unchecked casts are needed for
                // values above int.MaxValue.
                Assert.Equal(unchecked((int)0x80102030), background.FillColor);
                Assert.Equal(12, background.CornerRadius);
                Assert.Equal((3, unchecked((int)0xFF00FF00)), (background.StrokeWidth, background.StrokeColor));

                // GradientDrawable radii come as pairs in the order top-left, top-right,
                // bottom-right, bottom-left, so the mask 1 | 8 here rounds top-left and
                // bottom-right.
                view.SetCornerWithSameRadius(8, 1 | 8);
                Assert.Equal(new float[] { 8, 8, 0, 0, 8, 8, 0, 0 }, ((GradientDrawable)view.AndroidView.Background).GetCornerRadii());
                view.RemoveFromParent();
            });
        }

        [Fact]
        public void BackgroundImageLoadsAFileUnderTheRootPathAndAMissingOneClearsIt()
        {
            Host.Run(() =>
            {
                var view = Host.Show(new FrameLayout { Width = 80, Height = 80, BackgroundImagePath = "Phone/Logo.png" });
                var image = Assert.IsType<BitmapDrawable>(view.AndroidView.Background);
                Assert.Equal((8, 8), (image.Bitmap.Width, image.Bitmap.Height));
                Assert.Equal(unchecked((int)0xFF2080E0), image.Bitmap.GetPixel(0, 0));

                // A path with no file behind it leaves the native background null rather than
                // keeping the old image.
                view.BackgroundImagePath = "Phone/Missing.png";
                Assert.Null(view.AndroidView.Background);
                view.RemoveFromParent();
            });
        }

        [Fact]
        public void VisibleEnableAlphaAndTagsReachTheNativeView()
        {
            Host.Run(() =>
            {
                var view = new FrameLayout { Visible = false, Enable = false, Alpha = 0.5f };
                // Visible false maps to Invisible, not Gone, even before the view is shown.
                Assert.Equal(ViewStates.Invisible, view.AndroidView.Visibility);
                Assert.False(view.AndroidView.Enabled);
                Assert.Equal(0.5f, view.AndroidView.Alpha);

                view.AddTag("id", 1);
                // A second AddTag with the same key replaces the value.
                view.AddTag("id", 2);
                Assert.Equal(2, view.GetTagByKey("id"));
                view.RemoveTag("id");
                Assert.Null(view.GetTagByKey("id"));
            });
        }

        [Fact]
        public void ChildrenStayInStepWithTheNativeChildren()
        {
            Host.Run(() =>
            {
                var group = Host.Show(new FrameLayout());
                var tag = new object();
                var first = new TextView();
                var second = new FrameLayout { Tag = tag };
                var third = new TextView();
                group.AddChidren(first);
                group.AddChidren(second);
                group.AddChidren(third);
                Assert.Equal(3, ((Android.Views.ViewGroup)group.AndroidView).ChildCount);
                Assert.Same(second, group.GetChildren(1));
                // Indexes past either end return null instead of throwing.
                Assert.Null(group.GetChildren(3));
                Assert.Null(group.GetChildren(-1));

                // Both TextViews are removed, and the removed child no longer has a parent.
                group.RemoveViewByType(typeof(TextView));
                Assert.Equal(1, group.ChildrenCount);
                Assert.Null(first.Parent);
                // A different object with no tag match removes nothing.
                group.RemoveViewByTag(new object());
                Assert.Equal(1, group.ChildrenCount);
                group.RemoveViewByTag(tag);
                Assert.Equal(0, ((Android.Views.ViewGroup)group.AndroidView).ChildCount);

                group.AddChidren(first);
                group.AddChidren(third);
                // Removing index 0 shifts the remaining child down to index 0.
                group.RemoveAt(0);
                Assert.Same(third, group.GetChildren(0));
                group.RemoveAll();
                Assert.Equal(0, group.ChildrenCount);
                Assert.Equal(0, ((Android.Views.ViewGroup)group.AndroidView).ChildCount);

                // A child added twice, or moved to another group, is counted once, where it is.
                var other = Host.Show(new FrameLayout());
                // Adding the same child again does not duplicate it, and adding it to another
                // group takes it out of the first.
                group.AddChidren(first);
                group.AddChidren(first);
                Assert.Equal(1, group.ChildrenCount);
                other.AddChidren(first);
                Assert.Equal((0, 1), (group.ChildrenCount, other.ChildrenCount));
                group.RemoveAll();
                other.RemoveFromParent();
                group.RemoveFromParent();
            });
        }

        [Fact]
        public void ATouchRaisesTheMouseHandlersInViewCoordinates()
        {
            Host.Run(() =>
            {
                var view = Host.Show(new FrameLayout { X = 100, Y = 200, Width = 300, Height = 300 });
                var seen = new List<string>();
                view.MouseDownEventHandler += (s, e) => seen.Add($"down {e.X},{e.Y}");
                view.MouseMoveEventHandler += (s, e) => seen.Add($"move {e.X},{e.Y}");
                view.MouseUpEventHandler += (s, e) => seen.Add($"up {e.X},{e.Y}");
                view.MouseUpOutsideEventHandler += (s, e) => seen.Add($"outside {e.X},{e.Y}");

                // OnScreen turns view-local 10,20 into screen coordinates, and the handlers report
                // local coordinates again.
                var (x, y) = Host.OnScreen(view, 10, 20);
                ActivityThread.Touch(MotionEventActions.Down, x, y);
                ActivityThread.Touch(MotionEventActions.Move, x + 5, y);
                ActivityThread.Touch(MotionEventActions.Up, x + 5, y);
                ActivityThread.Touch(MotionEventActions.Down, x, y);
                // Releasing at local x 410, past the 300 px width, raises the outside handler
                // instead of up.
                ActivityThread.Touch(MotionEventActions.Up, x + 400, y);
                Assert.Equal(new[] { "down 10,20", "move 15,20", "up 15,20", "down 10,20", "outside 410,20" }, seen);
                view.RemoveFromParent();
            });
        }

        [Fact]
        public void APressHeldFor800MillisecondsIsALongPressAndItsReleaseRaisesNoUp()
        {
            Host.Run(() =>
            {
                var view = Host.Show(new FrameLayout { Width = 100, Height = 100 });
                var seen = new List<string>();
                view.MouseLongEventHandler += (s, e) => seen.Add("long");
                view.MouseUpEventHandler += (s, e) => seen.Add("up");
                var (x, y) = Host.OnScreen(view, 50, 50);

                ActivityThread.Touch(MotionEventActions.Down, x, y);
                // At 500 ms the 800 ms long-press timer has not fired yet. Once it fires, the
                // release raises no up.
                ActivityThread.PumpFor(500);
                Assert.Empty(seen);
                ActivityThread.PumpUntil(() => seen.Count > 0, 2000);
                ActivityThread.Touch(MotionEventActions.Up, x, y);
                Assert.Equal(new[] { "long" }, seen);

                // After a quick tap, only the next press's own timer raises the long press.
                seen.Clear();
                view.MouseLongEventHandler += (s, e) => seen.Add($"at {e.X},{e.Y}");
                // The tap lands at local 10,10 and raises only up. After the next press, 950 ms
                // have passed since the tap's down but only 650 ms since the new down, so no long
                // press has fired yet.
                ActivityThread.Tap(x - 40, y - 40);
                ActivityThread.PumpFor(300);
                ActivityThread.Touch(MotionEventActions.Down, x + 10, y + 20);
                ActivityThread.PumpFor(650);
                Assert.Equal(new[] { "up" }, seen);
                ActivityThread.PumpUntil(() => seen.Count > 1, 2000);
                ActivityThread.Touch(MotionEventActions.Up, x + 10, y + 20);
                // Both long-press handlers run in the order they were added, and the second
                // reports the press point 60,70.
                Assert.Equal(new[] { "up", "long", "at 60,70" }, seen);

                // A release before 800 ms sends the up and no long press comes later.
                ActivityThread.Touch(MotionEventActions.Down, x, y);
                ActivityThread.PumpFor(300);
                ActivityThread.Touch(MotionEventActions.Up, x, y);
                // Pumping 900 ms after a release at 300 ms shows that the cancelled timer never
                // fires.
                ActivityThread.PumpFor(900);
                Assert.Equal(new[] { "up", "long", "at 60,70", "up" }, seen);
                view.RemoveFromParent();
            });
        }

        [Fact]
        public void TipShowsItsTextAsAToast()
        {
            Host.Run(() =>
            {
                new Tip { Text = "Saved" }.Show(Application.MainPage);
                Assert.Equal(("Saved", Android.Widget.ToastLength.Short), (ActivityThread.ToastText, ActivityThread.ToastLength));
                // IsTipLong is static, so it is reset right after use to keep later toasts short.
                Tip.IsTipLong = true;
                new Tip { Text = "Saved again" }.Show(Application.MainPage);
                Tip.IsTipLong = false;
                Assert.Equal(Android.Widget.ToastLength.Long, ActivityThread.ToastLength);
            });
        }

        [Fact]
        public void DipsAndPixelsRoundToNearestAtTheDisplayDensity()
        {
            Host.Run(() =>
            {
                // Each result is rounded to the nearest whole number, so 5 px converts to 2 dip
                // but 4 px converts to 1.
                Assert.Equal(5, DensityUtil.Dip2Px(1.5f));
                Assert.Equal(2, DensityUtil.Px2Dip(5));
                Assert.Equal(1, DensityUtil.Px2Dip(4));
            });
        }
    }
}
