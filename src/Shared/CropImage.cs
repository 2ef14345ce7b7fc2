/*
 * Takes a photo or picks one from the gallery, lets the user crop it, and returns the saved path
 * through a callback. Each public method first asks the current activity for a permission. Only
 * when it is granted does it store the callback in the crop activity's static
 * MOnCropImageeCallback and start that activity with an Intent carrying the source type, file
 * name, ratio and output height. Because that slot is static, a later call replaces the callback
 * of an earlier one that has not finished.
 */
using System;
using Com.Renveto.Widget.Cropimage;
using Java.Lang;

namespace Shared
{
    public static class CropImage
    {
        /// <summary>
        /// Sent as the "Type" extra; TakePicture sends this value and SelectPicture sends
        /// TypePicture.
        /// </summary>
        internal static readonly int TypeCamera = 101; //拍照
        internal static readonly int TypePicture = 102; //相册

        /// <param name="callback">对应传回的路径</param>
        /// <param name="fileName">存储的地址以及文件名</param>
        /// <param name="mRATIO_X">照片X轴宽比例</param>
        /// <param name="mRATIO_Y">照片Y轴宽比例</param>
        /// <param name="OutputYSize">截取后的照片pn轴的高度</param>
        public static void TakePicture(Action<string> callback, string fileName, int mRATIO_X = 1, int mRATIO_Y = 1, int OutputYSize = 200)
        {
            (Application.Activity as BaseActivity)?.SetCamera(granted =>
            {
                // When permission is refused the caller gets null instead of a path, so callbacks
                // must handle null. If Application.Activity is not a BaseActivity, the ?. skips
                // the request and the callback is never called.
                if (granted)
                {
                    // The callback is registered before StartActivity so it is in place when the
                    // activity saves its result.
                    RENVETOCropImageActivity.MOnCropImageeCallback = new OnCropImageeCallback(callback);
                    var mIntent = new Android.Content.Intent(Application.Activity, typeof(RENVETOCropImageActivity));
                    mIntent.PutExtra("Type", TypeCamera);
                    mIntent.PutExtra("FileName", fileName);
                    mIntent.PutExtra("ImageRatioX", mRATIO_X);
                    mIntent.PutExtra("ImageRatioY", mRATIO_Y);
                    // With the defaults the crop is 1:1 with an output height of 200.
                    mIntent.PutExtra("ImageUotputY", OutputYSize);
                    Application.Activity?.StartActivity(mIntent);

                }
                else
                {
                    callback?.Invoke(null);
                }
            });
        }

        /// <param name="callback">对应传回的路径</param>
        /// <param name="fileName">存储的地址以及文件名</param>
        /// <param name="mRATIO_X">照片X轴宽比例</param>
        /// <param name="mRATIO_Y">照片Y轴宽比例</param>
        /// <param name="OutputYSize">截取后的照片pn轴的高度</param>
        public static void SelectPicture(Action<string> callback, string fileName, int mRATIO_X = 1, int mRATIO_Y = 1, int OutputYSize = 200)
        {
            (Application.Activity as BaseActivity)?.SetImagePermission(granted =>
            {
                if (granted)
                {
                    RENVETOCropImageActivity.MOnCropImageeCallback = new OnCropImageeCallback(callback);
                    var mIntent = new Android.Content.Intent(Application.Activity, typeof(RENVETOCropImageActivity));
                    mIntent.PutExtra("Type", TypePicture);
                    mIntent.PutExtra("FileName", fileName);
                    mIntent.PutExtra("ImageRatioX", mRATIO_X);
                    mIntent.PutExtra("ImageRatioY", mRATIO_Y);
                    mIntent.PutExtra("ImageUotputY", OutputYSize);
                    Application.Activity?.StartActivity(mIntent);
                }
                else
                {
                    callback?.Invoke(null);
                }
            });
        }

        /// <summary>
        /// Wraps a managed Action in a Java object so the Java crop activity can call back into C#.
        /// OnSaveCallback forwards the path exactly as given.
        /// </summary>
        public class OnCropImageeCallback : Java.Lang.Object, RENVETOCropImageActivity.IOnCropImageeCallback
        {
            private Action<string> mAction;

            public OnCropImageeCallback(Action<string> action)
            {
                mAction = action;
            }

            public void OnSaveCallback(string p0)
            {
                mAction?.Invoke(p0);
            }
        }
    }
}
