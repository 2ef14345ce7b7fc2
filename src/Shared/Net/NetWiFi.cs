/*
 * Reads the device's Wi-Fi SSID, its local IPv4 address and the LAN broadcast address through
 * Android and Java networking APIs. GetWIFISSID chooses its lookup by Android version and passes
 * the result to a callback instead of returning it, because on the newest branch the lookup only
 * runs after a location-permission request answers. GetIPAddress takes the Wi-Fi connection's
 * packed address, converted by intToIp, and falls back to scanning network interfaces. IpAddress
 * and BroadcastIpAddress parse those strings into IPAddress values. The Android lookups reach the
 * system services through Application.Activity.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Util;
using Java.Net;
using Java.Util;
using System;
using System.Net;

namespace Shared.Net
{
    public class NetWiFi
    {

        #region 获取WIFISSID

        /// <summary>
        /// The callback receives "unknown id" whenever no SSID could be read.
        /// </summary>
        public static void GetWIFISSID(Action<string> action)
        {
            string ssid = "unknown id";
            
            // The SSID arrives wrapped in double quotes, which is why each branch strips them
            // before reporting.
            if (Build.VERSION.SdkInt <= BuildVersionCodes.O)
            {
                WifiManager wifiManager = (WifiManager)Application.Activity.ApplicationContext.GetSystemService(Context.WifiService);
                if (wifiManager != null)
                {
                    WifiInfo info = wifiManager.ConnectionInfo;


                    if (info != null)
                    {
                        ssid = info.SSID.Replace("\"", "");
                    }
                }
                action?.Invoke(ssid);
                return;
            }
            else if (Build.VERSION.SdkInt == BuildVersionCodes.OMr1)
            {
                // On 8.1 the SSID is taken from the active network's ExtraInfo, and only while
                // that network is connected.
                ConnectivityManager ConnectionManagerInstance = (ConnectivityManager)(Application.Activity.ApplicationContext.GetSystemService(Context.ConnectivityService));
                if (ConnectionManagerInstance != null)
                {
                    NetworkInfo networkInfo = ConnectionManagerInstance.ActiveNetworkInfo;
                    if (networkInfo != null && networkInfo.IsConnected && networkInfo.ExtraInfo != null)
                    {
                        ssid = networkInfo.ExtraInfo.Replace("\"", "");
                    }
                }
                action?.Invoke(ssid);
                return;
            }
            else
            {
                (Application.Activity as BaseActivity).SetPermission((b) =>
                {
                    // If the permission is refused, the lookup is skipped and the callback still
                    // gets the default text.
                    if (b)
                    {
                        WifiManager wifiManager = (WifiManager)Application.Activity.ApplicationContext.GetSystemService(Context.WifiService);
                        if (wifiManager != null)
                        {
                            WifiInfo info = wifiManager.ConnectionInfo;
                            ssid = info.SSID.Replace("\"", "");
                        }
                    }
                    // The callback fires in both outcomes, so the caller always hears back once
                    // the permission request has answered.
                    action?.Invoke(ssid);
                    return;
                }, Android.Manifest.Permission.AccessFineLocation);

            }




        }

        #region GetIPAddress
        public string GetIPAddress()
        {
            string ipaddr = "127.0.0.1";
            try
            {
                var wifiManager = (WifiManager)((ContextWrapper)Application.Activity).BaseContext.GetSystemService(Context.WifiService);
                WifiInfo info = wifiManager.ConnectionInfo;
                // A packed address of 0 means Wi-Fi reports no address, so every interface is
                // scanned and the first non-loopback IPv4 address is returned.
                if (info.IpAddress == 0)
                {
                    IEnumeration interfaces = Java.Net.NetworkInterface.NetworkInterfaces;
                    while (interfaces.HasMoreElements)
                    {
                        Java.Net.NetworkInterface networkInterface = (interfaces.NextElement() as Java.Net.NetworkInterface);
                        IEnumeration addresses = networkInterface.InetAddresses;
                        while (addresses.HasMoreElements)
                        {
                            Java.Net.InetAddress inetAddress = (addresses.NextElement() as Java.Net.InetAddress);
                            // The exact type check skips IPv6 addresses.
                            if (!inetAddress.IsLoopbackAddress && inetAddress.GetType() == typeof(Java.Net.Inet4Address))
                            {
                                return inetAddress.HostAddress;
                            }
                        }
                    }
                }
                else
                {
                    ipaddr = intToIp(info.IpAddress);
                }
            }
            catch (Exception)
            {
            }
            return ipaddr;
        }
        #endregion

        #region wifi-ipAddr类型转换
        private String intToIp(int i)
        {
            return ((i >> 0) & 0xFF) + "." +
                    ((i >> 8) & 0xFF) + "." +
                    ((i >> 16) & 0xFF) + "." +
                    ((i >> 24) & 0xFF);
        }


        #endregion

        #endregion

        #region 获取局域网IP广播地址
        public IPAddress IpAddress
        {
            get
            {
                return IPAddress.Parse(GetIPAddress());
            }
        }

        public IPAddress BroadcastIpAddress
        {
            get
            {
                return IPAddress.Parse(getBroadcastAddress());
            }
        }

        private String getBroadcastAddress()
        {
            String broadcastAddress = "0.0.0.0";
            IEnumeration eNum = NetworkInterface.NetworkInterfaces;
            while (eNum.HasMoreElements)
            {
                NetworkInterface netif = (NetworkInterface)eNum.NextElement();
                if (netif.Name == "wlan0" || netif.Name == "eth0")
                {
                    foreach (InterfaceAddress interfaceAddress in netif.InterfaceAddresses)
                    {
                        InetAddress addr = interfaceAddress.Address;

                        // An address with no colon counts as IPv4, and only IPv4 addresses carry a
                        // broadcast address here.
                        if (!addr.IsLoopbackAddress && addr.HostAddress.IndexOf(":") <= 0)
                        {
                            broadcastAddress = interfaceAddress.Broadcast.HostAddress;
                            break;
                        }
                    }
                }
            }
            return broadcastAddress;
        }
        #endregion

    }

}
