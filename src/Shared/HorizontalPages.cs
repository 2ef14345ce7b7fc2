/*
 * Pages child views horizontally inside an InnerHorizontalPages, which sits in an
 * AndroidFrameLayout. Each child is recorded in viewList and its native view is added to the inner
 * container. Page selection, scrolling, sizing and the JMBJ and TCBJ values are forwarded to that
 * inner container. Native updates happen only while IsCanRefresh is true. Removals re-lay out the
 * pages and keep the page index within the remaining children.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace Shared
{
    public class HorizontalPages : ViewGroup
    {
        public Action<HorizontalPages, int> PageChange;
        public Action StartScrollAction;
        public Action EndScrollAction;
        private ImageView LeftImageView;
        private ImageView RightImageView;
        public bool IsSetLeftAndRightImageView=false;
        public override int Height
        {
            get
            {
                return base.Height;
            }
            // The size is always stored on the base, but it reaches the inner container's layout
            // parameters only when a refresh is allowed.
            set
            {
                base.Height = value;
                if (IsCanRefresh == false) return;
                var layout = realViewGroup.LayoutParameters;
                layout.Height = Height;
                realViewGroup.LayoutParameters = layout;
            }
        }
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
                if (IsCanRefresh == false) return;
                var layout = realViewGroup.LayoutParameters;
                layout.Width = Width;
                realViewGroup.LayoutParameters = layout;
            }
        }
        public HorizontalPages()
        {
            viewGroup = new AndroidFrameLayout(Application.Activity, null);
            realViewGroup = new InnerHorizontalPages(Application.Activity, this);
            viewGroup.AddView(realViewGroup);
        }
        /// <summary>
        /// Both images must be non-null, or nothing changes. Otherwise every native view is cleared
        /// from the inner container, pages included, before the two images are added and refreshed.
        /// </summary>
        public void SetLeftAndRightImageView(ImageView mLeftImageView, ImageView mRightImageView)
        {
            if (mLeftImageView == null) return;
            if (mRightImageView == null) return;
            realViewGroup.RemoveAllViews();
            LeftImageView = mLeftImageView;
            realViewGroup.AddView(LeftImageView.AndroidView);
            LeftImageView.Parent = this;
            LeftImageView.Refresh();
            RightImageView = mRightImageView;
            realViewGroup.AddView(RightImageView.AndroidView);
            RightImageView.Parent = this;
            RightImageView.Refresh();
            IsSetLeftAndRightImageView = true;
        }
        int pageIndex;
        public int PageIndex
        {
            get
            {
                // Reads the inner container's current screen, not the stored pageIndex field.
                return ((InnerHorizontalPages)realViewGroup).CurrentScreen;
            }
            set
            {
                // Negative values and values above ChildrenCount are ignored. An accepted value is
                // stored even when the selection cannot be applied yet.
                if (value < 0 || ChildrenCount < value)
                    return;
                pageIndex = value;
                if (IsCanRefresh == false) return;
                ((InnerHorizontalPages)realViewGroup).SetSelection(value);
            }
        }
        public bool ScrollEnabled
        {
            get
            {
                return ((InnerHorizontalPages)realViewGroup).ScrollEnabled;
            }
            set
            {
                ((InnerHorizontalPages)realViewGroup).ScrollEnabled = value;
            }
        }

        /// <summary>
        /// The native view is attached even when refreshing is blocked. Only the view and its
        /// direct children are refreshed, so deeper descendants are not.
        /// </summary>
        public override void AddChidren(View view)
        {

            view.Parent = this;
            viewList.Add(view);
            realViewGroup.AddView(view.AndroidView);
            if (IsCanRefresh == false) return;
            view.Refresh();
            if (view is ViewGroup)
            {
                var viewGroup = (ViewGroup)view;
                for (int i = 0; i < viewGroup.ChildrenCount; i++)
                {
                    var child = viewGroup.GetChildren(i);
                    child.Refresh();
                }
            }
        }

        /// <summary>
        /// With three pages on index 2, removing one leaves ChildrenCount 2, so PageIndex is
        /// clamped to 1.
        /// </summary>
        internal override void Remove(View view)
        {
            base.Remove(view);
            ((InnerHorizontalPages)realViewGroup).ReLocation();

            if (PageIndex > ChildrenCount - 1)
            {
                PageIndex = ChildrenCount - 1;
            }
        }

        public override void RemoveAll()
        {
            base.RemoveAll();
            ((InnerHorizontalPages)realViewGroup).ReLocation();
            // Returns the selection to the first page once every page is gone.
            PageIndex = 0;
        }

        public override void RemoveAt(int index)
        {
            // Out-of-range indexes are ignored; with three views, index 3 does nothing.
            if (viewList.Count - 1 < index || index < 0) return;
            var view = viewList[index];
            Remove(view);
        }
        public bool isScrolling = false;
        public int JMBJ
        {
            get
            {
                return ((InnerHorizontalPages)realViewGroup).JMBJ;
            }
            // Changing this value recomputes the inner page width at once. TCBJ below behaves the
            // same way.
            set
            {
                ((InnerHorizontalPages)realViewGroup).JMBJ = value;
                ((InnerHorizontalPages)realViewGroup).RefreshPageWidth();
            }
        }
        public int TCBJ
        {
            get
            {
                return ((InnerHorizontalPages)realViewGroup).TCBJ;
            }
            set
            {
                ((InnerHorizontalPages)realViewGroup).TCBJ = value;
                ((InnerHorizontalPages)realViewGroup).RefreshPageWidth();
            }
        }
        /// <summary>
        /// ISScrolling and Decelerating both report the same public isScrolling flag.
        /// </summary>
        public bool ISScrolling
        {
            get
            {
                return isScrolling;
            }
        }
        public bool Decelerating
        {
            get
            {
                return isScrolling;
            }
        }
    }

}
