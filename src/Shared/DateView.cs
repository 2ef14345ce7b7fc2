/*
 * Shows an Android date picker as a Shared View and exposes the chosen date as read-only values.
 * Application.Activity must exist before a DateView is made.
 */
using Android.Views;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Graphics;

namespace Shared
{
    public class DateView : View
    {
        private AndroidDatePicker currentAndroidDatePicker
        {
            get
            {
                return this.AndroidView as AndroidDatePicker;
            }
            set
            {
                this.AndroidView = value;
            }
        }

        public int Year
        {
            get
            {
                return currentAndroidDatePicker.Year;
            }
        }

        public int Month
        {
            get
            {
                // Android's DatePicker counts months from 0, so January reads as 0 and December as
                // 11.
                return currentAndroidDatePicker.Month;
            }
        }

        public int Day
        {
            get
            {
                // DayOfMonth counts from 1.
                return currentAndroidDatePicker.DayOfMonth;
            }
        }

        public DateView()
        {
            currentAndroidDatePicker = new AndroidDatePicker(Application.Activity);
        }

        class AndroidDatePicker : Android.Widget.DatePicker
        {
            public AndroidDatePicker(Context context) : base(context)
            {
            }
        }
    }
}
