/*
 * Wraps an Android alert dialog that is built once in the constructor with the device-default
 * light theme. Back presses and outside taps cannot dismiss it. Its buttons report through
 * ResultEventHandler: true for the OK button, false for the optional cancel button.
 */
using System;
using Android.App;
using Android.Content;

namespace Shared
{
    public class Alert
    {
        AlertDialog.Builder builder;
        AlertDialog mAlertDialog;
        public Action<Alert, bool> ResultEventHandler;
        public Alert(string title, string message, string cancelButtonText, string okButtonText)
        {
            builder = new AlertDialog.Builder(new Android.Views.ContextThemeWrapper(Application.Activity, Android.Resource.Style.ThemeDeviceDefaultLight));
            builder.SetMessage(message);
            builder.SetTitle(title);
            builder.SetCancelable(false);
            // The handler is read when the button is clicked, so it may be assigned after the
            // Alert is built.
            builder.SetPositiveButton(okButtonText, (sender, e) => { ResultEventHandler?.Invoke(this, true); });
            // A null cancel text leaves the dialog with a single button, and the three-argument
            // constructor relies on this.
            if (cancelButtonText != null)
            {
                builder.SetNegativeButton(cancelButtonText, (sender, e) => { ResultEventHandler?.Invoke(this, false); });
            }

            mAlertDialog = builder.Create();
        }

        public Alert(string title, string message, string okButtonText) : this(title, message, null, okButtonText)
        { 

        }

        public void Show()
        {
            if (mAlertDialog != null)
            {
                if (mAlertDialog.IsShowing)
                {
                    // Dismissing first lets Show be called on a dialog that is already on screen.
                    mAlertDialog.Dismiss();             
                }
                mAlertDialog.Show();               
            }
        }

        public void Dismiss()
        {
            if (mAlertDialog != null && mAlertDialog.IsShowing)
            {
                mAlertDialog.Dismiss();
            }
        }
    }
}
