/*
 * Checks the shared layout containers by driving them with simulated native touches, drags and
 * flings, then reading back native layout values. These are the left margins and scroll offsets of
 * the inner realViewGroup, the page-dot views, the drawer's menu layout and the refresh state. As
 * in the control tests, each body runs through Host.Run, and shown views are taken off the page at
 * the end. Timed drags plus Pump, PumpFor and PumpUntil let animations and delayed callbacks
 * finish before the asserts. A drag's duration decides whether it acts as a fling or a slow drag.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Xunit;
using NativeFrameLayout = Android.Widget.FrameLayout;

namespace Shared.Tests
{
    public class LayoutTests
    {
        /// <summary>
        /// Reads how far a native view is shifted sideways through its FrameLayout left margin. The
        /// swipe-row tests read a row's open state through it.
        /// </summary>
        static int leftMargin(Android.Views.View view) => ((NativeFrameLayout.LayoutParams)view.LayoutParameters).LeftMargin;

        [Fact]
        public void DraggingARowOpensItsMenuAndClosesTheOtherRows()
        {
            Host.Run(() =>
            {
                var opened = new List<string>();
                // Two full-width rows sit one above the other. Each has two buttons on the right
                // and one on the left, and each logs its name when its menu opens.
                var rows = new[] { new RowLayout(), new RowLayout() };
                for (int i = 0; i < rows.Length; i++)
                {
                    var row = Host.Show(rows[i]);
                    row.Width = 1080;
                    row.Height = 150;
                    row.Y = 150 * i;
                    row.AddRightView(new Button { Text = "Delete" });
                    row.AddRightView(new Button { Text = "Top" });
                    row.AddLeftView(new Button { Text = "Read" });
                    string name = "row " + i;
                    row.OpenMenuAction += () => opened.Add(name);
                }
                var content = new Button { Width = 300, Height = 150 };
                int ups = 0;
                content.MouseUpEventHandler += (s, e) => ups++;
                rows[0].AddChidren(content);
                ActivityThread.Pump();
                rows[0].LineColor = 0x80112233;
                // Child 3 of the native row is the view that receives LineColor as a
                // ColorDrawable.
                Assert.Equal(unchecked((int)0x80112233), ((ColorDrawable)((Android.Views.ViewGroup)rows[0].AndroidView).GetChildAt(3).Background).Color);

                // A tap that jitters less than the touch slop stays with the row's content.
                var (x, y) = Host.OnScreen(content, 150, 75);
                // The 5-pixel move stays under the touch slop, so the sequence still counts as one
                // tap on the content and not as a row drag.
                ActivityThread.Touch(MotionEventActions.Down, x, y);
                ActivityThread.Touch(MotionEventActions.Move, x + 5, y);
                ActivityThread.Touch(MotionEventActions.Up, x + 5, y);
                Assert.Equal(1, ups);

                // Dragging row 0 left by 300 pixels opens its right side and shifts the content
                // 600 to the left.
                Host.Drag(rows[0], 900, 75, 600, 75, 300);
                Assert.True(rows[0].IsShowRight);
                Assert.Equal(-600, leftMargin(rows[0].realViewGroup));
                // Opening the left side of row 1 closes row 0, whose margin goes back to 0. Both
                // openings are logged, in order.
                Host.Drag(rows[1], 100, 75, 400, 75, 300);
                Assert.True(rows[1].IsShowLeft);
                Assert.Equal(300, leftMargin(rows[1].realViewGroup));
                Assert.False(rows[0].IsShowRight);
                Assert.Equal(0, leftMargin(rows[0].realViewGroup));
                Assert.Equal(new[] { "row 0", "row 1" }, opened);

                // HideMenu closes row 1 from code, putting its margin back to 0.
                rows[1].HideMenu();
                Assert.Equal(0, leftMargin(rows[1].realViewGroup));
                rows[0].RemoveFromParent();
                rows[1].RemoveFromParent();
            });
        }

        [Fact]
        public void AFlingOnASwipeRowRevealsItsButtonsAndATapClosesThem()
        {
            Host.Run(() =>
            {
                var row = Host.Show(new SwipeLayout { Width = 1080, Height = 150 });
                // The first fling starts right of the button, where no child takes the touch.
                row.AddChidren(new Button { Width = 600, Height = 150 });
                row.AddRightView(new Button { Text = "Delete" });
                row.AddLeftView(new Button { Text = "Mark" });
                // As with RowLayout, child 3 of the native row takes the line colour.
                row.LineColor = 0xFF0000FF;
                ActivityThread.Pump();
                var native = (Android.Views.ViewGroup)row.AndroidView;
                Assert.Equal(unchecked((int)0xFF0000FF), ((ColorDrawable)native.GetChildAt(3).Background).Color);

                // A 400-pixel leftward drag in 100 ms acts as a fling that fully reveals the right
                // button. The margin becomes −300 and the button view at child 1 is opaque.
                Host.Drag(row, 900, 75, 500, 75, 100);
                Assert.Equal(-300, leftMargin(row.realViewGroup));
                Assert.Equal(1, native.GetChildAt(1).Alpha);
                // Pumping 50 ms lets the opening settle before the tap at x 500, which lands on
                // the moved content and closes the row.
                ActivityThread.PumpFor(50);
                var (x, y) = Host.OnScreen(row, 500, 75);
                ActivityThread.Tap(x, y);
                Assert.Equal(0, leftMargin(row.realViewGroup));

                // A rightward fling reveals the left button at child 0 and shifts the content by
                // +300.
                Host.Drag(row, 100, 75, 500, 75, 100);
                Assert.Equal(300, leftMargin(row.realViewGroup));
                Assert.Equal(1, native.GetChildAt(0).Alpha);
                row.RemoveFromParent();
            });
        }

        /// <summary>
        /// Child 1 of the native page layout holds one dot per page, and a dot's fill colour shows
        /// whether its page is current.
        /// </summary>
        static int dotColor(PageLayout layout, int index)
        {
            var dots = (Android.Views.ViewGroup)((Android.Views.ViewGroup)layout.AndroidView).GetChildAt(1);
            return ((GradientDrawable)dots.GetChildAt(index).Background).FillColor;
        }

        static int dotCount(PageLayout layout) => ((Android.Views.ViewGroup)((Android.Views.ViewGroup)layout.AndroidView).GetChildAt(1)).ChildCount;

        [Fact]
        public void APageLayoutSnapsToTheNextPageOnAFlingAndKeepsItsDotsInStep()
        {
            Host.Run(() =>
            {
                var changes = new List<int>();
                var pages = Host.Show(new PageLayout { Width = 300, Height = 300 });
                pages.PageChange += (layout, index) => changes.Add(index);
                for (int i = 0; i < 3; i++)
                {
                    // Pages added after the layout is shown still each get a dot.
                    pages.AddChidren(new FrameLayout());
                }
                ActivityThread.Pump();
                Assert.Equal(3, dotCount(pages));
                // Pages sit side by side one layout width apart, so page 1 starts at X 300.
                Assert.Equal(300, pages.GetChildren(1).X);

                // A 200-pixel drag in 60 ms is a fling. It snaps to page 1, scrolls the inner
                // group by one width of 300, lights dot 1 GhostWhite and turns dot 0 Gray.
                Host.Drag(pages, 250, 150, 50, 150, 60);
                Assert.True(ActivityThread.PumpUntil(() => changes.Count == 1));
                Assert.Equal(1, pages.PageIndex);
                Assert.Equal(300, pages.realViewGroup.ScrollX);
                Assert.Equal((int)Android.Graphics.Color.GhostWhite, dotColor(pages, 1));
                Assert.Equal((int)Android.Graphics.Color.Gray, dotColor(pages, 0));

                // With scrolling off, the same fling must leave the page where it is and raise no
                // PageChange, checked after 200 ms of pumping.
                pages.ScrollEnabled = false;
                Host.Drag(pages, 250, 150, 50, 150, 60);
                ActivityThread.PumpFor(200);
                Assert.Equal(new[] { 1 }, changes);
                pages.ScrollEnabled = true;

                // Setting PageIndex from code raises PageChange too.
                pages.PageIndex = 2;
                Assert.Equal(new[] { 1, 2 }, changes);

                // A slow drag from the first page follows the finger and snaps to the next page.
                pages.PageIndex = 0;
                // The reset to page 0 above is the third logged change, so PumpUntil waits for the
                // fourth, which comes from the slow drag's snap to page 1.
                Host.Drag(pages, 250, 150, 50, 150, 2000);
                Assert.True(ActivityThread.PumpUntil(() => changes.Count == 4));
                Assert.Equal((1, 300), (pages.PageIndex, pages.realViewGroup.ScrollX));
                // IsShowPoint false hides the dot container as Invisible.
                pages.IsShowPoint = false;
                Assert.Equal(ViewStates.Invisible, ((Android.Views.ViewGroup)pages.AndroidView).GetChildAt(1).Visibility);
                pages.RemoveFromParent();
            });
        }

        [Fact]
        public void RemovingPagesTakesOneDotEachDownToTheLastPage()
        {
            Host.Run(() =>
            {
                var changes = new List<int>();
                // Pages are added before the layout is shown, and Show still places them at X 0,
                // 300 and 600.
                var pages = new PageLayout { Width = 300, Height = 300 };
                pages.PageChange += (layout, index) => changes.Add(index);
                var first = new FrameLayout();
                pages.AddChidren(first);
                pages.AddChidren(new FrameLayout());
                pages.AddChidren(new FrameLayout());
                Host.Show(pages);
                Assert.Equal(new[] { 0, 300, 600 }, pages.viewList.Select(page => page.X));

                // The page shown is removed: the rest close up and the next one's dot is lit.
                pages.PageIndex = 1;
                // Removing the current page raises PageChange again with index 1, now held by the
                // former page 2, and leaves one dot per remaining page.
                pages.RemoveAt(1);
                Assert.Equal((2, 2), (pages.ChildrenCount, dotCount(pages)));
                Assert.Equal(new[] { 0, 300 }, pages.viewList.Select(page => page.X));
                Assert.Equal(new[] { 1, 1 }, changes);
                Assert.Equal((int)Android.Graphics.Color.GhostWhite, dotColor(pages, 1));
                // Taking a page off through its own RemoveFromParent also drops its dot.
                first.RemoveFromParent();
                Assert.Equal((1, 1), (pages.ChildrenCount, dotCount(pages)));
                // Removing the last remaining page leaves no pages and no dots.
                pages.RemoveAt(0);
                Assert.Equal((0, 0), (pages.ChildrenCount, dotCount(pages)));

                pages.AddChidren(new FrameLayout());
                pages.AddChidren(new FrameLayout());
                // RemoveAll clears pages and dots in one call.
                pages.RemoveAll();
                Assert.Equal((0, 0), (pages.ChildrenCount, dotCount(pages)));
                pages.RemoveFromParent();
            });
        }

        [Fact]
        public void HorizontalPagesSwipeBetweenPagesThatShowTheirNeighbours()
        {
            Host.Run(() =>
            {
                var events = new List<string>();
                var pages = Host.Show(new HorizontalPages { Width = 600, Height = 300 });
                pages.PageChange += (owner, index) => events.Add("page " + index);
                pages.StartScrollAction += () => events.Add("start");
                pages.EndScrollAction += () => events.Add("end");
                // Two 40-pixel images are handed in for the left and right side of the pages.
                pages.SetLeftAndRightImageView(new ImageView { Width = 40, Height = 40 }, new ImageView { Width = 40, Height = 40 });
                // JMBJ and TCBJ set the spacing that the page positions below depend on. Page 0
                // starts at left 70 with width 460, and page 1 sits 480 further right.
                pages.JMBJ = 20;
                pages.TCBJ = 50;
                var page = new List<FrameLayout>();
                for (int i = 0; i < 3; i++)
                {
                    page.Add(new FrameLayout());
                    pages.AddChidren(page[i]);
                }
                ActivityThread.Pump();
                Assert.Equal((70, 460), (page[0].AndroidView.Left, page[0].AndroidView.Width));
                Assert.Equal(70 + 480, page[1].AndroidView.Left);

                // A 400-pixel leftward fling logs the scroll's start and end before the page
                // change, and moving one page scrolls the inner group by 480.
                Host.Drag(pages, 500, 150, 100, 150, 80);
                Assert.True(ActivityThread.PumpUntil(() => events.Contains("end")));
                Assert.Equal(new[] { "start", "end", "page 1" }, events);
                Assert.Equal((1, 480), (pages.PageIndex, pages.realViewGroup.ScrollX));
                // The right image is child 1 of the inner group and moves with the scroll: 480
                // scrolled plus the 600 width, minus its own 40.
                var right = ((Android.Views.ViewGroup)pages.realViewGroup).GetChildAt(1);
                Assert.Equal(480 + 600 - 40, right.Left);

                // With scrolling off, the same fling leaves PageIndex at 1.
                pages.ScrollEnabled = false;
                Host.Drag(pages, 500, 150, 100, 150, 80);
                ActivityThread.PumpFor(100);
                Assert.Equal(1, pages.PageIndex);

                // Removing the last page while it is current moves PageIndex back to 1, and an
                // index past the end removes nothing.
                pages.PageIndex = 2;
                pages.RemoveAt(2);
                Assert.Equal((1, 2), (pages.PageIndex, pages.ChildrenCount));
                pages.RemoveAt(5);
                Assert.Equal(2, pages.ChildrenCount);
                pages.RemoveFromParent();
            });
        }

        [Fact]
        public void ScrollLayoutsLineTheirChildrenUpAndScrollToThem()
        {
            Host.Run(() =>
            {
                var row = Host.Show(new HorizontalScrolViewLayout { Width = 1080, Height = 200 });
                var column = Host.Show(new VerticalScrolViewLayout { Y = 200, Width = 1080, Height = 600 });
                // The column's inner group is read directly, because it holds an extra child
                // beyond the added buttons.
                var inner = (Android.Views.ViewGroup)column.realViewGroup;
                for (int i = 0; i < 8; i++)
                {
                    row.AddChidren(new Button { Width = 400, Height = 200 });
                    column.AddChidren(new Button { Width = 1080, Height = 100 });
                    // After three buttons, the inner group has an extra child at index 3 with the
                    // tag asserted below. That child fills the rest of the 600-pixel column, which
                    // the assert expects to be 310.
                    if (i == 2)
                    {
                        ActivityThread.Pump();
                        Assert.Equal(("填充", 600 - 290), (inner.GetChildAt(3).Tag.ToString(), inner.GetChildAt(3).Height));
                    }
                }
                ActivityThread.Pump();
                // Row children are placed 400 apart and column children 100 apart, so child 4 sits
                // at X 1600 and at Y 400.
                Assert.Equal(1600, row.GetChildren(4).X);
                Assert.Equal(400, column.GetChildren(4).Y);
                // With eight 100-pixel buttons there is no space left, so the tagged child shrinks
                // to 0, stays last, and makes nine children.
                Assert.Equal(("填充", 0, 9), (inner.GetChildAt(8).Tag.ToString(), inner.GetChildAt(8).Height, inner.ChildCount));
                // The horizontal layout has its scroll bar off, and turning off the column's bar
                // reaches the native view.
                Assert.False(row.HorizontalScrollBarEnabled);
                column.VerticalScrollBarEnabled = false;
                Assert.False(column.AndroidView.VerticalScrollBarEnabled);

                // Scrolling to child 2 of the row gives 2 × 400 = 800.
                row.ScrollToViewIndex(2);
                column.ScrollToY(50);
                Assert.Equal((800, 50), (row.AndroidView.ScrollX, column.AndroidView.ScrollY));
                // A negative offset is clamped to 0. Scrolling to the last child stops at the end
                // of the content, 8 × 400 − 1080 = 2120.
                row.ScrollToX(-30);
                Assert.Equal(0, row.AndroidView.ScrollX);
                row.ScrollToViewIndex(7);
                Assert.Equal(3200 - 1080, row.AndroidView.ScrollX);
                row.ScrollToX(0);
                // A 600-pixel drag must scroll the row by an amount between 500 and 600; the
                // assert allows a range instead of an exact value.
                Host.Drag(row, 900, 100, 300, 100, 200);
                Assert.InRange(row.AndroidView.ScrollX, 500, 600);
                row.ScrollToX(0);
                // With scrolling off, the same drag leaves the row at 0.
                row.ScrollEnabled = false;
                Host.Drag(row, 900, 100, 300, 100, 200);
                Assert.Equal(0, row.AndroidView.ScrollX);
                row.RemoveFromParent();
                column.RemoveFromParent();
            });
        }

        [Fact]
        public void ARowHeldAndDraggedOntoAnotherIsReportedAsASwap()
        {
            Host.Run(() =>
            {
                var list = Host.Show(new MusicVerticalScrolViewLayout { Width = 1080, Height = 900 });
                var rows = new List<Button>();
                for (int i = 0; i < 3; i++)
                {
                    // Three rows 200 high fill y 0 to 600 of the 900-pixel list.
                    rows.Add(new Button { Y = 200 * i, Width = 1080, Height = 200 });
                    list.AddChidren(rows[i]);
                }
                ActivityThread.Pump();
                var swaps = new List<(View, View)>();
                var dropped = new List<View>();
                list.ReplaceChanged += (target, dragged) => swaps.Add((target, dragged));
                list.LongPressAction += dragged => dropped.Add(dragged);

                // Holds still for 600 ms so the list takes the touch as a long press, then moves
                // in five equal steps, releases and pumps.
                void holdAndDrag(float fromY, float toY)
                {
                    var (x, y1) = Host.OnScreen(list, 500, fromY);
                    var (_, y2) = Host.OnScreen(list, 500, toY);
                    ActivityThread.Touch(MotionEventActions.Down, x, y1);
                    ActivityThread.PumpFor(600);
                    for (int i = 1; i <= 5; i++)
                    {
                        ActivityThread.Touch(MotionEventActions.Move, x, y1 + (y2 - y1) * i / 5);
                    }
                    ActivityThread.Touch(MotionEventActions.Up, x, y2);
                    ActivityThread.Pump();
                }

                // Dragging row 0 from y 100 onto row 2 at y 500 reports (target, dragged) =
                // (rows[2], rows[0]). The list only reports the swap, leaving rows[0] at Y 0.
                holdAndDrag(100, 500);
                Assert.Equal(new[] { ((View)rows[2], (View)rows[0]) }, swaps);
                Assert.Equal(0, rows[0].Y);
                // Dropping row 1 at y 800, below the last row, reports it through LongPressAction
                // instead of as a swap.
                holdAndDrag(300, 800);
                Assert.Equal(new View[] { rows[1] }, dropped);
                list.RemoveFromParent();
            });
        }

        [Fact]
        public void APullOrBeginHeaderRefreshingStartsOneRefreshUntilItEnds()
        {
            Host.Run(() =>
            {
                int refreshes = 0;
                var layout = Host.Show(new VerticalRefreshLayout { Width = 1080, Height = 800 });
                layout.AddChidren(new Button { Width = 1080, Height = 300 });
                layout.BeginHeaderRefreshingAction += () => refreshes++;
                ActivityThread.Pump();

                // A second BeginHeaderRefreshing while one is running starts no new refresh.
                layout.BeginHeaderRefreshing();
                layout.BeginHeaderRefreshing();
                Assert.Equal(1, refreshes);
                // EndHeaderRefreshing brings the native layout back to the None state.
                layout.EndHeaderRefreshing();
                var native = (Com.Scwang.Smartrefresh.Layout.SmartRefreshLayout)layout.AndroidView;
                Assert.Equal(Com.Scwang.Smartrefresh.Layout.Constant.RefreshState.None, native.State);

                // A 100-pixel pull does not start a refresh. A 300-pixel pull does, and leaves the
                // native layout refreshing until the end call.
                Host.Drag(layout, 500, 100, 500, 200, 300);
                Assert.Equal(1, refreshes);
                Host.Drag(layout, 500, 100, 500, 400, 300);
                Assert.Equal(2, refreshes);
                Assert.Equal(Com.Scwang.Smartrefresh.Layout.Constant.RefreshState.Refreshing, native.State);
                layout.EndHeaderRefreshing();
                layout.RemoveFromParent();
            });
        }

        [Fact]
        public void TheDrawerOpensFromCodeAlwaysAndFromTheEdgeUnlessLocked()
        {
            Host.Run(() =>
            {
                var drawer = Host.Show(new UIDrawerLayout { Width = 1080, Height = 1000 });
                var content = new Button { Width = 1080, Height = 1000 };
                var menu = new Button { Text = "Settings" };
                drawer.AddChidren(content);
                drawer.AddLeftView(menu);
                ActivityThread.Pump();
                var native = (Android.Support.V4.Widget.DrawerLayout)drawer.AndroidView;
                // Child 1 of the native DrawerLayout wraps the left menu. While closed, it sits
                // one full width to the left, at −1080.
                var menuLayout = (Android.Views.ViewGroup)native.GetChildAt(1);
                Assert.Same(menu.AndroidView, menuLayout.GetChildAt(0));
                Assert.Equal(-1080, menuLayout.Left);

                // Opening from code must mark the drawer open and slide the menu layout to 0 once
                // pumped.
                drawer.OpenLeftMenu();
                ActivityThread.Pump();
                Assert.True(native.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start));
                Assert.Equal(0, menuLayout.Left);
                drawer.CloseLeftMenu();
                Assert.False(native.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start));

                // Locking stops an edge drag from opening the drawer, while unlocking lets the
                // same drag open it.
                drawer.IsDrawerLockMode = true;
                Host.Drag(drawer, 10, 500, 800, 500, 300);
                Assert.False(native.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start));
                drawer.IsDrawerLockMode = false;
                Host.Drag(drawer, 10, 500, 800, 500, 300);
                Assert.True(native.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start));

                // LeftViewRemoveAllViews empties the native menu layout.
                drawer.LeftViewRemoveAllViews();
                Assert.Equal(0, menuLayout.ChildCount);
                drawer.RemoveFromParent();
            });
        }
    }
}
