// A small working replacement for the third-party SmartRefreshLayout library
// (Com.Scwang.Smartrefresh.Layout), for building and running the library here, with only what
// VerticalRefreshLayout calls. The layout holds a header and the content; AutoRefresh, or a pull
// down past the header while the content is at its top, starts a refresh and calls the listener;
// FinishRefresh ends it.
using System;
using Android.Content;
using Android.Views;
using Com.Scwang.Smartrefresh.Layout.Api;
using Com.Scwang.Smartrefresh.Layout.Constant;
using Com.Scwang.Smartrefresh.Layout.Header;
using Com.Scwang.Smartrefresh.Layout.Listener;

namespace Com.Scwang.Smartrefresh.Layout.Api
{
    public interface IRefreshLayout : Android.Runtime.IJavaObject
    {
    }
}

namespace Com.Scwang.Smartrefresh.Layout.Listener
{
    public interface IOnRefreshListener : Android.Runtime.IJavaObject
    {
        void OnRefresh(IRefreshLayout p0);
    }
}

namespace Com.Scwang.Smartrefresh.Layout.Constant
{
    /// <summary>
    /// The library's RefreshState has many more states, such as ReleaseToRefresh and the loading
    /// states. This stub only moves between these three.
    /// </summary>
    public enum RefreshState
    {
        None,
        PullDownToRefresh,
        Refreshing,
    }
}

namespace Com.Scwang.Smartrefresh.Layout.Header
{
    /// <summary>The header shown above the content while it is pulled; 60 dp high.</summary>
    public class ClassicsHeader : Android.Views.View
    {
        public ClassicsHeader(Context context) : base(context)
        {
            LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)(60 * context.Resources.DisplayMetrics.Density));
        }

        public bool EnableLastTime { get; private set; } = true;

        /// <summary>
        /// This only stores the flag. This header is a plain, empty View with no text to show or
        /// hide, whereas the library's ClassicsHeader draws an arrow, status text and the last
        /// update time.
        /// </summary>
        public ClassicsHeader SetEnableLastTime(bool enable)
        {
            EnableLastTime = enable;
            return this;
        }
    }
}

namespace Com.Scwang.Smartrefresh.Layout
{
    public class SmartRefreshLayout : Android.Widget.FrameLayout, IRefreshLayout
    {
        ClassicsHeader header;
        IOnRefreshListener listener;
        float downY, lastY;
        bool pulling;

        public SmartRefreshLayout(Context context) : base(context) { }

        public RefreshState State { get; private set; } = RefreshState.None;

        /// <summary>How far the content is pulled down.</summary>
        public int PullDistance { get; private set; }

        public SmartRefreshLayout SetRefreshHeader(ClassicsHeader header)
        {
            if (this.header != null) RemoveView(this.header);
            this.header = header;
            AddView(header, 0);
            return this;
        }

        public SmartRefreshLayout SetOnRefreshListener(IOnRefreshListener listener)
        {
            this.listener = listener;
            return this;
        }

        /// <summary>
        /// This refreshes at once and calls the listener synchronously. The library's autoRefresh
        /// instead opens the header with an animation before the refresh starts.
        /// </summary>
        public bool AutoRefresh()
        {
            if (State == RefreshState.Refreshing) return false;
            State = RefreshState.Refreshing;
            PullDistance = header?.LayoutParameters.Height ?? 0;
            RequestLayout();
            listener?.OnRefresh(this);
            return true;
        }

        public SmartRefreshLayout FinishRefresh()
        {
            State = RefreshState.None;
            PullDistance = 0;
            RequestLayout();
            return this;
        }

        Android.Views.View content
        {
            get
            {
                for (int i = 0; i < ChildCount; i++)
                    if (GetChildAt(i) != header) return GetChildAt(i);
                return null;
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            if (header != null)
                header.Layout(0, PullDistance - header.MeasuredHeight, header.MeasuredWidth, PullDistance);
            var view = content;
            if (view != null)
                view.Layout(view.Left, PullDistance, view.Right, PullDistance + view.MeasuredHeight);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    downY = lastY = ev.GetY();
                    pulling = false;
                    break;
                case MotionEventActions.Move:
                    var view = content;
                    if (State != RefreshState.Refreshing && ev.GetY() - downY > ViewConfiguration.Get(Context).ScaledTouchSlop && (view == null || view.ScrollY == 0))
                    {
                        pulling = true;
                        lastY = ev.GetY();
                        State = RefreshState.PullDownToRefresh;
                    }
                    break;
            }
            return pulling;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            if (!pulling) return ev.Action == MotionEventActions.Down;
            switch (ev.Action)
            {
                case MotionEventActions.Move:
                    PullDistance = Math.Max(0, PullDistance + (int)(ev.GetY() - lastY));
                    lastY = ev.GetY();
                    RequestLayout();
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    pulling = false;
                    if (header != null && PullDistance >= header.LayoutParameters.Height)
                    {
                        State = RefreshState.None;
                        AutoRefresh();
                    }
                    else
                    {
                        FinishRefresh();
                    }
                    break;
            }
            return true;
        }
    }
}
