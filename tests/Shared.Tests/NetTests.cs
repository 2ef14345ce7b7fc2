/*
 * Tests the embedded web server, the Tasker bridge, the Wi-Fi name and address lookups, the Wi-Fi
 * setup watchdog and the snapshot-polling UrlMonitor. Each test sets up app state inside Host.Run,
 * then checks results either inside that block or from the test thread over loopback TCP. The get
 * helper opens a new connection for every request and reads until the server closes it, so every
 * server assertion depends on the server answering once and then closing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Android.App;
using Android.OS;
using Xunit;

namespace Shared.Tests
{
    public class NetTests
    {
        /// <summary>Sends the request line as written and gives the whole answer.</summary>
        static string get(string path)
        {
            // A new connection per call keeps each answer separate from the previous one.
            using (var client = new TcpClient("127.0.0.1", com.renveto.on.Server.Port))
            {
                var stream = client.GetStream();
                // The request uses CRLF line ends, while the assertions expect bare LF in the
                // response, so comparisons test the server's own line ends.
                var request = Encoding.ASCII.GetBytes("GET " + path + " HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
                stream.Write(request, 0, request.Length);
                // ReadToEnd returns only when the server closes the socket, so a response that
                // left the connection open would block here.
                return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
        }

        [Fact]
        public void TheWebServerServesItsDocumentRootAndTheMusicList()
        {
            // Set inside Host.Run and read afterwards on the test thread.
            string webRoot = null;
            Host.Run(() =>
            {
                Host.StartServer();
                webRoot = ActivityThread.ExternalStoragePath + "/WebServer/";
                File.WriteAllText(webRoot + "hello.txt", "Hello!");
                // LinkTarget is null when no link exists yet, so the link is made only on the
                // first run; creating it again would throw because the path exists. The link leads
                // to Host.Folder, and a request through it must still be refused with 403.
                if (new FileInfo(webRoot + "outside").LinkTarget == null)
                    File.CreateSymbolicLink(webRoot + "outside", Host.Folder);
            });

            // The music list was read when the server started, so the first request finds a track.
            Assert.EndsWith("\n\n\u0001\u0002\u0003\u0004\u0005", get("/1"));
            Assert.Equal(500, MusicInfo.MusicInfoList.Count);

            string index = get("/");
            Assert.StartsWith("HTTP/1.1 200 OK\n", index);
            Assert.Contains("Android Webserver", index);
            // Content-Length 6 matches the six bytes of "Hello!", and every header line ends in a
            // bare LF.
            Assert.Equal("HTTP/1.1 200 OK\nServer: AndroidWebserver/1.0\nContent-Length: 6\nConnection: close\nContent-Type: text/html; charset=iso-8859-1\n\nHello!", get("/hello.txt"));
            // The server must have closed the file once the answer was sent.
            Assert.Equal(0, Host.OpenHandles(webRoot + "hello.txt"));

            // A client that leaves in the middle of a large file is closed and dropped from the list.
            File.WriteAllBytes(webRoot + "large.bin", new byte[32 << 20]);
            int clients;
            // The count is read under a lock on clientList because the server changes the list
            // from other threads.
            lock (com.renveto.on.Server.clientList) clients = com.renveto.on.Server.clientList.Count;
            // Linger enabled with a zero timeout makes Dispose send a TCP reset instead of a
            // graceful close, so the server's next write fails mid-file.
            using (var client = new TcpClient("127.0.0.1", com.renveto.on.Server.Port) { LingerState = new LingerOption(true, 0) })
            {
                var request = Encoding.ASCII.GetBytes("GET /large.bin HTTP/1.1\r\n\r\n");
                client.GetStream().Write(request, 0, request.Length);
                // Reading one byte waits until the server has started answering, so the reset
                // happens during the transfer.
                client.GetStream().ReadByte();
            }
            // SpinUntil polls for up to 5000 ms and returns false on timeout, which fails the
            // assertion.
            Assert.True(SpinWait.SpinUntil(() => { lock (com.renveto.on.Server.clientList) return com.renveto.on.Server.clientList.Count == clients; }, 5000));

            // A path that climbs above the root with .. gets 403 and an HTML error body.
            string forbidden = get("/../x");
            Assert.StartsWith("HTTP/1.1 403 Forbidden\n", forbidden);
            Assert.EndsWith("403 - Forbidden</body></html>", forbidden);
            Assert.StartsWith("HTTP/1.1 403 Forbidden\n", get("/outside/song.mp3"));
            Assert.StartsWith("HTTP/1.1 404 File not found\n", get("/missing.html"));
        }

        [Fact]
        public void TaskerTasksAreListedAndRunThroughTaskersIntent()
        {
            Host.Run(() =>
            {
                Host.StartServer();
                // Queries on the Tasker tasks URI now return these two rows of project_name and
                // name.
                ActivityThread.RegisterRows("content://net.dinglisch.android.tasker/tasks", new[] { "project_name", "name" }, new object[] { "Home", "Lights off" }, new object[] { "Home", "Alarm" });
            });

            string list = get("/tasker/");
            // Each row becomes a link that carries only the task name, with the label "project:
            // name".
            Assert.EndsWith("Found tasks:<ul><li><a href=\"/tasker/Lights off\">Home: Lights off</a></li><li><a href=\"/tasker/Alarm\">Home: Alarm</a></li></ul>", list);
            // The space is sent percent-encoded, yet the broadcast below carries "Lights off", so
            // the server decodes the path first. This status line uses lowercase "ok", unlike the
            // file responses.
            string run = get("/tasker/Lights%20off");
            Assert.StartsWith("HTTP/1.1 200 ok\n", run);

            // The last broadcast is the one caused by the run request.
            var sent = ActivityThread.SentBroadcasts.Last();
            Assert.Equal(("net.dinglisch.android.tasker.ACTION_TASK", "Lights off"), (sent.Action, sent.GetStringExtra("task_name")));
        }

        [Fact]
        public void TheWifiNameComesWithoutQuotesAndUnknownWhenItCannotBeHad()
        {
            Host.Run(() =>
            {
                var names = new List<string>();
                ActivityThread.WifiSsid = "Home";
                ActivityThread.GrantedPermissions.Add(Android.Manifest.Permission.AccessFineLocation);
                // GetWIFISSID answers through its callback; Pump runs the queued work so both the
                // callback and SolvolixUPnP.SSID are set before the assertions.
                Net.NetWiFi.GetWIFISSID(names.Add);
                ActivityThread.Pump();
                Assert.Equal("Home", SolvolixUPnP.SSID);

                // Clearing both the granted permissions and those the user would grant makes the
                // permission request fail, so this call reports "unknown id".
                ActivityThread.GrantedPermissions.Clear();
                ActivityThread.PermissionsUserGrants.Clear();
                Net.NetWiFi.GetWIFISSID(names.Add);
                ActivityThread.Pump();

                ActivityThread.WifiSsid = null;
                // With no SSID on OMr1, the third call also reports "unknown id". SSID is read
                // before SdkInt is set back to Q.
                Build.VERSION.SdkInt = BuildVersionCodes.OMr1;
                Net.NetWiFi.GetWIFISSID(names.Add);
                string upnp = SolvolixUPnP.SSID;
                Build.VERSION.SdkInt = BuildVersionCodes.Q;
                Assert.Equal(new[] { "Home", "unknown id", "unknown id" }, names);
                Assert.Equal("unknown id", upnp);
            });
        }

        [Fact]
        public void TheIpAddressComesFromTheWifiElseFromTheMachine()
        {
            Host.Run(() =>
            {
                var wifi = new Net.NetWiFi();
                ActivityThread.WifiSsid = "Home";
                // The address is stored low byte first: 0xC0 = 192, 0xA8 = 168, 0x00 = 0 and 0x01
                // = 1, giving 192.168.0.1.
                ActivityThread.WifiIpAddress = 0x0100A8C0;
                Assert.Equal("192.168.0.1", wifi.GetIPAddress());
                Assert.Equal(IPAddress.Parse("192.168.0.1"), wifi.IpAddress);

                // Without Wi-Fi, the expected value is the first non-loopback IPv4 unicast address
                // of any interface, or loopback if there is none.
                ActivityThread.WifiSsid = null;
                var machine = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Select(a => a.Address)
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                Assert.Equal((machine ?? IPAddress.Loopback).ToString(), wifi.GetIPAddress());
                Assert.Equal(AddressFamily.InterNetwork, wifi.BroadcastIpAddress.AddressFamily);
            });
        }

        [Fact]
        public void TheWifiSetupWatchdogTimesOutAfter20SecondsUnlessStopped()
        {
            var stopped = new List<string>();
            var replaced = new List<string>();
            var running = new List<string>();
            Host.Run(() =>
            {
                ActivityThread.WifiSsid = "Home";
                SolvolixUPnP.Start("secret", stopped.Add);
                // Stop comes straight after Start. After 22 seconds, which is past the 20-second
                // timeout, stopped must still be empty, showing that Stop cancelled the watchdog.
                SolvolixUPnP.Stop();
            });
            Thread.Sleep(22000);
            Assert.Empty(stopped);

            Host.Run(() =>
            {
                SolvolixUPnP.Start("secret", replaced.Add);
                // A second Start replaces the first: after the wait, only the latest callback gets
                // "TimeOut" and the replaced one gets nothing. running being empty before the
                // sleep shows the timeout does not fire at once.
                SolvolixUPnP.Start("secret", running.Add);
            });
            Assert.Empty(running);
            Thread.Sleep(22000);
            Assert.Empty(replaced);
            Assert.Equal(new[] { "TimeOut" }, running);
        }

        [Fact]
        public void AUrlMonitorShowsTheCamerasSnapshotsTurnedOnAPhone()
        {
            // Binding port 0 picks a free port, which is then released for HttpListener, because
            // its prefix needs an explicit port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            byte[] snapshot;
            using (var stream = new MemoryStream())
            {
                // The snapshot is 40 wide and 20 tall, and the frame is later expected to be 20
                // wide and 40 tall, so it arrives rotated.
                Android.Graphics.Bitmap.CreateBitmap(40, 20, Android.Graphics.Bitmap.Config.Argb8888).Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, stream);
                snapshot = stream.ToArray();
            }
            var authorizations = new List<string>();
            new Thread(() =>
            {
                try
                {
                    // A background thread serves every request and records its Authorization
                    // header. GetContext throws HttpListenerException once server.Stop runs, which
                    // ends the loop.
                    while (server.IsListening)
                    {
                        var context = server.GetContext();
                        string authorization = context.Request.Headers["Authorization"];
                        lock (authorizations) authorizations.Add(authorization);
                        // Only Basic credentials for admin:1234 get the image; any other request
                        // gets 401.
                        if (authorization == "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("admin:1234")))
                            context.Response.OutputStream.Write(snapshot, 0, snapshot.Length);
                        else
                            context.Response.StatusCode = 401;
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException)
                {
                }
            }) { IsBackground = true }.Start();

            try
            {
                Host.Run(() =>
                {
                    var monitor = Host.Show(new UrlMonitor { Width = 400, Height = 400, URL = $"http://127.0.0.1:{port}/snapshot.jpg", UserName = "admin", Password = "1234" });
                    monitor.Start();
                    Assert.True(ActivityThread.PumpUntil(() => monitor.AndroidView.Background != null));
                    var frame = ((Android.Graphics.Drawables.BitmapDrawable)monitor.AndroidView.Background).Bitmap;
                    Assert.Equal((20, 40), (frame.Width, frame.Height));
                    // A new bitmap must arrive, showing the monitor keeps polling, and the
                    // replaced frame must be recycled.
                    Assert.True(ActivityThread.PumpUntil(() => ((Android.Graphics.Drawables.BitmapDrawable)monitor.AndroidView.Background).Bitmap != frame));
                    Assert.True(frame.IsRecycled);
                    // After Stop, one wait lets any request already in flight finish. The count
                    // taken next must not grow during the second wait, showing polling has
                    // stopped.
                    monitor.Stop();
                    ActivityThread.PumpFor(300);
                    int requests;
                    lock (authorizations) requests = authorizations.Count;
                    ActivityThread.PumpFor(300);
                    lock (authorizations) Assert.Equal(requests, authorizations.Count);
                    monitor.RemoveFromParent();
                });
            }
            finally
            {
                // In finally, so the listener and its thread stop even when an assertion fails.
                server.Stop();
            }
        }
    }
}
