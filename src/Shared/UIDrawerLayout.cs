/*
 * Builds a side-drawer container from an Android DrawerLayout with a full-size main frame and a
 * left menu panel. The constructor creates the drawer and registers it as viewGroup and the main
 * frame as realViewGroup. It then adds the frame first and the left panel second with Start
 * gravity. Width and Height forward size changes to the drawer's layout params once IsCanRefresh
 * is true. The lock mode and the open and close methods act only on the Start drawer.
 */
using Android.Content;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Widget;

namespace Shared
{
    public class UIDrawerLayout : ViewGroup
    {
        public override int Width
        {
            set
            {
                base.Width = value;
                // Before IsCanRefresh is true only the base value is stored; the drawer's layout
                // params are left as they are.
                if (!IsCanRefresh)
                {
                    return;
                }

                var layoutParams = androidDrawerLayout.LayoutParameters;
                // The layout params are read, changed and assigned back so the Android view picks
                // up the new size.
                layoutParams.Width = Width;
                androidDrawerLayout.LayoutParameters = layoutParams;
            }
            get => base.Width;
        }

        public override int Height
        {
            set
            {
                base.Height = value;
                if (!IsCanRefresh)
                {
                    return;
                }

                var layoutParams = androidDrawerLayout.LayoutParameters;
                layoutParams.Height = Height;
                androidDrawerLayout.LayoutParameters = layoutParams;
            }
            get => base.Height;
        }

        public UIDrawerLayout()
        {
            androidDrawerLayout = new AndroidDrawerLayout(Application.Activity, this);
            viewGroup = androidDrawerLayout;
            leftLinarLayout = new LinearLayout(Application.Activity)
            {
                Alpha = 1,
            };
            mainFrameLayout = new Android.Widget.FrameLayout(Application.Activity)
            {
                Alpha = 1
            };
            realViewGroup = mainFrameLayout;

            var lp = new DrawerLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);
            // DrawerLayout treats its first child as the main content, so the frame must be added
            // before the menu.
            androidDrawerLayout.AddView(mainFrameLayout, lp);//设置主体内容的布局

            // The menu panel is as wide as Application.CurrentWidth and as tall as the drawer;
            // AddLeftView reuses these params for each menu view.
            var rp = new DrawerLayout.LayoutParams(Application.CurrentWidth, Android.Views.ViewGroup.LayoutParams.MatchParent);
            rp.Gravity = GravityCompat.Start;//一定要设置Gravity属性指明View的位置
            androidDrawerLayout.AddView(leftLinarLayout, rp);//设置兰左侧滑菜单的布局
        }

        private class AndroidDrawerLayout : DrawerLayout
        {
            private View _view;
            private int mTouchSlop => Android.Views.ViewConfiguration.Get(Context).ScaledTouchSlop;

            public AndroidDrawerLayout(Context context, View view) : base(context)
            {
                _view = view;
            }
        }

        private bool _IsDrawerLockMode { get; set; }
        public bool IsDrawerLockMode
        {
            get
            {
                return _IsDrawerLockMode;
            }
            set
            {
                _IsDrawerLockMode = value;
                // LockModeLockedClosed keeps the drawer shut against swipes, but OpenLeftMenu can
                // still open it from code.
                if (_IsDrawerLockMode)
                {
                    // 禁止手势滑动
                    androidDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
                }
                else
                {
                    // 取消手势滑动锁
                    androidDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
                }
            }
        }

        #region cls属性

        /// <summary>打开左侧菜单</summary>
        public void OpenLeftMenu()
        {
            //检测菜单是不是开启
            if (!androidDrawerLayout.IsDrawerOpen(GravityCompat.Start))
            {
                androidDrawerLayout.OpenDrawer(GravityCompat.Start);
            }
        }

        public void CloseLeftMenu()
        {
            //检测菜单是不是开启
            if (androidDrawerLayout.IsDrawerOpen(GravityCompat.Start))
            {
                androidDrawerLayout.CloseDrawer(GravityCompat.Start);
            }
        }

        /// <summary>定义菜单内部的页面</summary>
        public void AddLeftView(View view)
        {
            // An Android view can have only one parent, so any existing parent is detached before
            // the view is added to the menu panel. Parent is set on the shared view first.
            view.Parent = this; //设置父亲
                                //如果有则释放掉
            if (view.AndroidView.Parent != null)
            {
                (view.AndroidView.Parent as Android.Views.ViewGroup)?.RemoveView(view.AndroidView);
            }

            // Each added view is sized from the panel's own params, for example CurrentWidth wide
            // and MATCH_PARENT (-1) high. Views are added after any earlier ones rather than
            // replacing them.
            leftLinarLayout.AddView(view.AndroidView, new Android.Views.ViewGroup.LayoutParams(leftLinarLayout.LayoutParameters.Width, leftLinarLayout.LayoutParameters.Height));
        }

        public void LeftViewRemoveAllViews()
        {
            if (leftLinarLayout == null)
            {
                return;
            }

            leftLinarLayout.RemoveAllViews();
        }

        private LinearLayout leftLinarLayout;
        private Android.Widget.FrameLayout mainFrameLayout;
        private AndroidDrawerLayout androidDrawerLayout;

        #endregion
    }
}
