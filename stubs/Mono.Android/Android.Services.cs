// Stand-in for Android's device services (Mono.Android: Android.Media, Android.Net, Android.Locations,
// Android.Telephony, Android.Provider, Android.Manifest, Android.Resource), for building and running
// the library here. Volume, Wi-Fi, network and position are values the host sets on
// Android.App.ActivityThread.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

namespace Android.Media
{
    public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5 }

    public enum VolumeNotificationFlags { ShowUi = 1, PlaySound = 4 }

    public sealed class AudioManager : Java.Lang.Object
    {
        internal AudioManager() { }

        public int GetStreamVolume(Stream streamType) => ActivityThread.StreamVolume(streamType);
        /// <summary>
        /// One maximum for every stream here, since streamType is ignored; on Android each stream
        /// has its own maximum.
        /// </summary>
        public int GetStreamMaxVolume(Stream streamType) => ActivityThread.MaxVolume;

        /// <summary>Writes the volume setting, which the settings observers see.</summary>
        public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags)
        {
            // The flags are ignored here: no volume panel is shown and no sound plays, as ShowUi
            // and PlaySound would do on Android.
            ActivityThread.SetStreamVolume(streamType, index);
        }
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string uri;
        Uri(string uri) { this.uri = uri; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        /// <summary>
        /// A string that System.Uri can't read as an absolute URI gives null here; Android's Uri
        /// also gives the path of a relative reference, such as a/b.
        /// </summary>
        public string Path => global::System.Uri.TryCreate(uri, global::System.UriKind.Absolute, out var parsed) ? global::System.Uri.UnescapeDataString(parsed.AbsolutePath) : null;
        public override string ToString() => uri;
        public override bool Equals(object obj) => obj is Uri other && other.uri == uri;
        public override int GetHashCode() => uri.GetHashCode();
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public sealed class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type, string extraInfo)
        {
            Type = type;
            ExtraInfo = extraInfo;
        }
        public ConnectivityType Type { get; }
        /// <summary>
        /// Always true here; on Android it reports whether the network is actually connected.
        /// </summary>
        public bool IsConnected => true;
        public string ExtraInfo { get; }
    }

    public sealed class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager() { }

        /// <summary>Wi-Fi while the host's Wi-Fi is connected, else mobile data if the host has it, else null.</summary>
        public NetworkInfo ActiveNetworkInfo =>
            ActivityThread.WifiSsid != null ? new NetworkInfo(ConnectivityType.Wifi, "\"" + ActivityThread.WifiSsid + "\"")
            : ActivityThread.MobileDataConnected ? new NetworkInfo(ConnectivityType.Mobile, null) : null;
    }
}

namespace Android.Net.Wifi
{
    public sealed class WifiInfo : Java.Lang.Object
    {
        internal WifiInfo() { }
        /// <summary>In quotes, or "&lt;unknown ssid&gt;" when not connected, as Android gives it.</summary>
        public string SSID => ActivityThread.WifiSsid == null ? "<unknown ssid>" : "\"" + ActivityThread.WifiSsid + "\"";
        public int IpAddress => ActivityThread.WifiSsid == null ? 0 : ActivityThread.WifiIpAddress;
    }

    public sealed class WifiManager : Java.Lang.Object
    {
        internal WifiManager() { }

        public static WifiManager FromContext(Context context) => (WifiManager)context.GetSystemService(Context.WifiService);

        public WifiInfo ConnectionInfo => new WifiInfo();

        public MulticastLock CreateMulticastLock(string tag) => new MulticastLock();

        public sealed class MulticastLock : Java.Lang.Object
        {
            internal MulticastLock() { }
            public bool IsHeld { get; private set; }
            public void Acquire() { IsHeld = true; }
            /// <summary>
            /// One Release undoes any number of Acquire calls here, and the tag is dropped;
            /// Android's lock is reference-counted by default, so each Acquire needs its own
            /// Release.
            /// </summary>
            public void Release() { IsHeld = false; }
        }
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface ILocationListener : Android.Runtime.IJavaObject
    {
        void OnLocationChanged(Location location);
    }

    /// <summary>Hands each position the host gives (ActivityThread.SetLocation) to the listeners, on the main thread.</summary>
    public sealed class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        internal static readonly List<ILocationListener> Listeners = new List<ILocationListener>();

        internal LocationManager() { }

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            // provider, minTime and minDistance are ignored here; Android limits updates to the
            // given provider and by those time and distance intervals.
            lock (Listeners) Listeners.Add(listener);
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (Listeners) Listeners.Remove(listener);
        }
    }
}

namespace Android.Telephony
{
    public static class TelephonyManager
    {
        public const string ExtraState = "state";
        public const string ExtraStateRinging = "RINGING";
        public const string ExtraStateOffhook = "OFFHOOK";
        public const string ExtraStateIdle = "IDLE";
    }

    /// <summary>A message handed in by the host: its PDU here is the body's UTF-8 text.</summary>
    public sealed class SmsMessage : Java.Lang.Object
    {
        SmsMessage(string body) { MessageBody = body; }
        public string MessageBody { get; }
        /// <summary>
        /// format is ignored here; Android uses it to choose how to parse the PDU.
        /// </summary>
        public static SmsMessage CreateFromPdu(byte[] pdu, string format) => new SmsMessage(System.Text.Encoding.UTF8.GetString(pdu));
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class System
        {
            public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse("content://settings/system");
        }
    }

    public static class MediaStore
    {
        public static class Audio
        {
            public static class Media
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/audio/media");
            }
        }

        public static class Images
        {
            public static class Media
            {
                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                }
            }
        }
    }

    public static class ContactsContract
    {
        public static class Contacts
        {
            public static class InterfaceConsts
            {
                public const string DisplayName = "display_name";
            }
        }

        public static class CommonDataKinds
        {
            public static class Phone
            {
                public static class InterfaceConsts
                {
                    public const string Number = "data1";
                }
            }
        }
    }

    public static class Telephony
    {
        public static class Sms
        {
            public static class Intents
            {
                public static Android.Telephony.SmsMessage[] GetMessagesFromIntent(Intent intent)
                {
                    var pdus = intent.Extras?.Get("pdus") as Java.Lang.Object;
                    return (pdus?.Value as byte[][] ?? new byte[0][]).Select(p => Android.Telephony.SmsMessage.CreateFromPdu(p, "3gpp")).ToArray();
                }
            }
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AddVoicemail = "com.android.voicemail.permission.ADD_VOICEMAIL";
            public const string CallPhone = "android.permission.CALL_PHONE";
            public const string Camera = "android.permission.CAMERA";
            public const string GetAccounts = "android.permission.GET_ACCOUNTS";
            public const string ProcessOutgoingCalls = "android.permission.PROCESS_OUTGOING_CALLS";
            public const string ReadCallLog = "android.permission.READ_CALL_LOG";
            public const string ReadContacts = "android.permission.READ_CONTACTS";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
            public const string UseSip = "android.permission.USE_SIP";
            public const string WriteCallLog = "android.permission.WRITE_CALL_LOG";
            public const string WriteContacts = "android.permission.WRITE_CONTACTS";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    public static class Resource
    {
        public static class Style
        {
            public const int ThemeDeviceDefaultLight = 16974123;
        }
    }
}
