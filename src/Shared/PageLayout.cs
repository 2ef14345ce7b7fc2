/*
 * Pages views horizontally with a ViewFlow and overlays a strip of dots on its bottom edge, with
 * one dot per page. Page i in viewList, dot i in the strip and the page's Android view are added
 * and removed together, so the position of a page also indexes its dot. The ViewFlow reports page
 * changes to onSwitched, which lights the matching dot and raises PageChange. Sizes, positions and
 * selection reach the Android views only once IsCanRefresh is true. Until then the values are
 * kept, and Refresh later sizes and places the pages.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared
{
    /// <summary>
    /// 视图组类
    /// </summary>
    public class PageLayout : ViewGroup, ViewFlow.ViewSwitchListener
    {
        /// <summary>
        /// 当前PageLayout翻页时的委托
        /// </summary>
        public Action<PageLayout, int> PageChange;
        /// <summary>
        /// Horizontal strip holding one round button per page, used as page dots.
        /// </summary>
        AndroidLinearLayout androidLinearLayout;
        /// <summary>
        /// 视图高度
        /// </summary>
        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                // Before the layout can refresh, only the base value is stored; the ViewFlow keeps
                // its old layout params.
                if (IsCanRefresh == false)
                {
                    return;
                }
                var lp = this.realViewGroup.LayoutParameters;
                lp.Height = Height;
                this.realViewGroup.LayoutParameters = lp;
            }
        }
        /// <summary>
        /// 视图宽度
        /// </summary>
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
                if (IsCanRefresh == false)
                {
                    return;
                }
                var lp = this.realViewGroup.LayoutParameters;
                lp.Width = Width;
                this.realViewGroup.LayoutParameters = lp;
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public PageLayout()
        {
            // viewGroup is the outer frame, realViewGroup is the paging ViewFlow, and this object
            // is registered as its switch listener so that onSwitched runs on page changes.
            viewGroup = new AndroidFrameLayout(Application.Activity, null);
            this.realViewGroup = new ViewFlow(Application.Activity, this);
            (this.realViewGroup as ViewFlow).setOnViewSwitchListener(this);
            viewGroup.AddView(this.realViewGroup);

            androidLinearLayout = new AndroidLinearLayout(Application.Activity, this);
            androidLinearLayout.SetGravity(GravityFlags.Center);
            // The dot strip is 30 dp tall, full width and bottom-aligned, and is added after the
            // ViewFlow so it is drawn over the pages.
            viewGroup.AddView(androidLinearLayout, new Android.Widget.FrameLayout.LayoutParams(Android.Widget.FrameLayout.LayoutParams.MatchParent, DensityUtil.Dip2Px(30), GravityFlags.Bottom));

        }

        /// <summary>
        /// 是否现实圆点
        /// </summary>
        public bool IsShowPoint
        {
            get
            {
                return androidLinearLayout.Visibility == Android.Views.ViewStates.Visible;
            }
            set
            {
                // Invisible hides the dots but keeps the strip's layout space.
                androidLinearLayout.Visibility = value ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
            }
        }
        /// <summary>
        /// 设置滑动状态
        /// </summary>
        public bool ScrollEnabled
        {
            get { return (this.realViewGroup as ViewFlow).ScrollEnabled; }
            set { (this.realViewGroup as ViewFlow).ScrollEnabled = value; }
        }
        /// <summary>
        /// Last index accepted by the setter; the getter reports the ViewFlow's Position instead.
        /// </summary>
        int pageIndex;
        /// <summary>
        ///  滑页位置
        /// </summary>
        public int PageIndex
        {
            get
            {
                return (this.realViewGroup as ViewFlow).Position;
            }
            set
            {
                // Values outside the pages, such as -1 or ChildrenCount, are ignored.
                if (value < 0 || ChildrenCount <= value)
                {
                    return;
                }
                pageIndex = value;
                // Before refresh the index is only recorded and the ViewFlow is not moved.
                if (IsCanRefresh == false)
                {
                    return;
                }
                (this.realViewGroup as ViewFlow).SetSelection(value);
                
            }
        }

        /// <summary>
        /// 添加子视图
        /// </summary>
        /// <param name="view"></param>
        public override void AddChidren(View view)
        {
            view.Parent = this;
            viewList.Add(view);
            // Each page gets its own dot, appended in the same order as viewList.
            var dot = new Android.Widget.Button(Application.Activity);
            int dotRadius = DensityUtil.Dip2Px(5);
            var gd = new Android.Graphics.Drawables.GradientDrawable();
            // The first dot starts lit and every later dot starts grey; onSwitched recolours them
            // on page changes.
            if (viewList.Count == 1)
            {
                gd.SetColor(Android.Graphics.Color.GhostWhite);
            }
            else
            {
                gd.SetColor(Android.Graphics.Color.Gray);
            }
            // A 5 dp corner radius on a 10 dp square draws the button as a circle.
            gd.SetCornerRadius(dotRadius);
            dot.Background = gd;
            var lp = new LinearLayout.LayoutParams(DensityUtil.Dip2Px(10), DensityUtil.Dip2Px(10));
            lp.RightMargin = DensityUtil.Dip2Px(10);
            androidLinearLayout.AddView(dot, lp);
            this.realViewGroup.AddView(view.AndroidView);
            if (IsCanRefresh == false)
            {
                return;
            }
            if (2 <= viewList.Count)
            {
                // Places the new page at the previous page's right edge. For example, with 1080 px
                // pages the second page starts at x = 1080.
                view.X = viewList[viewList.Count - 2].Right;
            }
            view.Refresh();
            if (this.GetType() == typeof(VerticalScrolViewLayout))
            {
                // Starts at -10 and adds each page height. For example, with pages of 300 and 200
                // the content is 490, and in an 800-high viewport the filler gets 800 - 490 = 310.
                int contentHeight = -10;
                foreach (View item in viewList)  //重新计算
                {
                    contentHeight += item.Height;
                }

                // The filler height is zero when the content already fills the viewport.
                realViewGroup.AddView(new LinearLayout(Application.Activity) { Tag = "填充" },   //垂滑视图底部放一个空的view保证能滑动下来
                     new Android.Views.ViewGroup.LayoutParams(LinearLayout.LayoutParams.MatchParent, contentHeight < this.realViewGroup.LayoutParameters.Height ? this.realViewGroup.LayoutParameters.Height - contentHeight : 0));
            }
            // Nested group pages have their own children refreshed too, because they were built
            // before the page was attached.
            if (view is ViewGroup)
            {
                ViewGroup vg = (ViewGroup)view;
                for (int i = 0; i < vg.ChildrenCount; i++)
                {
                    vg.GetChildren(i).Refresh();
                }
            }
        }

        internal override void Remove(View view)
        {
            if (view == null)
            {
                return;
            }
            // Because dots are added in viewList order, this index also selects the page's dot
            // below.
            int index = viewList.FindIndex(obj => obj == view);
            if (index < 0)
            {
                return;
            }
            // The shown page is captured before removal so it can be compared with the removed
            // index afterwards.
            int shown = PageIndex;
            viewList.Remove(view);
            androidLinearLayout.RemoveViewAt(index);

            realViewGroup.RemoveView(view.AndroidView);
            view.Parent = null;
            // Re-placing shifts every later page left by the removed page's width.
            placePages();
            (this.realViewGroup as ViewFlow).SetSelection(PageIndex);
            // When the page shown was removed and the index stays, another page is shown there:
            // its dot is lit and the change reported.
            if (index == shown && shown < viewList.Count)
            {
                onSwitched(realViewGroup.GetChildAt(shown), shown);
            }
        }

        /// <summary>
        /// Pages stand side by side: the first at 0, each other one at the previous page's right
        /// edge.
        /// </summary>
        void placePages()
        {
            for (int i = 0; i < viewList.Count; i++)
            {
                viewList[i].X = i == 0 ? 0 : viewList[i - 1].Right;
            }
        }

        /// <summary>
        /// Pages added before the layout could refresh are sized and placed now.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            foreach (View view in viewList)
            {
                view.Refresh();
            }
            placePages();
        }
        /// <summary>
        /// 移除所有子元素
        /// </summary>
        public override void RemoveAll()
        {
            while (0 < viewList.Count)
            {
                // Each pass removes the current first page, shrinking viewList until it is empty.
                GetChildren(0)?.RemoveFromParent();
            }
            // Clears the dot strip so no dot outlives its page.
            androidLinearLayout.RemoveAllViews();
            (this.realViewGroup as ViewFlow).SetSelection(0);
        }
        /// <summary>
        /// 从索引处移除掉元素
        /// </summary>
        /// <param name="index"></param>
        public override void RemoveAt(int index)
        {
            // Only indexes from 0 to Count - 1 are acted on; anything else is ignored.
            if (viewList.Count - 1 < index || index < 0)
            {
                return;
            }
            // RemoveFromParent calls Remove, which removes the page's dot.
            GetChildren(index)?.RemoveFromParent();
        }

        /// <summary>
        /// 切换当前页面
        /// </summary>
        /// <param name="realView"></param>
        /// <param name="pageIndex"></param>
        public void onSwitched(Android.Views.View realView, int pageIndex)
        {
            // Dot i is lit when i equals the new page index, and every other dot is greyed. An
            // index past the dots lights none.
            for (int i = 0; i < this.androidLinearLayout.ChildCount; i++)
            {
                var btn = this.androidLinearLayout.GetChildAt(i);
                var gd = (GradientDrawable)btn.Background;
                if (i == pageIndex)
                {
                    gd.SetColor(Android.Graphics.Color.GhostWhite);
                }
                else
                {
                    gd.SetColor(Android.Graphics.Color.Gray);
                }
                // Reassigning the background makes the recoloured drawable take effect on the
                // button.
                btn.Background = gd;
            }

            // A negative index recolours the dots but is not reported to PageChange.
            if (PageChange != null && 0 <= pageIndex)
            {
                PageChange(this, pageIndex);
            }
        }
    }
}
