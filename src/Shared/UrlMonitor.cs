/*
 * Shows a live picture by repeatedly downloading single images from URL using HTTP Basic
 * credentials. Start begins a background loop that waits 100 ms, downloads and decodes an image,
 * rotates it 90 degrees unless the app runs on a pad, and posts it to the main thread as the
 * native view's background. Stop clears the flag so the loop ends at its next check. Failures of
 * any one frame are ignored and the loop simply tries again.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace Shared
{
    public class UrlMonitor : View
    {
        public UrlMonitor()
        {
            AndroidView = new Android.Widget.TextView(Shared.Application.Activity);
        }

        bool isStarted;
        // Each Start counts up, so a loop left over from before a Stop ends instead of running
        // beside the new one.
        int loops;
        // The frame shown now, recycled when the next one replaces it.
        Bitmap shownFrame;

        //url
        public string URL;
        public string UserName = "";
        public string Password = "";

        public void Start()
        {
            // A second Start while running does nothing, so only one loop polls at a time.
            if (isStarted)
            {
                return;
            }

            isStarted = true;
            int loop = ++loops;
            Task.Run(() =>
            {
                while (isStarted && loop == loops)
                {
                    // The pause comes before each request, so frames arrive at most every 100 ms
                    // plus the download time.
                    System.Threading.Thread.Sleep(100);
                    try
                    {
                        WebClient wc = new WebClient();

                        wc.Headers.Add("Accept-Encoding", "gzip, deflate");
                        // The header value is "Basic " followed by the Base64 of
                        // "UserName:Password" in ASCII. For example, "a" and "b" give "Basic
                        // YTpi".
                        wc.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(UserName + ":" + Password)));
                        byte[] data = wc.DownloadData(URL);
                        Android.Graphics.Bitmap bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length);

                        BitmapDrawable background = null;
                        if (Application.IsPad)
                        {
                            background = new BitmapDrawable(bitmap);
                        }
                        else
                        {
                            var matrix = new Matrix();
                            matrix.PostRotate(90.0f);
                            var dstBmp = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
                            background = new BitmapDrawable(dstBmp);
                            // CreateBitmap can return its source unchanged. The check recycles the
                            // downloaded bitmap only when a rotated copy replaced it.
                            if (bitmap != dstBmp)
                            {
                                bitmap.Recycle();
                            }
                        }
                        Application.RunOnMainThread(() =>
                        {
                            try
                            {
                                // Runs on the main thread. The old frame is recycled only after
                                // the new background replaces it, so the view never draws a
                                // recycled bitmap.
                                AndroidView.Background = background;
                                shownFrame?.Recycle();
                                shownFrame = background.Bitmap;
                            }
                            catch { }
                        });
                    }
                    catch { }
                }
            });
        }

        public void Stop()
        {
            // Only clears the flag. The last frame stays visible, and a download already under way
            // may still post one more frame.
            isStarted = false;
        }
    }
}
