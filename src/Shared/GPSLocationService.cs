/*
 * Receives GPS updates for as long as the service exists: they are requested once a second with no
 * minimum distance on creation and removed on destroy. Each fix is passed on as latitude and
 * longitude only while GPS is enabled on Application.
 */
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;

namespace Shared
{
    /// <summary>
    /// Passes each GPS position to Application.LocationAction while Application.IsGpsEnable.
    /// </summary>
    [Service]
    public class GPSLocationService : Service, ILocationListener
    {
        LocationManager locationManager;

        public override IBinder OnBind(Intent intent)
        {
            // Null means the service cannot be bound, only started.
            return null;
        }

        public override void OnCreate()
        {
            base.OnCreate();
            locationManager = (LocationManager)GetSystemService(LocationService);
            locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 1000, 0, this);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            locationManager?.RemoveUpdates(this);
        }

        public void OnLocationChanged(Location location)
        {
            if (Application.IsGpsEnable)
            {
                Application.LocationAction?.Invoke(location.Latitude, location.Longitude);
            }
        }
    }
}
