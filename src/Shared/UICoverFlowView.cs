/*
 * Shows a list of shared Views as cards in the library cover-flow pager and reports clicks and
 * page changes. viewList holds the shared views. Every add or remove rebuilds mAndroidViewsList
 * from their AndroidView objects and hands it to the pager through UpdateViewsList, so both lists
 * keep the same order. pageIndex is written by the PageIndex setter and by the gallery listener.
 * PageIndex only moves the pager when the value names an existing card.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Com.Renveto.Widget.CoverFlowViewPager;

namespace Shared
{
    public class UICoverFlowView : View
    {
        private RENVETOCoverFlowViewPager mRENVETOCoverFlowViewPager
        {
            get => AndroidView as RENVETOCoverFlowViewPager;
            set => AndroidView = value;
        }

        /// <summary>
        /// The same list instance is given to InitBanner in the constructor. UpdateViewsList clears
        /// and refills it in place before passing it again.
        /// </summary>
        private List<Android.Views.View> mAndroidViewsList = new List<Android.Views.View>();
        /// <summary>
        /// Assigned as Parent of each added card, so cards report this group rather than the
        /// cover-flow view as their parent.
        /// </summary>
        private ViewGroup Parents { get; set; }
        private int pageIndex;
        /// <summary>持有的view</summary>
        private List<View> viewList = new List<View>();
        public Action<int> OnSelectChangeEvent;
        public Action<int> OnCoverFlowViewClickEvent;

        private OnSelectChangeListener mOnSelectChangeListener;

        public UICoverFlowView()
        {
            mRENVETOCoverFlowViewPager = new RENVETOCoverFlowViewPager(Application.Activity);
            // The pager is configured in one chain on the still-empty list, ending with
            // FinishConfig before the gallery listener is attached.
            mRENVETOCoverFlowViewPager.InitBanner(mAndroidViewsList, true, 15).AddPageMargin(0, 100).FinishConfig().AddGalleryListener(new OnSelectChangeListener(this));

            Parents = new ViewGroup();
        }

        private  void UpdateViewsList()
        {
            mAndroidViewsList.Clear();
            foreach (var item in viewList)
            {
                mAndroidViewsList.Add(item.AndroidView);
            }

            mRENVETOCoverFlowViewPager.UpdateViewsList(mAndroidViewsList);
        }

        /// <summary>当前页码</summary>
        public int PageIndex
        {
            get => pageIndex;
            set
            {
                // Values outside the cards, such as -1 or Count, are ignored without error.
                if (value < 0 || viewList.Count <= value)
                {
                    return;
                }

                pageIndex = value;
                mRENVETOCoverFlowViewPager.SetCurrentItem(pageIndex);
            }
        }

        public void Remove( View view)
        {
            if (view == null)
            {
                return;
            }

            // As RemoveAt does, the pager is refreshed so it no longer shows the view.
            viewList.Remove(view);
            UpdateViewsList();
        }

        /// <summary>
        /// 向视图组中添加对应的view
        /// </summary>
        /// <param name="view">所要添加的view对象</param>
        public void AddChidren(View view)
        {
            view.Parent = Parents;
            //添加到list
            viewList.Add(view);
            UpdateViewsList();
            //修改view 的view内容
            view.Refresh();
            //修改viewGourp内容
            if (view is ViewGroup)
            {
                //变为容器
                ViewGroup viewGroup = (ViewGroup)view;
                //遍历容器中的view
                for (var i = 0; i < viewGroup.ChildrenCount; i++)
                {
                    viewGroup.GetChildren(i).Refresh();
                }
            }
        }

        public void RemoveAll()
        {
            viewList.Clear();
            UpdateViewsList();
        }

        /// <summary>
        /// 移除对应位置的view
        /// </summary>
        /// <param name="index">对应的缩影</param>
        public void RemoveAt(int index)
        {
            // An index outside 0..Count-1 makes GetChildren return null, so the call does nothing.
            // Otherwise the card at that index is removed by reference and the pager is refreshed.
            if (GetChildren(index) != null)
            {
                viewList.Remove(GetChildren(index));
                UpdateViewsList();
            }
        }

        public View GetChildren(int index)
        {
            //如果越界就返回空
            if (viewList.Count - 1 < index || index < 0)
            {
                return null;
            }

            return viewList[index];
        }

        public class OnSelectChangeListener : Java.Lang.Object, RENVETOCoverFlowViewPager.IOnClickGalleryListener
        {
            private UICoverFlowView _UICoverFlowView;

            public OnSelectChangeListener(UICoverFlowView view)
            {
                _UICoverFlowView = view;
            }

            public void OnGalleryClick(int p0)
            {
                _UICoverFlowView.OnCoverFlowViewClickEvent?.Invoke(p0);
                // pageIndex is written to the field, not through PageIndex, so the pager is not
                // told to move to the page it already shows.
                _UICoverFlowView.pageIndex = p0;
            }

            public void OnGalleryPositionChange(int p0)
            {
                _UICoverFlowView.OnSelectChangeEvent?.Invoke(p0);
                _UICoverFlowView.pageIndex = p0;
            }
        }
    }
}
