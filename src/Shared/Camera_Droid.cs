/*
 * Lets the app take a photo or pick an image from the gallery and save it as a JPEG under
 * Application.RootPath. The static Camera methods first ask the current BaseActivity for
 * permission. When it is granted, they store the caller's callback and target file name in static
 * fields and start CameraActivity with a request type and a zoom flag. CameraActivity starts the
 * system picker or camera, finds the returned image, writes it and passes the full path, or null
 * on any failure, to the stored callback. Because the callback and name are static, a newer
 * request replaces the pending one.
 */
using System;
using System.IO;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;

namespace Shared
{
    /// <summary>
    /// Has no screen of its own. It starts the system picker or camera, waits for the result, and
    /// finishes once that result has been handled.
    /// </summary>
    [Activity(Theme = "@android:style/Theme.NoTitleBar.Fullscreen", MainLauncher = false)]
    class CameraActivity : Android.App.Activity
    {
        /// <summary>
        /// Read from the IsZoom extra, which defaults to true when absent. In compressAndGenImage
        /// it selects either crop-and-shrink with a size limit or a plain full-quality save.
        /// </summary>
        Boolean isZoom;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            isZoom = Intent.Extras.GetBoolean("IsZoom", true);
            // The Type extra carries one of Camera's request codes. Any other value, including a
            // missing extra (read as 0), leads to camera capture.
            if (Intent.Extras.GetInt("Type") == Camera.TypePicture)
            {
                Intent intent = new Intent(Intent.ActionPick);
                intent.SetType("image/*");
                StartActivityForResult(intent, Camera.TypePicture);
            }
            else
            {
                // The capture is only started when external storage is mounted; otherwise a toast
                // is shown, the callback gets a null path and this activity finishes.
                if (Android.OS.Environment.ExternalStorageState == Android.OS.Environment.MediaMounted)
                {
                    Intent intent = new Intent("android.media.action.IMAGE_CAPTURE");
                    StartActivityForResult(intent, Camera.TypeCamera);
                }
                else
                {
                    Toast.MakeText(Shared.Application.Activity, "Makue Sure SD Card", ToastLength.Long).Show();
                    Camera._callback?.Invoke(null);
                    Finish();
                }
            }
        }

        /// <summary>
        /// Both request types end here. The image is taken from the returned URI or from the
        /// extras, written to the output path, and the path or null is handed to the stored
        /// callback.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // With no callback there is nothing to report to, but the finally block still
                // closes the activity.
                if (Camera._callback == null)
                {
                    return;
                }

                if (resultCode != Result.Ok)
                {
                    Camera._callback(null);
                    return;
                }

                // The output is always RootPath combined with the name given to TakePicture or
                // SelectPicture. FileMode.Create below overwrites any file already there.
                string fileName = Path.Combine(Shared.Application.RootPath, Camera._fileName);
                Android.Net.Uri uri = data.Data;


                // A capture started without an output location returns no URI and puts a small
                // preview bitmap in the "data" extra. That preview is what gets saved in this
                // branch.
                if (uri == null)
                {
                    Bundle myBundle = data.Extras;
                    if (myBundle == null)
                    {
                        Toast.MakeText(Shared.Application.Activity, "Error", ToastLength.Long).Show();
                        fileName = null;
                    }
                    else
                    {
                        compressAndGenImage((Android.Graphics.Bitmap)myBundle.Get("data"), fileName, 200);
                    }
                }
                else
                {
                    String FilePath = uri.Path;
                    if (!System.IO.File.Exists(FilePath))//没有找到，用系统查找路径
                    {
                        // The media store's data column is queried for a real file path. If no row
                        // is found, FilePath keeps the URI path, DecodeFile returns null below,
                        // and the callback gets null.
                        String[] proj = { (Android.Provider.MediaStore.Images.Media.InterfaceConsts.Data) };
                        ICursor cursor = Shared.Application.Activity.ContentResolver.Query(uri, proj, null, null, null);
                        if (cursor != null && cursor.MoveToFirst())
                        {
                            FilePath = cursor.GetString(cursor.GetColumnIndex(proj[0]));
                        }
                        cursor?.Close();
                    }
                    Bitmap bitmap = BitmapFactory.DecodeFile(FilePath);
                    if (bitmap == null)
                    {
                        // An image that can't be read reports back with a null path, as a failed
                        // pick does.
                        fileName = null;
                    }
                    else
                    {
                        compressAndGenImage(bitmap, fileName, 200);
                    }
                }
                // Both branches reach this call; fileName is either the written file or null after
                // an error.
                Camera._callback(fileName);

            }
            finally
            {
                // Finish runs even when decoding, writing or the callback throws, so this activity
                // does not stay open.
                Finish();
            }
        }

        /// <summary>
        /// maxSize is in kilobytes. With zoom, the image is cropped to a centred 640:360 area,
        /// scaled, and re-encoded at falling quality until the file fits that size.
        /// </summary>
        private void compressAndGenImage(Bitmap bitmap, string outPath, int maxSize)
        {
            if (isZoom)
            {
                int old_Width = bitmap.Width;
                int old_Height = bitmap.Height;
                // Example: 4000x3000 has ratio 1.33, which is below 1.78, so the else branch keeps
                // the full width and takes height 4000/1.78 = 2250 from top (3000-2250)/2 = 375. A
                // 3000x1000 image instead keeps height 1000 and crops width 1778 from left 611.
                var old_AspectRatio = old_Width * 1.0f / old_Height;
                var aspectRatio = 640 * 1.0f / 360;

                float left = 0;
                float top = 0;

                float width = old_Width;
                float height = old_Height;
                if (aspectRatio < old_AspectRatio)
                {
                    width = old_Height * aspectRatio;
                    left = (old_Width - width) / 2;
                }
                else
                {
                    height = old_Width / aspectRatio;
                    top = (old_Height - height) / 2;
                }

                var matrix = new Matrix();
                // Scales the crop to the sizes returned by GetRealWidth(640) and
                // GetRealHeight(360). Each axis gets its own factor, so the result has exactly
                // those dimensions.
                matrix.PostScale((Shared.Application.GetRealWidth(640) * 1.0f) / width, Shared.Application.GetRealHeight(360) * 1.0f / height);

                // Passing true enables filtering, which smooths the pixels during scaling.
                bitmap = Bitmap.CreateBitmap(bitmap, (int)left, (int)top, (int)width, (int)height, matrix, true);


                var fs = new FileStream(outPath, FileMode.Create, FileAccess.Write);


                int quality = 100;
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, quality, fs);
                // This is integer kilobytes: with maxSize 200 the loop continues while the file is
                // 205,824 bytes or more. Each pass rewrites the whole file at 10 points lower
                // quality.
                while (fs.Length / (1024) > maxSize)
                {
                    fs.Close();

                    quality -= 10;
                    fs = new FileStream(outPath, FileMode.Create, FileAccess.Write);
                    bitmap.Compress(Bitmap.CompressFormat.Jpeg, quality, fs);
                }

                fs.Flush();
                fs.Close();
            }
            else
            {
                // Without zoom the image keeps its size and is saved once at quality 100, with no
                // size check.
                var fs = new FileStream(outPath, FileMode.Create, FileAccess.Write);


                int quality = 100;
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, quality, fs);

                fs.Flush();
                fs.Close();
            }
        }
    }
    /// <summary>
    /// Entry point for callers. Each method's callback receives the saved file path, or null when
    /// permission is refused, the user cancels, or the image can't be read.
    /// </summary>
    public static class Camera
    {
        /// <summary>
        /// Used both as the Type extra and as the request code passed to StartActivityForResult.
        /// </summary>
        internal static readonly int TypeCamera = 0xff0001;
        internal static readonly int TypePicture = 0xff0002;

        /// <summary>
        /// Read by CameraActivity when the result arrives. Every granted request overwrites the
        /// values left by the previous one.
        /// </summary>
        internal static Action<string> _callback;
        internal static string _fileName;
        /// <summary>
        /// If the current activity isn't a BaseActivity, no request is made and the callback is
        /// never called. When SetCamera reports the permission refused, the callback gets null at
        /// once.
        /// </summary>
        public static void TakePicture(Action<string> callback, string fileName, bool isZoom = true)
        {

            (Shared.Application.Activity as BaseActivity)?.SetCamera(granted =>
            {
                if (granted)
                {
                    _callback = callback;
                    Intent intent = new Intent(Shared.Application.Activity, typeof(CameraActivity));
                    intent.PutExtra("Type", TypeCamera);
                    intent.PutExtra("IsZoom", isZoom);
                    Shared.Application.Activity?.StartActivity(intent);
                }
                else
                {
                    callback?.Invoke(null);
                }
            });

            // Stored whether or not permission is granted. It is only read once a result arrives
            // in OnActivityResult.
            _fileName = fileName;
        }

        /// <summary>
        /// Works like TakePicture, but uses the image permission and the picker. Here the file name
        /// is stored only after the permission is granted.
        /// </summary>
        public static void SelectPicture(Action<string> callback, string fileName, bool isZoom = true)
        {
            (Shared.Application.Activity as BaseActivity)?.SetImagePermission(granted =>
            {
                if (granted)
                {
                    _fileName = fileName;
                    _callback = callback;
                    Intent intent = new Intent(Shared.Application.Activity, typeof(CameraActivity));
                    intent.PutExtra("Type", TypePicture);
                    intent.PutExtra("IsZoom", isZoom);
                    Shared.Application.Activity?.StartActivity(intent);
                }
                else
                {
                    callback?.Invoke(null);
                }
            });
        }



    }
}
