/*
 * Reads the SSID of the connected Wi-Fi network and runs a 20-second timeout for an operation
 * begun with Start. The SSID is looked up afresh on each read, through a different system service
 * depending on the Android version. A background task started by the static constructor polls once
 * a second. Start arms the timer and stores the callback, and Stop disarms it. The task calls the
 * callback with "TimeOut" once 20 seconds pass without a Stop.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;

namespace Shared
{
    /// <summary>
    /// 获取 SSID
    /// Android获取wifi ssid的方法比较麻烦，在不同的系统版本中获取结果和方法也不相同。
    /// </summary>
    public static class SolvolixUPnP
    {
        public static string SSID => getWIFISSID(Application.Activity);

        /// <summary>
        /// Android 8.1 reads the name from the active network's extra info. Every other version
        /// reads the Wi-Fi connection info, which from KitKat on has its surrounding quotes
        /// stripped. "unknown id" is returned when no service or connected network supplies a name.
        /// </summary>
        private static string getWIFISSID(Activity activity)
        {
            string ssid = "unknown id";
            if (
                Build.VERSION.SdkInt <= BuildVersionCodes.O 
                || Build.VERSION.SdkInt >= BuildVersionCodes.P
                )
            {
                var mWifiManager = (WifiManager)activity.ApplicationContext.GetSystemService(Context.WifiService);
                if (mWifiManager != null)
                {
                    var info = mWifiManager.ConnectionInfo;
                    if (Build.VERSION.SdkInt < BuildVersionCodes.Kitkat)
                    {
                        return info.SSID;
                    }
                    else
                    {
                        return info.SSID.Replace("\"", "");
                    }
                }
            }
            else if (Build.VERSION.SdkInt == BuildVersionCodes.OMr1)
            {
                var connManager = (ConnectivityManager)activity.ApplicationContext.GetSystemService(Context.ConnectivityService);
                if (connManager != null)
                {
                    var networkInfo = connManager.ActiveNetworkInfo;
                    if (networkInfo != null && networkInfo.IsConnected)
                    {
                        if (networkInfo.ExtraInfo != null)
                        {
                            return networkInfo.ExtraInfo.Replace("\"", "");
                        }
                    }
                }
            }

            return ssid;
        }

        private static Action<string> currentAction;
        /// <summary>
        /// DateTime.MaxValue marks the timer as idle: now minus it is negative, so the 20-second
        /// test never passes.
        /// </summary>
        private static DateTime dateTime;

        static SolvolixUPnP()
        {
            dateTime = DateTime.MaxValue;
            Task.Run(() =>
            {
                while (true)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (20 <= (DateTime.Now - dateTime).TotalSeconds)
                    {
                        // Stop runs before the callback, so each Start yields at most one timeout.
                        // The callback runs on the background thread, not the UI thread.
                        Stop();
                        if (currentAction != null)
                        {
                            currentAction("TimeOut");
                        }
                    }
                }
            });
        }

        public static void Start(string password, Action<string> action)
        {
            if (SSID == null)
                return;
            Stop();
            dateTime = DateTime.Now;
            currentAction = action;
        }

        public static void Stop()
        {
            dateTime = DateTime.MaxValue;
        }

    }
}
