/*
 * Declares RootView, a ViewGroup subclass whose parameterless constructor does nothing.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Shared
{
    class RootView : ViewGroup
    {
        public RootView()
        {

        }
    }
}
