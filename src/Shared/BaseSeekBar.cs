/*
 * Throttles progress changes. IsProgressChangeDelay returns true while fewer than
 * ProgressChangeDelayTime milliseconds (default 300) have passed since the last accepted call.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Runtime;
using Android.Views;
using Shared;
using System;
using Android.Graphics.Drawables;
using Android.Net;


namespace Shared
{
    public class BaseSeekBar:View
    {
        #region 属性
        int DelayTime = 300;
        public int ProgressChangeDelayTime
        {
            get { return DelayTime; }
            set { DelayTime = value; }
        }
        DateTime delayDateTime = DateTime.MinValue;
        public bool IsProgressChangeDelay()
        {
            if ((DateTime.Now - delayDateTime).TotalMilliseconds < DelayTime)
            {
                return true;
            }
            else
            {
                // Only accepted calls restart the window, so calls at 0, 100, 200 and 300 ms pass
                // at 0 and 300.
                delayDateTime = DateTime.Now;
                return false;
            }
        }
        #endregion
    }
}
