/*
 * Provides a frame container backed by an Android FrameLayout, either one created around this
 * object or an existing native one, with a native subclass that forwards touches to the owning
 * View and relays disallow-intercept requests upward.
 */
namespace Shared
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout()
        {
            viewGroup = new AndroidFrameLayout(Application.Activity, this);
            realViewGroup = viewGroup;
        }
        internal FrameLayout(Android.Widget.FrameLayout frameLayout)
        {
            viewGroup = frameLayout;
            realViewGroup = viewGroup;
        }
    }
    class AndroidFrameLayout : Android.Widget.FrameLayout
    {
        View _view;
        bool disallowIntercept;
        public AndroidFrameLayout(Android.Content.Context context, View view) : base(context)
        {
            _view = view;
        }

        /// <summary>
        /// Reporting every touch as consumed keeps this layout receiving the rest of a gesture
        /// after its Down.
        /// </summary>
        public override bool OnTouchEvent(Android.Views.MotionEvent e)
        {
            base.OnTouchEvent(e);
            _view?.TouchEvent(e);
            return true;
        }

        public override void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            this.disallowIntercept = disallowIntercept;
            base.RequestDisallowInterceptTouchEvent(disallowIntercept);
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }
    }
}
