/*
 * Sets up an Android activity that shows the shared UI in a frame layout and records itself in
 * Shared.Application. It exposes platform events to other code through static Action hooks, and
 * invokes each hook only when it is set. OnCreate sizes the layout, takes a Wi-Fi multicast lock,
 * starts MusicService, and registers a volume observer and a broadcast receiver.
 * OnWindowFocusChanged then copies bundled assets on a background thread before it publishes the
 * root layout and calls RefreshUIAction. Permission requests store one callback per kind, or one
 * per generated request code, and OnRequestPermissionsResult answers and clears them.
 */
using System;
using Com.Renveto.ON;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.App;
using System.Threading.Tasks;
using Android.OS;
using System.Collections.Generic;
using Android.Net.Wifi;
using Android.Widget;
using Android.Runtime;
using Android.Provider;
using Shared.IO;
using System.IO;
using Shared.Other;
using Java.Util;
using Android.Database;
using Android.Media;
using System.Collections;
using Java.Interop;
using Android.Graphics;
using Android.Util;

namespace Shared
{
    /// <summary>
    /// Implements IOnGlobalLayoutListener, so OnGlobalLayout runs on each layout pass of the decor
    /// view once OnCreate has registered it.
    /// </summary>
    public class BaseActivity : Activity, ICommon, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Read once in OnCreate to set KeepScreenOn on the main layout; changing it later does not
        /// affect a layout that is already built.
        /// </summary>
        public static bool KeepScreenON = true;
        /// <summary>
        /// OnKeyDown sends the task to the background only when this equals DateTime.MaxValue, and
        /// then resets it to MinValue. The starting value DateTime.Now never matches, so Back does
        /// nothing until other code sets MaxValue.
        /// </summary>
        public static DateTime VerifyDateTime = DateTime.Now;
        enum RequestCodes
        {
            ActionLocationSourceSettings = 100
        }

        /// <summary>
        /// Filled in OnCreate with either real or plain display metrics, and reused by
        /// OnGlobalLayout for its keyboard height arithmetic.
        /// </summary>
        DisplayMetrics metric = new DisplayMetrics();

        /// <summary>
        /// Static hooks shared by every instance; other code assigns them, and this class invokes
        /// each one only when it is non-null.
        /// </summary>
        public static Action<BaseActivity> MonitorInfoChangedAction;
        public static Action<BaseActivity, Android.App.Application> OnCreateActoin;
        public static Action<BaseActivity> RefreshUIAction;
        public static Action<BaseActivity> OnResumeAction;
        public static Action<int> NetworkStateChanged;
        public static Action<string> SmsAction;
        public static Action HideKeyboardEvent;
        public static Action<BaseActivity> OnDestroyAction;
        /// <summary>
        /// Pending callbacks from SetPermission, keyed by their generated request code; an entry is
        /// removed when its result arrives.
        /// </summary>
        Dictionary<int, Action<bool>> permissionLists = new Dictionary<int, Action<bool>>();
        /// <summary>
        /// Next request code for SetPermission, starting at 10000 and incremented per request,
        /// which keeps those codes apart from the fixed codes 254 and 255.
        /// </summary>
        int maxCode = 10000;
        /// <summary>
        /// Acquired in OnCreate and released in OnDestroy.
        /// </summary>
        WifiManager.MulticastLock multicasetLock;
        Android.Widget.FrameLayout mainFrameLayout;
        /// <summary>
        /// Order matters here. The activity is published to Shared.Application before
        /// RegisterVolumeChangeReceiver, which builds its observer from
        /// Shared.Application.Activity. The layout is sized from TopMargin and IsHideVirualButtons.
        /// Any exception ends setup at that step without a report, and OnCreateActoin runs last,
        /// only if every earlier step succeeded.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                RENVETOUtils.WriteLine($"Activity 线程ID{System.Threading.Thread.CurrentThread.ManagedThreadId}");
                if (IsHideVirualButtons)
                {
                    HideVirtualButtons(this);
                }
                Shared.Application.Activity = this;

                // Pad devices are locked to landscape before the content view exists.
                if (Shared.Application.IsPad)//Pad端固定横屏
                {
                    RequestedOrientation = ScreenOrientation.Landscape;
                }                
                base.OnCreate(savedInstanceState);
                // GetRealMetrics includes the area of hidden system bars, so in immersive mode the
                // layout covers the whole screen; otherwise GetMetrics gives the usable area.
                if (IsHideVirualButtons)
                {
                    WindowManager.DefaultDisplay.GetRealMetrics(metric);
                }
                else
                {
                    WindowManager.DefaultDisplay.GetMetrics(metric);
                }
                Shared.Application.CurrentWidth = metric.WidthPixels;
                // The layout is shifted down by TopMargin, so its height shrinks by the same
                // amount: a 1920-pixel screen with TopMargin 60 gives 1860.
                Shared.Application.CurrentHeight = metric.HeightPixels - TopMargin;
                Android.Widget.FrameLayout baseLayout=new Android.Widget.FrameLayout(this);
                mainFrameLayout = new Android.Widget.FrameLayout(this) { KeepScreenOn = KeepScreenON };
                
                // mainFrameLayout is a fixed-size child of an outer layout; OnGlobalLayout later
                // shifts it vertically with SetY.
                baseLayout.AddView(mainFrameLayout, new Android.Widget.FrameLayout.LayoutParams(Shared.Application.CurrentWidth, Shared.Application.CurrentHeight) { TopMargin = TopMargin });
                SetContentView(baseLayout);
                // From here on, OnGlobalLayout runs on every layout pass of the window, including
                // when the soft keyboard opens or closes.
                Window.DecorView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
                // While held, this lets the Wi-Fi interface receive multicast packets.
                multicasetLock = WifiManager.FromContext(this).CreateMulticastLock("WIFI");
                multicasetLock.Acquire();
                initLanguage();
                StartService(new Intent(this, typeof(MusicService)));
                SettingsContentObserver.RegisterVolumeChangeReceiver();
                registerReceiver();
                com.renveto.on.Volume.Init();
                // The hook is copied to a local before the null check and the call.
                Action<BaseActivity, Android.App.Application> action = OnCreateActoin;
                if (action != null)
                {
                    action(this, base.Application);
                }
            }
            catch { }
        }
        /// <summary>
        /// Does nothing below KitKat. The flags are set on the decor view of the given activity, so
        /// any activity can pass itself in.
        /// </summary>
        public static void HideVirtualButtons(Android.App.Activity activity)
        {
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
            {
                // ImmersiveSticky together with Fullscreen and LayoutHideNavigation hides the
                // status and navigation bars; a swipe shows them briefly, and then they hide
                // again.
                var visiableFlag = SystemUiFlags.Fullscreen | SystemUiFlags.LayoutFullscreen | SystemUiFlags.LayoutHideNavigation | SystemUiFlags.ImmersiveSticky ;
                // LightStatusBar, available from Android M, draws dark status bar icons when
                // IsStatusBarBlack is set.
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M&& Shared.Application.IsStatusBarBlack)
                {
                    visiableFlag |= SystemUiFlags.LightStatusBar;
                }
                activity.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)visiableFlag;
            }
        }

        Action<bool> imageAction;
        /// <summary>
        /// Stores the callback, then either asks for both storage permissions under request code
        /// 255, or answers true at once and clears the callback when they are already granted or
        /// the device is below Android M. A second call before the result replaces the pending
        /// callback.
        /// </summary>
        public void SetImagePermission(Action<bool> action)
        {
            imageAction = action;
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M && (CheckSelfPermission(Android.Manifest.Permission.WriteExternalStorage) == Permission.Denied || CheckSelfPermission(Android.Manifest.Permission.ReadExternalStorage) == Permission.Denied))
            {
                this.RequestPermissions(new string[]{
                    Android.Manifest.Permission.WriteExternalStorage,Android.Manifest.Permission.ReadExternalStorage}, 255);
            }
            else
            {
                imageAction?.Invoke(true);
                imageAction = null;
            }
        }
        /// <summary>
        /// Same pattern as SetImagePermission for the camera, also on code 255; the answer comes
        /// from the Camera entry of the result.
        /// </summary>
        public void SetCamera(Action<bool> action)
        {
            cameraAction = action;
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M && CheckSelfPermission(Android.Manifest.Permission.Camera) == Permission.Denied)
            {
                this.RequestPermissions(new string[]{
                        Android.Manifest.Permission.Camera}, 255);
            }
            else
            {
                cameraAction?.Invoke(true);
                cameraAction = null;
            }
        }

        
        Action<bool> cameraAction;
        /// <summary>
        /// Asks for the whole phone and call-log group when any one of them is denied, but only the
        /// ReadPhoneState result answers the callback; the other entries fall to the default case.
        /// Below Android M the callback gets true immediately.
        /// </summary>
        public void SetPhoneState(Action<bool> action)
        {
            readPhoneStateAction = action;
            if (BuildVersionCodes.M<=Android.OS.Build.VERSION.SdkInt)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.ReadPhoneState) == Permission.Denied|| 
                    CheckSelfPermission(Android.Manifest.Permission.CallPhone) == Permission.Denied||
                    CheckSelfPermission(Android.Manifest.Permission.ReadCallLog) == Permission.Denied||
                    CheckSelfPermission(Android.Manifest.Permission.WriteCallLog) == Permission.Denied||
                    CheckSelfPermission(Android.Manifest.Permission.AddVoicemail) == Permission.Denied||
                    CheckSelfPermission(Android.Manifest.Permission.UseSip) == Permission.Denied|| 
                    CheckSelfPermission(Android.Manifest.Permission.ProcessOutgoingCalls) == Permission.Denied)
                {
                    this.RequestPermissions(new string[]{Android.Manifest.Permission.ReadPhoneState,
                        Android.Manifest.Permission.CallPhone,
                        Android.Manifest.Permission.ReadCallLog,
                        Android.Manifest.Permission.WriteCallLog,
                        Android.Manifest.Permission.AddVoicemail,
                        Android.Manifest.Permission.UseSip,
                        Android.Manifest.Permission.ProcessOutgoingCalls}, 255);
                }
                else
                {
                    if (readPhoneStateAction != null)
                    {
                        readPhoneStateAction(true);
                        readPhoneStateAction = null;
                    }
                }
            }  
            else
            {
                if (readPhoneStateAction != null)
                {
                    readPhoneStateAction(true);
                    readPhoneStateAction = null;
                }
            }
        }
        Action<bool> readPhoneStateAction;
        /// <summary>
        /// Requests contacts and accounts under code 255. OnRequestPermissionsResult answers
        /// readWriteContactAction from the ReadContacts entry only when the code is 255, which
        /// keeps it apart from SetContactsPermission on 254.
        /// </summary>
        public void ReadWriteContact(Action<bool> action)
        {
            readWriteContactAction = action;
            if (BuildVersionCodes.M <= Android.OS.Build.VERSION.SdkInt)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.ReadContacts) == Permission.Denied || CheckSelfPermission(Android.Manifest.Permission.WriteContacts) == Permission.Denied || CheckSelfPermission(Android.Manifest.Permission.GetAccounts) == Permission.Denied)
                {
                    this.RequestPermissions(new string[]{Android.Manifest.Permission.ReadContacts,
                        Android.Manifest.Permission.WriteContacts,
                        Android.Manifest.Permission.GetAccounts}, 255);
                }
                else
                {
                    readWriteContactAction?.Invoke(true);
                    readWriteContactAction = null;
                }
            }
            else
            {
                readWriteContactAction?.Invoke(true);
                readWriteContactAction = null;
            }
        }
        Action<bool> readWriteContactAction;

        /// <summary>
        /// Requests RecordAudio on code 255 and is answered from that entry; when the permission is
        /// already granted, or the device is below Android M, it answers true at once.
        /// </summary>
        public void AudioRecord(Action<bool> action)
        {
            audioRecordAction = action;
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M && CheckSelfPermission(Android.Manifest.Permission.RecordAudio) == Permission.Denied)
            {
                this.RequestPermissions(new string[]{
                        Android.Manifest.Permission.RecordAudio}, 255);
            }
            else
            {
                audioRecordAction?.Invoke(true);
                audioRecordAction = null;
            }
        }


        Action<bool> audioRecordAction;

        /// <summary>
        /// Unlike the fixed-code methods, each call gets its own request code, so several requests
        /// can be pending at once and each result reaches its own callback. The callback is
        /// answered from the first grant result only.
        /// </summary>
        public void SetPermission(Action<bool> action, string permission) // 所有返回都会触发
        {
            if (CheckSelfPermission(permission) == Permission.Denied)
            {
                // Post-increment: the first call uses 10000, the next uses 10001, and so on.
                int value = maxCode++;
                permissionLists[value] = action;
                this.RequestPermissions(new string[] {
                        permission}, value);
            }
            else
            {
                action?.Invoke(true);
            }
        }

        /// <summary>
        /// The callback is answered from the AccessFineLocation result, once, then cleared.
        /// </summary>
        public void SetGPSLocationPermission(Action<bool> action)
        {
            gpsLocationAction = action;
            // Reads as (M and Coarse denied) or (M and Fine denied), so on Android M or later both
            // permissions are requested when either one is missing.
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M && CheckSelfPermission(Android.Manifest.Permission.AccessCoarseLocation) == Permission.Denied || Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M && CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) == Permission.Denied)
            {
                this.RequestPermissions(new string[]{
                        Android.Manifest.Permission.AccessFineLocation,
                        Android.Manifest.Permission.AccessCoarseLocation}, 255);
            }
            else
            {
                if (gpsLocationAction != null)
                {
                    gpsLocationAction(true);
                    gpsLocationAction = null;
                }
            }
        }
        Action<bool> gpsLocationAction;
        MyBroadcastReceive myBroadcastReceive = new MyBroadcastReceive();
        /// <summary>
        /// Subscribes myBroadcastReceive to phone-state, outgoing-call, connectivity and SMS
        /// broadcasts, and assigns its static handlers. Both volume closures capture beforeValue,
        /// so ring and idle events share it. Each call replaces the handlers, so the closures of
        /// the latest activity are the ones that run.
        /// </summary>
        private void registerReceiver()
        {
            IntentFilter ifilter = new IntentFilter();
            ifilter.AddAction("android.intent.action.PHONE_STATE");
            ifilter.AddAction("android.intent.action.NEW_OUTGOING_CALL");
            ifilter.AddAction("android.net.conn.CONNECTIVITY_CHANGE");
            ifilter.AddAction("android.intent.category.DEFAULT");
            ifilter.AddAction("android.provider.Telephony.SMS_RECEIVED");
            
            RegisterReceiver(myBroadcastReceive, ifilter);
            // Starts at 10 until the first call, ringing or outgoing, stores the real media
            // volume as 0-100.
            int beforeValue = 10;
            // When the phone goes idle, the media volume is recomputed; if it differs from
            // beforeValue, VolumeChange is called with beforeValue, the level saved when the call
            // started.
            MyBroadcastReceive.ActionIdle = () =>
              {
                  var audioManager = (AudioManager)GetSystemService(Context.AudioService);
                  // Scaled to 0-100 and truncated: volume 7 of a maximum 15 gives 7 * 100 / 15 =
                  // 46.67, stored as 46.
                  int volume = (int)(audioManager.GetStreamVolume(Android.Media.Stream.Music) * 100f / audioManager.GetStreamMaxVolume(Android.Media.Stream.Music));
                  if (com.renveto.on.Volume.VolumeChange != null&& beforeValue!= volume)
                  {
                      com.renveto.on.Volume.VolumeChange(beforeValue);
                  }
              };
            // Stores the media volume at the moment the phone rings or dials out, so ActionIdle
            // can compare against it.
            MyBroadcastReceive.ActioRinging = () =>
              {
                  var audioManager = (AudioManager)GetSystemService(Context.AudioService);
                  beforeValue = (int)(audioManager.GetStreamVolume(Android.Media.Stream.Music) * 100f / audioManager.GetStreamMaxVolume(Android.Media.Stream.Music));
              };
            // Forwards each SMS text from the receiver to the static SmsAction hook.
            MyBroadcastReceive.SmsAction = (sms) => 
            {
                SmsAction?.Invoke(sms);
            };
        }

        Action<bool> contactsAction;
        /// <summary>
        /// Uses its own request code 254, so its ReadContacts result can be told apart from
        /// ReadWriteContact, which also asks for ReadContacts.
        /// </summary>
        public void SetContactsPermission(Action<bool> action)
        {
            contactsAction = action;
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M && CheckSelfPermission(Android.Manifest.Permission.ReadContacts) == Permission.Denied)
            {
                this.RequestPermissions(new string[]{
                        Android.Manifest.Permission.ReadContacts}, 254);
                return;
            }
            contactsAction?.Invoke(true);
            contactsAction = null;
        }

        /// <summary>
        /// Two routes run for every result. First, a generated code found in permissionLists
        /// answers that callback. Then the loop over permission names answers any pending
        /// fixed-kind callback. As a result, a generated request for Camera also answers a pending
        /// cameraAction.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (permissionLists.ContainsKey(requestCode))
            {
                var action =  permissionLists[requestCode];
                permissionLists.Remove(requestCode);
                
                // An empty grant array counts as denied.
                if (grantResults.Length>0 && grantResults[0]==Permission.Granted)
                {
                    action?.Invoke(true);
                }
                else
                {
                    action?.Invoke(false);
                }
            }
            for (int i = 0; i < permissions.Length; i++)
            {
                switch (permissions[i])
                {
                    // Only the fine-location entry answers gpsLocationAction; the coarse entry in
                    // the same result falls to default.
                    case Android.Manifest.Permission.AccessFineLocation:
                        gpsLocationAction?.Invoke(grantResults[i] == Permission.Granted);
                        gpsLocationAction = null;
                        break;
                    case Android.Manifest.Permission.ReadPhoneState:
                        if (readPhoneStateAction != null)
                        {
                            if (grantResults[i] == Permission.Granted)
                            {
                                readPhoneStateAction(true);
                            }
                            else
                            {
                                readPhoneStateAction(false);
                            }
                            readPhoneStateAction = null;
                        }
                        break;
                    // The request code decides which contacts callback is answered; with any other
                    // code, the ReadContacts entry is ignored.
                    case Android.Manifest.Permission.ReadContacts:
                        if (requestCode == 254)
                        {
                            if (grantResults[i] == Permission.Granted)
                            {
                                contactsAction?.Invoke(true);
                            }
                            else
                            {
                                contactsAction?.Invoke(false);
                            }
                            contactsAction = null;
                        }
                        else if (requestCode == 255)
                        {
                            if (grantResults[i] == Permission.Granted)
                            {
                                readWriteContactAction?.Invoke(true);
                            }
                            else
                            {
                                readWriteContactAction?.Invoke(false);
                            }
                            readWriteContactAction = null;
                        }                       
                        break;
                    case Android.Manifest.Permission.RecordAudio:
                        if (audioRecordAction != null)
                        {
                            if (grantResults[i] == Permission.Granted)
                            {
                                audioRecordAction(true);
                            }
                            else
                            {
                                audioRecordAction(false);
                            }
                            audioRecordAction = null;
                        }
                        break;
                    case Android.Manifest.Permission.Camera:
                        if (cameraAction != null)
                        {
                            if (grantResults[i] == Permission.Granted)
                            {
                                cameraAction(true);
                            }
                            else
                            {
                                cameraAction(false);
                            }
                            cameraAction = null;
                        }
                        break;
                    // Only WriteExternalStorage answers imageAction; a denied ReadExternalStorage
                    // on its own does not make the answer false.
                    case Android.Manifest.Permission.WriteExternalStorage:
                        if (imageAction != null)
                        {
                            if (grantResults[i] == Permission.Granted)
                            {
                                imageAction(true);
                            }
                            else
                            {
                                imageAction(false);
                            }
                            imageAction = null;
                        }
                        break;
                    // 此处可以添加更多请求权限的结果处理
                    default:
                        break;
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            OnResumeAction?.Invoke(this);
        }

        /// <summary>
        /// Runs the one-time startup work when the window gains focus while RootFrameLayout is
        /// still null: assets are copied, then the root layout is published and RefreshUIAction
        /// fires.
        /// </summary>
        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            if (hasFocus && Shared.Application.RootFrameLayout == null)
            {
                initImages(() =>
                {
                    // initImages calls back on a worker thread, so Post moves the publishing and
                    // the UI refresh onto the layout's UI thread.
                    mainFrameLayout.Post(() =>
                     {
                         Shared.Application.RootFrameLayout = mainFrameLayout;
                         RefreshUIAction?.Invoke(this);
                     });
                });
            }
        }
        /// <summary>
        /// BackKeyAction fires on the press only, not on the release. The event still goes through
        /// base dispatch, which reaches OnKeyDown.
        /// </summary>
        public override bool DispatchKeyEvent(KeyEvent e)
        {
            Console.WriteLine($"DispatchKeyEvent KeyCode:{e.KeyCode};Action :{e.Action}");
            if (e.KeyCode == Keycode.Back&&e.Action==KeyEventActions.Down)
            {
                BackKeyAction?.Invoke();
            }
            return base.DispatchKeyEvent(e);
        }
        public static Action BackKeyAction;
        /// <summary>
        /// Returns true for every key, so no key reaches the default handling. Back moves the task
        /// to the background only once for each time VerifyDateTime is set to MaxValue.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            Console.WriteLine($"OnKeyDown KeyCode:{e.KeyCode};Action :{e.Action}");
            if (keyCode == Keycode.Back)
            {
                if (VerifyDateTime == DateTime.MaxValue)
                {
                    VerifyDateTime = DateTime.MinValue;
                    MoveTaskToBack(false);
                }                
                return true;
            }
            return true;
        }
        /// <summary>
        /// Handles the result of a contact pick started with request code 48 and reports the name
        /// and number through Contacts.ContactAction; a pick with no data reports (null, null).
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == 48)
            {
                if (data == null)
                {
                    Contacts.ContactAction?.Invoke(null, null);
                    return;
                }
                string phoneString = null;
                string nameString = null;
                {
                    ContentResolver contentResolver = ContentResolver;
                    ICursor cursor = null;
                    if (data.Data != null)
                    {
                        cursor =
                            contentResolver.Query(data.Data, new string[]{
                                Android.Provider.ContactsContract.Contacts.InterfaceConsts.DisplayName,
                                Android.Provider.ContactsContract.CommonDataKinds.Phone.InterfaceConsts.Number
                            }, null, null, null);
                    }
                    // If the query returns several rows, the values from the last row are kept;
                    // with no data Uri or no rows, both values stay null.
                    while (cursor != null && cursor.MoveToNext())
                    {
                        nameString = cursor.GetString(cursor.GetColumnIndex(Android.Provider.ContactsContract.Contacts.InterfaceConsts.DisplayName));
                        phoneString = cursor.GetString(cursor.GetColumnIndex(Android.Provider.ContactsContract.CommonDataKinds.Phone.InterfaceConsts.Number));
                    }
                    cursor?.Close();
                }

                if (phoneString != null)
                {
                    // Dashes become spaces and then all spaces are removed, so 12-34 56 becomes
                    // 123456.
                    phoneString = phoneString.Replace("-", " ");
                    phoneString = phoneString.Replace(" ", "");
                }
                Contacts.ContactAction?.Invoke(nameString, phoneString);
            }
        }
        /// <summary>
        /// Runs OnDestroyAction before tearing down. The service is stopped, the multicast lock
        /// released and both receivers unregistered, and then the process is killed, so nothing
        /// runs in the process after this method.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            OnDestroyAction?.Invoke(this);
            StopService(new Intent(this, typeof(MusicService)));
            if (multicasetLock != null)
            {
                multicasetLock.Release();
            }
            UnregisterReceiver(myBroadcastReceive);
            SettingsContentObserver.UnregisterVolumeChangeReceiver();
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        /// <summary>
        /// Only a device language of zh selects Chinese; every other language selects English.
        /// </summary>
        void initLanguage()
        {
            var lang = Java.Util.Locale.Default.Language;
            if ("zh" == lang)
            {
                Language.CurrentLanguage = "Chinese";
            }
            else
            {
                Language.CurrentLanguage = "English";
            }
        }

        /// <summary>
        /// Mirrors the asset tree under Shared.Application.RootPath by recursion. For path "sounds"
        /// it creates RootPath/sounds and lists that asset folder. It copies entries that look like
        /// files through FileUtils.WriteFileByInputStream and recurses into the rest, so "tones"
        /// inside it becomes writeFiles("sounds/tones").
        /// </summary>
        void writeFiles(string path)
        {
            Directory.CreateDirectory(System.IO.Path.Combine(Shared.Application.RootPath, path));
            string[] assetsFiles = Assets.List(path);
            foreach (var item in assetsFiles)
            {
                string lowName = item.ToLower();
                // Entries named license, images or webkit, in any letter case, and any name ending
                // in .zip are skipped at every level.
                if (lowName == "license" ||
                    lowName == "images" ||
                    lowName == "webkit" ||
                    item.EndsWith(".zip")) continue;
                // An entry counts as a file if its name contains a dot or starts with linphonerc_;
                // anything else is treated as a directory and descended into.
                if (item.Split('.', StringSplitOptions.None).Length > 1 || lowName.StartsWith("linphonerc_"))
                {
                    System.IO.Stream stream = null;
                    try
                    {
                        // At the root the path is empty, so root-level files are not copied; only
                        // subdirectories are processed there.
                        if (path != "")
                        {
                            stream = Assets.Open(path + "/" + item);
                            FileUtils.WriteFileByInputStream(path + "/" + item, stream);
                        }
                        // The continue sits inside the try, so the finally still closes the
                        // stream.
                        continue;
                    }
                    finally
                    {
                        if (stream != null) stream.Close();
                    }
                }
                else
                {
                    if (path == "")
                    {
                        writeFiles(item);
                    }
                    else
                    {
                        writeFiles(path + "/" + item);
                    }

                }
            }
        }
        /// <summary>
        /// Copies assets at most once per installed VersionCode. The version stored in the
        /// PrivateData preferences is compared on a worker thread. The new version is written only
        /// after writeFiles returns, so a copy that throws is tried again on the next start.
        /// </summary>
        void initImages(Action action)
        {
            var version = PackageManager.GetPackageInfo(base.Application.PackageName, 0).VersionCode;
            Task.Run(() =>
            {
                try
                {
                    var pre = GetSharedPreferences("PrivateData", FileCreationMode.Private);
                    if (pre.GetInt("Version", -1) == version) return;
                    writeFiles("");
                    var editor = pre.Edit();
                    editor.PutInt("Version", version);
                    editor.Apply();
                    editor.Commit();
                }
                catch
                {
                }
                finally
                {
                    // The finally runs after the early return, after an exception and after a
                    // copy, so the caller's continuation is called once in every case.
                    action();
                }
            });
        }

        #region 场景
        public static Action<Com.Renveto.ON.MonitorData> ControlMonitorSceneAction;
        public static Action<string,string> MonitorMessagePushAction;
        public static Action<Com.Renveto.ON.MonitorData> MonitorSceneDataAction;
        /// <summary>
        /// These three methods forward ICommon calls to the matching static hooks; with no hook
        /// set, a call does nothing.
        /// </summary>
        public void ControlMonitorScene(Com.Renveto.ON.MonitorData p0)
        {
            ControlMonitorSceneAction?.Invoke(p0);
        }
        public void MonitorMessagePush(string p0, string p1)
        {
            MonitorMessagePushAction?.Invoke(p0,p1);
        }
        public void MonitorSceneData(Com.Renveto.ON.MonitorData p0)
        {
            MonitorSceneDataAction?.Invoke(p0);
        }
        #endregion
        /// <summary>
        /// TopMargin offsets the main layout vertically, both at creation and in OnGlobalLayout.
        /// IsHideVirualButtons chooses real display metrics and re-applies the immersive flags.
        /// OnCreate reads both, so they need to be set before it runs.
        /// </summary>
        public static int TopMargin;
        public static bool IsHideVirualButtons = false;
        /// <summary>
        /// Keeps the focused input visible above the soft keyboard by sliding mainFrameLayout up,
        /// and puts it back at TopMargin when nothing overlaps.
        /// </summary>
        public void OnGlobalLayout()
        {
            Rect visible = new Rect();
            mainFrameLayout.GetWindowVisibleDisplayFrame(visible);
            // With a 1920-pixel screen and a visible frame from 0 to 1100, keyboardHeight is 820.
            // If EditText.FocusBottom is 1500, offset is 1500 + 820 - 1920 = 400, and the layout's
            // Y becomes TopMargin - 410, which leaves 10 extra pixels.
            int keyboardHeight = metric.HeightPixels - (visible.Bottom - visible.Top);
            var offset = EditText.FocusBottom + keyboardHeight - metric.HeightPixels;
            if (offset > 0)
            {
                mainFrameLayout.SetY(TopMargin-offset-10);
            }
            else
            {
                mainFrameLayout.SetY(TopMargin);
            }
            RENVETOUtils.WriteLine($"屏幕高度{mainFrameLayout.Height} 输入法高度{keyboardHeight}");
            // A height of 108 pixels or less fires HideKeyboardEvent, so it also fires on every
            // layout pass while no keyboard is shown.
            if (keyboardHeight <= 108)
            {
                HideKeyboardEvent?.Invoke();
            }
            // The immersive flags are applied again on every layout pass.
            if (IsHideVirualButtons)
            {
                HideVirtualButtons(this);
            }
            
        }

        #region ICommon
        /// <summary>
        /// Does nothing when the app is already running in the foreground.
        /// </summary>
        public void MoveToFront()
        {
            SystemHelper.SetTopApp(BaseContext);
        }
        #endregion
    }

    /// <summary>
    /// Watches system settings for changes and reports the media volume as 0-100 through
    /// Volume.VolumeChange. Its fields are static, so only one registration is tracked at a time.
    /// </summary>
    class SettingsContentObserver : ContentObserver
    {
        static SettingsContentObserver settingsContentObserver;
        static Context context;
        /// <summary>
        /// Each construction replaces the shared context used by OnChange and by both static
        /// methods.
        /// </summary>
        public SettingsContentObserver(Context c, Android.OS.Handler handler) : base(handler) { context = c; }
        public override void OnChange(bool selfChange)
        {
            base.OnChange(selfChange);
            // Changes during a call are ignored; the call-end handler in BaseActivity reports the
            // volume then.
            if (MyBroadcastReceive.IsCalling) return;
            var audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
            // Uses the same 0-100 scaling as BaseActivity; the float is truncated when passed on,
            // so 46.67 is reported as 46.
            var volume = audioManager.GetStreamVolume(Android.Media.Stream.Music) * 100f / audioManager.GetStreamMaxVolume(Android.Media.Stream.Music);
            if (com.renveto.on.Volume.VolumeChange != null)
            {
                RENVETOUtils.WriteLine($"媒体音量变化Volume:{volume}");
                com.renveto.on.Volume.VolumeChange((int)volume);
            }
        }

        public static void RegisterVolumeChangeReceiver()
        {
            // Shared.Application.Activity must be set first, because it becomes the context. The
            // Handler is bound to the calling thread's looper, so OnChange runs on that thread.
            settingsContentObserver = new SettingsContentObserver(Application.Activity, new Android.OS.Handler());
            // Passing true also observes descendant URIs, so a change to any system setting, not
            // only volume, triggers OnChange.
            context.ContentResolver.RegisterContentObserver(Settings.System.ContentUri, true, settingsContentObserver);
        }

        public static void UnregisterVolumeChangeReceiver()
        {
            // Unregisters the most recently registered observer.
            context.ContentResolver.UnregisterContentObserver(settingsContentObserver);
        }
    }
    static class SystemHelper
    {
        public static bool AppIsExist(Context context, string packageNameTarget)
        {
            return true;
        }
        /// <summary>
        /// Returns early when the app already runs in the foreground. Otherwise it scans up to 100
        /// running tasks and moves to the front the first one whose top activity belongs to this
        /// package.
        /// </summary>
        public static void SetTopApp(Context context)
        {
            if (isRunningForeground(context)) { return; }
            ActivityManager activityManager = (ActivityManager)context.GetSystemService(Context.ActivityService);
            IList<ActivityManager.RunningTaskInfo> appTask = activityManager.GetRunningTasks(100);
            if (null != appTask)
            {
                foreach (var aip in appTask)
                {
                    if (aip.TopActivity.PackageName == context.PackageName)
                    {
                        activityManager.MoveTaskToFront(aip.Id, 0);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True only when a running process with this app's process name has Foreground importance.
        /// </summary>
        private static bool isRunningForeground(Context context)
        {
            ActivityManager activityManager = (ActivityManager)context.GetSystemService(Context.ActivityService);
            var appProcessInfos = activityManager.RunningAppProcesses;
            foreach (var appProcess in appProcessInfos)
            {
                if (appProcess.Importance == Android.App.Importance.Foreground && appProcess.ProcessName == context.ApplicationInfo.ProcessName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
