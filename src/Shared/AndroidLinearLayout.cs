/*
 * Hosts a shared View inside an Android LinearLayout: it hands the View every touch the layout
 * receives, always reports the touch as consumed, and passes disallow-intercept requests to its
 * parent after logging them with the current height.
 */
namespace Shared
{
    class AndroidLinearLayout : Android.Widget.LinearLayout
    {
        View _view;
        bool disallowIntercept;
        public AndroidLinearLayout(Android.Content.Context context, View view) : base(context)
        {
            _view = view;

        }

        public override bool OnTouchEvent(Android.Views.MotionEvent e)
        {
            base.OnTouchEvent(e);
            _view?.TouchEvent(e);
            return true;
        }
        public override void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            this.disallowIntercept = disallowIntercept;
            RENVETOUtils.WriteLine($"{this.GetType()} Height->{Height} RequestDisallowInterceptTouchEvent->{disallowIntercept}");
            base.RequestDisallowInterceptTouchEvent(disallowIntercept);
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }
    }
}
