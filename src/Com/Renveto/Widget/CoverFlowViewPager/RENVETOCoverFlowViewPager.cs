/*
 * Shows a row of pages with the current one in the middle and part of each neighbour at the sides,
 * and turns touches into taps and one-page swipes. Pages are laid out side by side, each narrower
 * than the view by twice the side padding, and the view scrolls by one page width plus margin per
 * page, so the current item alone decides the scroll. Touches pass the intercept check first,
 * which takes the gesture once the finger moves past the touch slop, and the listener hears taps
 * and position changes. The setup methods return the view so they can be chained.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Com.Renveto.Widget.CoverFlowViewPager
{
    /// <summary>
    /// A gallery of pages side by side: the current page in the middle, the neighbours showing at the
    /// sides. A swipe past the touch slop turns to the next or previous page; a tap is a click on the
    /// current one.
    /// </summary>
    public class RENVETOCoverFlowViewPager : ViewGroup
    {
        public interface IOnClickGalleryListener
        {
            void OnGalleryClick(int p0);

            void OnGalleryPositionChange(int p0);
        }

        IOnClickGalleryListener listener;
        bool isGallery;
        int galleryValue;
        int pageMargin;
        int sidePadding;
        int currentItem;
        float downX;
        bool dragging;

        public RENVETOCoverFlowViewPager(Context context) : base(context)
        {
        }

        /// <summary>
        /// Takes the pages; isGallery and value are kept for the way the pages are drawn.
        /// </summary>
        public RENVETOCoverFlowViewPager InitBanner(IList<View> views, bool isGallery, int value)
        {
            this.isGallery = isGallery;
            galleryValue = value;
            UpdateViewsList(views);
            return this;
        }

        /// <summary>
        /// The gap between pages and how far the neighbouring pages show, in pixels.
        /// </summary>
        public RENVETOCoverFlowViewPager AddPageMargin(int pageMargin, int sidePadding)
        {
            this.pageMargin = pageMargin;
            this.sidePadding = sidePadding;
            RequestLayout();
            return this;
        }

        public RENVETOCoverFlowViewPager FinishConfig()
        {
            RequestLayout();
            return this;
        }

        public void AddGalleryListener(IOnClickGalleryListener listener) { this.listener = listener; }

        public void UpdateViewsList(IList<View> views)
        {
            RemoveAllViews();
            // A view that already sits in another parent is taken out first, since an Android view
            // can have only one parent.
            foreach (var view in views)
            {
                (view.Parent as ViewGroup)?.RemoveView(view);
                AddView(view);
            }
            // Keeps the current page valid for the new list; with no pages Min gives -1, which Max
            // lifts to 0.
            currentItem = Math.Max(0, Math.Min(currentItem, ChildCount - 1));
            ScrollTo(currentItem * pageStep, 0);
        }

        public void SetCurrentItem(int item)
        {
            item = Math.Max(0, Math.Min(item, ChildCount - 1));
            // When the clamped index is already current there is no scroll and no callback, so a
            // swipe past either end is silent.
            if (item == currentItem) return;
            currentItem = item;
            ScrollTo(currentItem * pageStep, 0);
            listener?.OnGalleryPositionChange(currentItem);
        }

        /// <summary>
        /// Example: a width of 1000 with side padding 100 and margin 20 gives pages 800 wide and a
        /// step of 820. At page 1 the scroll is 820, so that page shows from 100 to 900 and each
        /// neighbour shows 80 px at the edge.
        /// </summary>
        int pageWidth
        {
            get { return Math.Max(0, MeasuredWidth - 2 * sidePadding); }
        }

        int pageStep
        {
            get { return pageWidth + pageMargin; }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Takes the size the parent offers (0 when the spec is unspecified) and gives each
            // page exactly the page width and the full height.
            SetMeasuredDimension(GetDefaultSize(0, widthMeasureSpec), GetDefaultSize(0, heightMeasureSpec));
            for (int i = 0; i < ChildCount; i++)
                GetChildAt(i).Measure(MeasureSpec.MakeMeasureSpec(pageWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(MeasuredHeight, MeasureSpecMode.Exactly));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                int left = sidePadding + i * pageStep;
                GetChildAt(i).Layout(left, 0, left + pageWidth, b - t);
            }
            // The scroll is set again after every layout because the page step changes with the
            // measured width.
            ScrollTo(currentItem * pageStep, 0);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down)
            {
                downX = ev.GetX();
                dragging = false;
            }
            else if (ev.Action == MotionEventActions.Move && Math.Abs(ev.GetX() - downX) > ViewConfiguration.Get(Context).ScaledTouchSlop)
            {
                dragging = true;
            }
            else if (ev.Action == MotionEventActions.Up && !dragging)
            {
                // A page that takes touches itself is tapped: the gallery sees only this release.
                listener?.OnGalleryClick(currentItem);
            }
            // Returning true once the finger has moved past the slop makes the gallery take the
            // rest of the gesture from the page under it.
            return dragging;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    downX = ev.GetX();
                    dragging = false;
                    break;
                case MotionEventActions.Move:
                    if (Math.Abs(ev.GetX() - downX) > ViewConfiguration.Get(Context).ScaledTouchSlop)
                        dragging = true;
                    break;
                // A release without a drag is a tap on the current page. After a drag only one
                // page is turned however far the finger went: ending left of the start shows the
                // next page, otherwise the previous one, and SetCurrentItem clamps at the ends.
                case MotionEventActions.Up:
                    if (!dragging)
                        listener?.OnGalleryClick(currentItem);
                    else
                        SetCurrentItem(currentItem + (ev.GetX() < downX ? 1 : -1));
                    dragging = false;
                    break;
            }
            // Always true, so the gallery keeps getting the moves and the release of a gesture it
            // started.
            return true;
        }
    }
}
