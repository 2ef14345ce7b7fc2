using System;
#if __Apple__
using UIKit;
using Foundation;
using CoreGraphics;
#endif
#if __Android__
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Android.OS;
#endif

namespace Shared
{
    public class FocusEventArgs : EventArgs
    {
        public Boolean Focus;
    }
}
