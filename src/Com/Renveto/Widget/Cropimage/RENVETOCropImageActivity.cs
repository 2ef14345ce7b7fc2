/*
 * Opens the camera or the gallery as soon as it is created. When the picture comes back, it cuts
 * the largest centred area of the wanted ratio, scales it and writes it as a JPEG. The extras of
 * the starting intent carry the source type, the target path, the ratio and the output height. The
 * outcome reaches the static callback, which must be set by the time the result arrives for it to
 * be heard.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.OS;

namespace Com.Renveto.Widget.Cropimage
{
    /// <summary>
    /// Takes a picture from the camera ("Type" 101) or the gallery (102), crops its middle to
    /// ImageRatioX:ImageRatioY, scales it to ImageUotputY pixels high, saves it as a JPEG at FileName,
    /// hands the path to MOnCropImageeCallback (null when nothing came back) and finishes.
    /// </summary>
    public class RENVETOCropImageActivity : Activity
    {
        public interface IOnCropImageeCallback
        {
            void OnSaveCallback(string p0);
        }

        public static IOnCropImageeCallback MOnCropImageeCallback;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            int type = Intent.Extras.GetInt("Type");
            // Any type other than 101 opens the gallery, and the type also serves as the request
            // code.
            var intent = type == 101 ? new Intent("android.media.action.IMAGE_CAPTURE") : new Intent(Intent.ActionPick).SetType("image/*");
            StartActivityForResult(intent, type);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            string path = null;
            try
            {
                // A cancelled pick or a missing result intent gives no bitmap, so the callback
                // gets null.
                var bitmap = resultCode == Result.Ok && data != null ? pictureOf(data) : null;
                if (bitmap != null)
                {
                    path = Intent.Extras.GetString("FileName");
                    save(bitmap, path, Intent.Extras.GetInt("ImageRatioX", 1), Intent.Extras.GetInt("ImageRatioY", 1), Intent.Extras.GetInt("ImageUotputY", 200));
                }
            }
            finally
            {
                // This runs in finally, so the callback and Finish run even when decoding or
                // saving throws.
                MOnCropImageeCallback?.OnSaveCallback(path);
                Finish();
            }
        }

        /// <summary>
        /// The camera gives its picture in the "data" extra, the gallery the file behind its Uri.
        /// </summary>
        Bitmap pictureOf(Intent data)
        {
            // Without a Uri, the camera has returned only the small bitmap in its extras.
            if (data.Data == null)
                return data.Extras?.Get("data") as Bitmap;
            string filePath = data.Data.Path;
            // A Uri that is not a file path is resolved through the media store's data column; it
            // is the only projected column, so it is index 0.
            if (!File.Exists(filePath))
            {
                ICursor cursor = ContentResolver.Query(data.Data, new[] { Android.Provider.MediaStore.Images.Media.InterfaceConsts.Data }, null, null, null);
                if (cursor == null || !cursor.MoveToFirst())
                    return null;
                filePath = cursor.GetString(0);
                cursor.Close();
            }
            return BitmapFactory.DecodeFile(filePath);
        }

        static void save(Bitmap bitmap, string path, int ratioX, int ratioY, int outputY)
        {
            float width = bitmap.Width, height = bitmap.Height;
            // Example: a 400×300 picture at ratio 1:1 with output 200 keeps a width of 300, is cut
            // from x 50 and is scaled by 200/300 both ways to 200×200. The output width is the
            // output height times the ratio.
            if (width / height > (float)ratioX / ratioY)
                width = height * ratioX / ratioY;
            else
                height = width * ratioY / ratioX;
            var matrix = new Matrix();
            matrix.PostScale(outputY * ratioX / (float)ratioY / width, outputY / height);
            var cropped = Bitmap.CreateBitmap(bitmap, (int)((bitmap.Width - width) / 2), (int)((bitmap.Height - height) / 2), (int)width, (int)height, matrix, true);
            using (var file = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                cropped.Compress(Bitmap.CompressFormat.Jpeg, 90, file);
            }
        }
    }
}
