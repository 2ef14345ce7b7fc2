/*
 * Opens the system picker for phone-number contacts once contacts permission is granted. A denial
 * is reported by invoking ContactAction with two nulls.
 */
using System;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;

namespace Shared
{
	public static class Contacts
	{
        public static Action<string, string> ContactAction;

        public static void Open()
        {
            // Application.Activity has to be a BaseActivity; otherwise the cast yields null and
            // the next call throws.
            var currentActivity = Application.Activity as BaseActivity;
            currentActivity.SetContactsPermission(x =>
            {
                if (x)
                {
                    Intent mIntent = new Intent();
                    mIntent.SetAction(Intent.ActionPick);
                    mIntent.AddCategory(Intent.CategoryDefault);
                    mIntent.SetType("vnd.android.cursor.dir/phone_v2");
                    // The picked entry comes back through the activity's result with request code
                    // 48.
                    Application.Activity.StartActivityForResult(mIntent, 48);
                }
                else
                {
                    ContactAction?.Invoke(null, null);
                }
            });

        }
    }
}
