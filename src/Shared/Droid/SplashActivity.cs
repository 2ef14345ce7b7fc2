/*
 * Activity that only forwards its creation to the base Activity and adds no behaviour of its own.
 */
using Android.App;
using Android.OS;

namespace Shared.Droid
{
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
