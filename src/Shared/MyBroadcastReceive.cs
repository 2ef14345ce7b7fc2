/*
 * Turns system broadcasts into calls on static callbacks that other code assigns. Call-state
 * broadcasts update IsCalling and fire ActioRinging or ActionIdle. The text of an incoming SMS
 * goes to SmsAction. A connectivity change sets Application.IsWifi and reports the network type to
 * BaseActivity.NetworkStateChanged. Callbacks that are still null are skipped, so a broadcast that
 * arrives before anything subscribes changes only the static state.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Telephony;

namespace Shared
{
    /// <summary>
    /// Turns the phone, SMS and network broadcasts BaseActivity registers for into its static hooks.
    /// </summary>
    public class MyBroadcastReceive : BroadcastReceiver
    {
        /// <summary>
        /// True while a call rings, is off-hook or is being dialled out.
        /// </summary>
        public static bool IsCalling;
        public static Action ActionIdle;
        public static Action ActioRinging;
        public static Action<string> SmsAction;

        public override void OnReceive(Context context, Intent intent)
        {
            switch (intent.Action)
            {
                case "android.intent.action.NEW_OUTGOING_CALL":
                    IsCalling = true;
                    // An outgoing call stores the volume at its start, as a ringing one does.
                    ActioRinging?.Invoke();
                    break;
                case "android.intent.action.PHONE_STATE":
                    string state = intent.GetStringExtra(TelephonyManager.ExtraState);
                    // Only the ringing state fires ActioRinging. An outgoing call has already
                    // fired it through NEW_OUTGOING_CALL, so it is not fired a second time here.
                    if (state == TelephonyManager.ExtraStateRinging)
                    {
                        IsCalling = true;
                        ActioRinging?.Invoke();
                    }
                    else if (state == TelephonyManager.ExtraStateOffhook)
                    {
                        // Going off-hook, for example when a ringing call is answered, only keeps
                        // IsCalling set and fires nothing.
                        IsCalling = true;
                    }
                    else if (state == TelephonyManager.ExtraStateIdle && IsCalling)
                    {
                        // An idle state counts as a call's end only after IsCalling was set, so an
                        // idle broadcast with no call before it never fires ActionIdle.
                        IsCalling = false;
                        ActionIdle?.Invoke();
                    }
                    break;
                case "android.provider.Telephony.SMS_RECEIVED":
                    // The parts of a multi-part SMS are joined into one string, and with no
                    // messages the callback gets an empty string.
                    string text = "";
                    foreach (var message in Android.Provider.Telephony.Sms.Intents.GetMessagesFromIntent(intent))
                    {
                        text += message.MessageBody;
                    }
                    SmsAction?.Invoke(text);
                    break;
                case "android.net.conn.CONNECTIVITY_CHANGE":
                    // With no active network, ActiveNetworkInfo is null, so IsWifi becomes false
                    // and NetworkStateChanged gets -1.
                    var networkInfo = ((ConnectivityManager)context.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;
                    Application.IsWifi = networkInfo != null && networkInfo.IsConnected && networkInfo.Type == ConnectivityType.Wifi;
                    BaseActivity.NetworkStateChanged?.Invoke(networkInfo == null ? -1 : (int)networkInfo.Type);
                    break;
            }
        }
    }
}
