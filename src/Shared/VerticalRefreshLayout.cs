/*
 * Builds a vertical pull-to-refresh container from three nested native views. A SmartRefreshLayout
 * with a classic header is the outer viewGroup, a ScrollView sits inside it, and a vertical
 * AndroidLinearLayout inside the scroll view serves as realViewGroup. A nested listener forwards
 * the library's refresh callback to BeginHeaderRefreshingAction. BeginHeaderRefreshing and
 * EndHeaderRefreshing check the library's RefreshState first, so starting a refresh that is
 * already running, or finishing one that is not, does nothing. Width and Height are copied onto
 * the inner linear layout while refreshing is allowed.
 */
using Android.Widget;
using Android.Graphics;
using Android.Content;
using Android.Util;

using AScrollView = Android.Widget.ScrollView;
using SmartrefreshLayout = Com.Scwang.Smartrefresh.Layout.SmartRefreshLayout;
using ClassicsHeader = Com.Scwang.Smartrefresh.Layout.Header.ClassicsHeader;
using Com.Scwang.Smartrefresh.Layout.Listener;
using Com.Scwang.Smartrefresh.Layout.Api;
using Java.Lang;
using Com.Scwang.Smartrefresh.Layout.Constant;
using System;
using Android.Views;

namespace Shared
{
    public class VerticalRefreshLayout : ViewGroup
    {
        public Action BeginHeaderRefreshingAction;
        AScrollView mAndroidRefreshScrolView;
        SmartrefreshLayout mSmartRefreshLayout;
        OnRefreshListener mOnRefreshListener;

        public VerticalRefreshLayout()
        {
            mSmartRefreshLayout = new SmartrefreshLayout(Application.Activity);

            var classicsHeader = new ClassicsHeader(Application.Activity);
            // Hides the header's last-updated time line.
            classicsHeader.SetEnableLastTime(false);
            mSmartRefreshLayout.SetRefreshHeader(classicsHeader);
            mOnRefreshListener = new OnRefreshListener(this);
            mSmartRefreshLayout.SetOnRefreshListener(mOnRefreshListener);
            viewGroup = mSmartRefreshLayout;

            mAndroidRefreshScrolView = new AScrollView(Application.Activity, null);
            viewGroup.AddView(mAndroidRefreshScrolView);

            realViewGroup = new AndroidLinearLayout(Application.Activity, this);
            (realViewGroup as AndroidLinearLayout).Orientation = Android.Widget.Orientation.Vertical;
            mAndroidRefreshScrolView.AddView(realViewGroup);
            // Header refreshing is enabled here; both refresh methods return at once while this
            // flag is false.
            IsCanHeaderRefresh = true;
        }

        public override int Width
        {
            get => base.Width;
            set
            {
                base.Width = value;
                if (!IsCanRefresh)
                    return;
                // The inner layout is given the control's width, read back from the base property
                // that was just set.
                var layoutParams = realViewGroup.LayoutParameters;
                layoutParams.Width = Width;
                realViewGroup.LayoutParameters = layoutParams;

            }
        }

        public override int Height
        {
            get => base.Height;
            set
            {
                base.Height = value;
                // While IsCanRefresh is false only the base size changes, and the inner layout
                // keeps its old height.
                if (!IsCanRefresh)
                    return;
                var layoutParams = realViewGroup.LayoutParameters;
                layoutParams.Height = Height;
                realViewGroup.LayoutParameters = layoutParams;
            }
        }

        bool _isCanHeaderRefresh;
        bool IsCanHeaderRefresh { get => _isCanHeaderRefresh;
            set { _isCanHeaderRefresh = value; }
        }

        public void BeginHeaderRefreshing()
        {
            if (!IsCanHeaderRefresh)
                return;
            // Checking the state first keeps a call made during an ongoing refresh from restarting
            // it.
            if (mSmartRefreshLayout.State != RefreshState.Refreshing)
                mSmartRefreshLayout.AutoRefresh();
        }
        public void EndHeaderRefreshing()
        {
            if (!IsCanHeaderRefresh)
                return;
            // The header stays in its refreshing state until this runs, so callers end it once
            // their refresh work is done.
            if (mSmartRefreshLayout.State == RefreshState.Refreshing)
                mSmartRefreshLayout.FinishRefresh();
        }

        public bool VerticalScrollBarEnabled
        {
            get => mAndroidRefreshScrolView.VerticalScrollBarEnabled;
            set { mAndroidRefreshScrolView.VerticalScrollBarEnabled = value; }
        }

        public class OnRefreshListener : Java.Lang.Object, IOnRefreshListener
        {
            VerticalRefreshLayout _VerticalRefreshLayout;
            public OnRefreshListener(VerticalRefreshLayout view)
            {
                _VerticalRefreshLayout = view;

            }
            public void OnRefresh(IRefreshLayout p0)
            {
                // The refresh layout argument is not passed on, because the action takes no
                // arguments.
                _VerticalRefreshLayout.BeginHeaderRefreshingAction?.Invoke();
            }
        }
    }
}
