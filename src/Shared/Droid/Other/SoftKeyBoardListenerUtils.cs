/*
 * Declares a class that stores a root view reference and that view's recorded visible height as
 * private fields.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using static Android.Views.ViewGroup;
using System.Timers;

namespace Shared.Droid.Other
{
    public class SoftKeyBoardListenerUtils
    {
        View rootView;//activity的根视图
        /// <summary>
        /// Starts at zero until something assigns it.
        /// </summary>
        int rootViewVisibleHeight;//纪录根视图的显示高度
    }
}
