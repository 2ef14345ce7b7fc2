/*
 * Drives the seek bar widgets inside the test host and checks the progress values they report.
 * Each test shows a bar on the main page, simulates a drag or press, then reads the resulting
 * progress, thumb or event order, and removes the bar. The horizontal and vertical bars also check
 * that a value set from code shortly after a touch is ignored, and is accepted once the delay has
 * passed. The BaseSeekBar test checks the same throttling without showing anything.
 */
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Xunit;

namespace Shared.Tests
{
    public class SeekBarTests
    {

        [Fact]
        public void AHorizontalSeekBarReportsItsValueOnReleaseAndIgnoresCodeRightAfterATouch()
        {
            Host.Run(() =>
            {
                var reported = new List<int>();
                // Width 600 with a thumb asserted at 60 leaves 540 px of travel: a drag to x 270
                // is half of that, so progress 50 of Max 100, and progress 100 puts the thumb's
                // left margin at 540.
                var bar = Host.Show(new HorizontalSeekBar { Width = 600, Height = 100, Max = 100, SleepTime = 10000, DelayTime = 1000 });
                bar.ProgressChanged += (view, value) => reported.Add(value);
                // The thumb is read as the third native child, index 2, of the bar's native group.
                var thumb = ((Android.Views.ViewGroup)bar.AndroidView).GetChildAt(2);
                Assert.Equal(60, thumb.LayoutParameters.Width);

                Host.Drag(bar, 0, 50, 270, 50);
                Assert.Equal(new[] { 50 }, reported);
                Assert.Equal(270, ((Android.Widget.FrameLayout.LayoutParams)thumb.LayoutParameters).LeftMargin);
                // Sent inside the 1000 ms DelayTime window after the release, so the bar keeps 50.
                bar.Progress = 10;
                Assert.Equal(50, bar.Progress);

                // Waiting 1100 ms passes the 1000 ms DelayTime, so the next set from code is
                // accepted and 120 is clamped to Max 100.
                Thread.Sleep(1100);
                bar.Progress = 120;
                Assert.Equal(100, bar.Progress);
                Assert.Equal(540, ((Android.Widget.FrameLayout.LayoutParams)thumb.LayoutParameters).LeftMargin);
                // Turning scrolling off hides the thumb, and the drag below changes neither the
                // progress nor the one reported value.
                bar.IsCanScrolled = false;
                Assert.Equal(Android.Views.ViewStates.Gone, thumb.Visibility);
                Host.Drag(bar, 0, 50, 270, 50);
                Assert.Equal((100, 1), (bar.Progress, reported.Count));
                bar.RemoveFromParent();
            });
        }

        [Fact]
        public void AVerticalSeekBarCountsFromTheBottom()
        {
            Host.Run(() =>
            {
                var reported = new List<int>();
                var bar = Host.Show(new VerticalSeekBar { Width = 100, Height = 600, SleepTime = 10000, DelayTime = 1000 });
                bar.ProgressChanged += (view, value) => reported.Add(value);
                // Pump lets any work queued for the main thread run before the progress is read.
                bar.Progress = 0;
                ActivityThread.Pump();
                Assert.Equal(0, bar.Progress);

                // A drag up from y 528 to y 264 reports 50, because this bar counts from the
                // bottom edge.
                Host.Drag(bar, 50, 528, 50, 264);
                Assert.Equal(new[] { 50 }, reported);
                Assert.Equal(50, bar.Progress);
                // Like the horizontal case, a value set from code right after the touch is dropped
                // and 50 stays.
                bar.Progress = 90;
                ActivityThread.Pump();
                Assert.Equal(50, bar.Progress);

                Thread.Sleep(1100);
                bar.Progress = 150;
                ActivityThread.Pump();
                Assert.Equal(100, bar.Progress);
                bar.RemoveFromParent();

                // A value set before the bar is shown, and a press released with no move.
                var early = new VerticalSeekBar { Width = 100, Height = 600, SleepTime = 10000, Progress = 30 };
                Host.Show(early);
                Assert.Equal(30, early.Progress);
                early.ProgressChanged += (view, value) => reported.Add(value);
                var (x, y) = Host.OnScreen(early, 50, 528);
                ActivityThread.Touch(Android.Views.MotionEventActions.Down, x, y);
                // Down and Up with no Move between them still report a value for the release
                // point, which is appended to the same reported list and gives the second 50.
                ActivityThread.Touch(Android.Views.MotionEventActions.Up, x, y - 264);
                Assert.Equal(new[] { 50, 50 }, reported);
                early.RemoveFromParent();
            });
        }

        [Fact]
        public void ProgressChangesAreDelayedFor300MillisecondsAfterOneIsAccepted()
        {
            // A window of 100 ms keeps the sleep short: the first call accepts a change and opens
            // the window, the second call falls inside it, and after 120 ms the window has closed.
            var bar = new BaseSeekBar { ProgressChangeDelayTime = 100 };
            Assert.False(bar.IsProgressChangeDelay());
            Assert.True(bar.IsProgressChangeDelay());
            Thread.Sleep(120);
            Assert.False(bar.IsProgressChangeDelay());
            Assert.Equal(300, new BaseSeekBar().ProgressChangeDelayTime);
        }

        [Fact]
        public void ACurtainOpensFromTheLeftAsItIsDragged()
        {
            Host.Run(() =>
            {
                var bar = Host.Show(new CurtainSeekBar { Width = 500, Height = 200, ProgressBarUnitSring = "%", ProgressTextColor = 0xFFFFFFFF, ProgressTextSize = 12, IsProgressTextShow = true });
                var seen = new List<string>();
                bar.OnStartTrackingTouchEvent += (s, e) => seen.Add("start");
                bar.OnProgressChangedEvent += (s, value) => seen.Add("change " + value);
                bar.OnStopTrackingTouchEvent += (s, value) => seen.Add("stop " + value);

                // Half of the 500 px width gives 50, and NowProgressX keeps the pixel position
                // 250.
                Host.Drag(bar, 0, 100, 250, 100);
                Assert.Equal("start", seen[0]);
                // Only the last three events are fixed: change events may come during the drag,
                // and the release reports 50 twice before the stop.
                Assert.Equal(new[] { "change 50", "change 50", "stop 50" }, seen.GetRange(seen.Count - 3, 3));
                Assert.Equal((50, 250), (bar.Progress, bar.NowProgressX));
                bar.RemoveFromParent();
            });
        }

        [Fact]
        public void ABarKeepsItsProgressWithinItsRangeAndIgnoresTouchesWhenNotClickableOrOffline()
        {
            Host.Run(() =>
            {
                var bar = Host.Show(new CurtainSeekBar { Width = 500, Height = 200, MaxValue = 10, MinValue = 2 });
                int changes = 0;
                bar.OnProgressChangedEvent += (s, value) => changes++;
                // Setting from code clamps to MaxValue 10 and then to MinValue 2, and each set
                // raises one change event.
                bar.Progress = 20;
                Assert.Equal(10, bar.Progress);
                bar.Progress = 0;
                Assert.Equal(2, bar.Progress);
                Assert.Equal(2, changes);

                // A drag is ignored while the bar is not clickable and while it is offline, so
                // progress and the change count stay at 2.
                bar.IsClickable = false;
                Host.Drag(bar, 0, 100, 400, 100);
                bar.IsClickable = true;
                bar.IsOffline = true;
                Host.Drag(bar, 0, 100, 400, 100);
                Assert.Equal((2, 2), (bar.Progress, changes));
                bar.IsOffline = false;
                // Once online again, x 400 of 500 px gives 8.
                Host.Drag(bar, 0, 100, 400, 100);
                Assert.Equal(8, bar.Progress);
                bar.RemoveFromParent();
            });
        }

        [Fact]
        public void ARollCurtainComesDownAndAWaveRisesAsTheyAreDragged()
        {
            Host.Run(() =>
            {
                var roll = Host.Show(new CurtainRollSeekBar { Width = 200, Height = 400, IsOffline = false });
                // X 300 places the wave beside the 200 px wide roll so that the two drags do not
                // overlap.
                var wave = Host.Show(new WaveSeekBar { X = 300, Width = 200, Height = 400, WaveBorderWidth = 2, CornerRadius = 8, WavePadding = 4, WaveBorderColor = 0xFF00FF00 });
                wave.SetProgressBarColors(0xFF0000FF, 0xFFFF0000);
                var stops = new List<int>();
                roll.OnStopTrackingTouchEvent += (s, value) => stops.Add(value);
                wave.OnStopTrackingTouchEvent += (s, value) => stops.Add(value);

                // The roll is dragged down from the top to y 100 of 400, giving 25, while the wave
                // is dragged up from near the bottom to y 100, which leaves 300 of 400 below it,
                // giving 75.
                Host.Drag(roll, 100, 0, 100, 100);
                Host.Drag(wave, 100, 390, 100, 100);
                Assert.Equal(new[] { 25, 75 }, stops);
                Assert.Equal((100, 100), (roll.NowProgressY, wave.NowProgressY));
                roll.RemoveFromParent();
                wave.RemoveFromParent();
            });
        }

        [Fact]
        public void AnArcScaleTurnsClockwiseAndReportsChangesAtMostOncePer300Milliseconds()
        {
            Host.Run(() =>
            {
                var arc = Host.Show(new ArcScaleSeekBar { Width = 400, Height = 400 });
                arc.SetProgressBarColors(0xFF0000FF, 0xFFFF0000);
                var seen = new List<string>();
                arc.OnProgressChangedEvent += (s, value) => seen.Add("change " + value);
                arc.OnStopTrackingTouchEvent += (s, value) => seen.Add("stop " + value);

                // The drag ends at the top centre, which is progress 50. Three events in all means
                // one change at the start, then the 300 ms throttle holds back the others until
                // the final change 50 and the stop.
                Host.Drag(arc, 0, 390, 200, 0);
                Assert.Equal(50, arc.Progress);
                Assert.Equal(3, seen.Count);
                Assert.Equal(new[] { "change 50", "stop 50" }, seen.GetRange(1, 2));
                arc.RemoveFromParent();
            });
        }
    }
}
