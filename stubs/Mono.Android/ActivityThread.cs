// Stand-in for Android (Mono.Android), for building and running the library here: the host. In
// Android's terms it is the hidden ActivityThread with its performLaunchActivity and main loop. It
// holds what the device is (display, SDK level, packages, assets, content rows, permissions, Wi-Fi,
// volume, position), launches activities and services, pumps the main thread on the thread that
// launched the first activity (running posted work, then a layout pass and a frame), and hands in
// touches, keys, broadcasts and activity results.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public static class ActivityThread
    {
        // The device, as the host sets it.
        public static int DisplayWidth = 1080;
        public static int DisplayHeight = 1920;
        public static float Density = 3;
        public static string PackageName = "com.example.app";
        public static int VersionCode = 1;
        public static string AssetsPath;
        public static string ExternalStoragePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sdcard");
        public static readonly HashSet<string> GrantedPermissions = new HashSet<string>();
        /// <summary>What the user answers yes to when the app asks.</summary>
        public static readonly HashSet<string> PermissionsUserGrants = new HashSet<string>();
        public static readonly List<PackageInfo> InstalledPackages = new List<PackageInfo>();
        public static readonly Dictionary<string, (string[] Columns, List<object[]> Rows)> ContentRows = new Dictionary<string, (string[], List<object[]>)>();
        public static int MaxVolume = 15;
        public static string WifiSsid;
        public static int WifiIpAddress;
        public static bool MobileDataConnected;
        static Rect visibleDisplayFrame;

        /// <summary>The part of the screen the keyboard leaves visible; null is the whole display.</summary>
        public static Rect VisibleDisplayFrame
        {
            get => visibleDisplayFrame;
            set
            {
                visibleDisplayFrame = value;
                LayoutRequested = true;
            }
        }

        // What the app did, as the host sees it.
        public static readonly List<Intent> StartedIntents = new List<Intent>();
        public static readonly List<Intent> SentBroadcasts = new List<Intent>();
        public static readonly List<int> KilledProcesses = new List<int>();
        public static string ToastText;
        public static Android.Widget.ToastLength ToastLength;
        public static AlertDialog ShowingDialog;
        public static bool SoftKeyboardShown;
        public static bool TaskInFront = true;
        public static int TaskMovedToFront;

        internal static bool LayoutRequested;
        internal static bool FrameRequested;
        internal static readonly Application Application = new Application();
        static readonly List<Activity> activities = new List<Activity>();
        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        static readonly List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> receivers = new List<(Context, BroadcastReceiver, IntentFilter)>();
        static readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();
        static readonly List<(Activity Caller, int RequestCode)> waitingForResult = new List<(Activity, int)>();
        static readonly Queue<(Result, Intent)> answers = new Queue<(Result, Intent)>();
        static readonly Dictionary<Android.Media.Stream, int> volumes = new Dictionary<Android.Media.Stream, int>();
        static readonly Dictionary<string, Java.Lang.Object> systemServices = new Dictionary<string, Java.Lang.Object>
        {
            [Context.InputMethodService] = new Android.Views.InputMethods.InputMethodManager(),
            [Context.AudioService] = new Android.Media.AudioManager(),
            [Context.ActivityService] = new ActivityManager(),
            [Context.WifiService] = new Android.Net.Wifi.WifiManager(),
            [Context.ConnectivityService] = new Android.Net.ConnectivityManager(),
            [Context.LocationService] = new Android.Locations.LocationManager(),
        };
        static long touchDownTime;
        static long lastFrame;

        public static Activity TopActivity
        {
            get { lock (activities) return activities.LastOrDefault(); }
        }

        /// <summary>A package on the device: its launcher activity and the actions it answers.</summary>
        public static void InstallPackage(string packageName, string launcherActivity = null, params string[] actions)
        {
            lock (InstalledPackages) InstalledPackages.Add(new PackageInfo { PackageName = packageName, VersionCode = 1, LauncherActivity = launcherActivity, Actions = actions });
        }

        public static void RegisterRows(string uri, string[] columns, params object[][] rows)
        {
            lock (ContentRows) ContentRows[uri] = (columns, rows.ToList());
        }

        internal static void FillMetrics(Android.Util.DisplayMetrics metrics)
        {
            metrics.WidthPixels = DisplayWidth;
            metrics.HeightPixels = DisplayHeight;
            metrics.Density = Density;
            metrics.ScaledDensity = Density;
        }

        internal static Java.Lang.Object GetSystemService(string name) => systemServices.TryGetValue(name, out var service) ? service : null;

        internal static bool IsGranted(string permission)
        {
            if ((int)Build.VERSION.SdkInt < 23) return true;
            lock (GrantedPermissions) return GrantedPermissions.Contains(permission);
        }

        internal static ISharedPreferences GetSharedPreferences(string name)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name, out var p)) preferences[name] = p = new SharedPreferences();
                return p;
            }
        }

        internal static int StreamVolume(Android.Media.Stream stream)
        {
            lock (volumes) return volumes.TryGetValue(stream, out var v) ? v : MaxVolume / 2;
        }

        /// <summary>Sets a stream's volume; a change is written to the settings, whose observers see it.</summary>
        public static void SetStreamVolume(Android.Media.Stream stream, int index)
        {
            index = Math.Clamp(index, 0, MaxVolume);
            lock (volumes)
            {
                if (StreamVolume(stream) == index) return;
                volumes[stream] = index;
            }
            ContentResolver.Instance.NotifyChange(Android.Net.Uri.Parse("content://settings/system/volume_" + stream.ToString().ToLowerInvariant()));
        }

        /// <summary>A position from the GPS, handed to the location listeners on the main thread.</summary>
        public static void SetLocation(double latitude, double longitude)
        {
            List<Android.Locations.ILocationListener> listeners;
            lock (Android.Locations.LocationManager.Listeners) listeners = Android.Locations.LocationManager.Listeners.ToList();
            foreach (var listener in listeners)
                post(() => listener.OnLocationChanged(new Android.Locations.Location(Android.Locations.LocationManager.GpsProvider) { Latitude = latitude, Longitude = longitude }));
        }

        static void post(Action action) { new Handler().Post(action); }

        // Activities.

        /// <summary>Creates the activity and runs OnCreate and OnResume, lays its window out, then gives it focus.</summary>
        public static Activity Launch(Type type, Intent intent = null) => launch(type, intent, null, -1);

        static Activity launch(Type type, Intent intent, Activity caller, int requestCode)
        {
            Looper.MainLooper.Thread ??= Thread.CurrentThread;
            Directory.CreateDirectory(ExternalStoragePath);
            var previous = TopActivity;
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent ?? new Intent(Application, type);
            activity.Caller = caller;
            activity.RequestCode = requestCode;
            lock (activities) activities.Add(activity);
            // OnResume follows OnCreate directly, whereas Android runs onStart between them.
            // Android also pauses and stops the previous activity, which here only loses window
            // focus.
            activity.PerformCreate(null);
            if (activity.IsFinishing) return activity;
            activity.PerformResume();
            activity.Attached = true;
            activity.Window.DecorView.DispatchAttachedToWindow(activity.Window);
            LayoutRequested = true;
            layoutPass();
            previous?.OnWindowFocusChanged(false);
            activity.OnWindowFocusChanged(true);
            return activity;
        }

        /// <summary>Runs OnDestroy and takes the activity's window away.</summary>
        public static void Destroy(Activity activity)
        {
            lock (activities)
                if (!activities.Remove(activity)) return;
            if (activity.Attached)
            {
                activity.Attached = false;
                activity.Window.DecorView.DispatchDetachedFromWindow();
            }
            activity.Destroyed = true;
            // Only OnDestroy runs, whereas Android calls onPause and onStop first on an activity
            // that is still resumed.
            activity.PerformDestroy();
        }

        internal static void Finish(Activity activity)
        {
            if (activity.IsFinishing) return;
            activity.IsFinishing = true;
            post(() =>
            {
                bool wasTop = TopActivity == activity;
                Destroy(activity);
                var caller = activity.Caller;
                if (caller != null && activity.RequestCode >= 0 && !caller.Destroyed)
                    caller.DispatchActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                if (wasTop && TopActivity != null)
                    TopActivity.OnWindowFocusChanged(true);
            });
        }

        internal static void StartActivity(Context context, Intent intent, int requestCode)
        {
            var caller = context as Activity ?? TopActivity;
            if (intent.ComponentType != null && typeof(Activity).IsAssignableFrom(intent.ComponentType))
            {
                post(() => launch(intent.ComponentType, intent, caller, requestCode));
                return;
            }
            if (intent.Component != null)
            {
                lock (InstalledPackages)
                    if (!InstalledPackages.Any(p => p.PackageName == intent.Component.PackageName))
                        throw new ActivityNotFoundException("No Activity found to handle " + intent.Component.ClassName);
            }
            else if (requestCode < 0)
            {
                // Only a start without a request code is checked against the actions of installed
                // packages. Started for a result, an implicit intent that nothing handles is just
                // recorded, whereas Android throws ActivityNotFoundException in both cases.
                lock (InstalledPackages)
                    if (!InstalledPackages.Any(p => p.Actions.Contains(intent.Action)))
                        throw new ActivityNotFoundException("No Activity found to handle " + intent.Action);
            }
            lock (StartedIntents) StartedIntents.Add(intent);
            if (requestCode < 0) return;
            lock (answers)
            {
                waitingForResult.Add((caller, requestCode));
                if (answers.Count > 0) deliver(answers.Dequeue());
            }
        }

        /// <summary>What the camera, gallery or picker the app started gives back; kept for the next one if none waits.</summary>
        public static void AnswerActivityResult(Result resultCode, Intent data)
        {
            lock (answers)
            {
                if (waitingForResult.Count > 0) deliver((resultCode, data));
                else answers.Enqueue((resultCode, data));
            }
        }

        static void deliver((Result Code, Intent Data) answer)
        {
            var (caller, requestCode) = waitingForResult[0];
            waitingForResult.RemoveAt(0);
            post(() => caller.DispatchActivityResult(requestCode, answer.Code, answer.Data));
        }

        internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            post(() =>
            {
                var results = permissions.Select(p =>
                {
                    bool granted;
                    lock (GrantedPermissions)
                    {
                        granted = IsGranted(p) || PermissionsUserGrants.Contains(p);
                        if (granted) GrantedPermissions.Add(p);
                    }
                    return granted ? Permission.Granted : Permission.Denied;
                }).ToArray();
                activity.OnRequestPermissionsResult(requestCode, permissions, results);
            });
        }

        // Services and broadcasts.

        internal static ComponentName StartService(Intent intent)
        {
            var type = intent.ComponentType;
            post(() =>
            {
                Service service;
                lock (services)
                {
                    // A second start of a running service does nothing, and no start command is
                    // ever delivered, whereas Android calls onStartCommand on every start.
                    if (services.ContainsKey(type)) return;
                    services[type] = service = (Service)Activator.CreateInstance(type);
                }
                service.OnCreate();
            });
            return new ComponentName(PackageName, type.FullName);
        }

        internal static bool StopService(Intent intent)
        {
            Service service;
            lock (services)
            {
                if (!services.Remove(intent.ComponentType, out service)) return false;
            }
            post(service.OnDestroy);
            return true;
        }

        public static bool IsServiceRunning(Type type)
        {
            lock (services) return services.ContainsKey(type);
        }

        internal static void RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers) receivers.Add((context, receiver, filter));
        }

        internal static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (receivers) receivers.RemoveAll(r => r.Receiver == receiver);
        }

        /// <summary>Kept in SentBroadcasts and handed to the receivers registered for its action, on the main thread.</summary>
        public static void SendBroadcast(Intent intent)
        {
            lock (SentBroadcasts) SentBroadcasts.Add(intent);
            List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> targets;
            // Receivers are matched on the action alone, whereas an Android IntentFilter also
            // checks categories and data.
            lock (receivers) targets = receivers.Where(r => r.Filter.Actions.Contains(intent.Action)).ToList();
            foreach (var target in targets)
                post(() => target.Receiver.OnReceive(target.Context, intent));
        }

        // The main thread.

        /// <summary>Runs what is due on the main thread, then a layout pass and a frame, until nothing is left to do now.</summary>
        public static void Pump()
        {
            for (int i = 0; i < 100; i++)
            {
                int ran = Looper.MainLooper.RunDue();
                bool laidOut = layoutPass();
                bool drawn = framePass();
                if (ran == 0 && !laidOut && !drawn) return;
            }
        }

        public static void PumpFor(int millis)
        {
            long end = SystemClock.UptimeMillis() + millis;
            do
            {
                Pump();
                Thread.Sleep(5);
            } while (SystemClock.UptimeMillis() < end);
        }

        public static bool PumpUntil(Func<bool> condition, int timeoutMillis = 5000)
        {
            long end = SystemClock.UptimeMillis() + timeoutMillis;
            while (true)
            {
                Pump();
                if (condition()) return true;
                if (SystemClock.UptimeMillis() >= end) return false;
                Thread.Sleep(5);
            }
        }

        static List<Activity> shown()
        {
            lock (activities) return activities.Where(a => a.Attached).ToList();
        }

        static bool layoutPass()
        {
            if (!LayoutRequested) return false;
            LayoutRequested = false;
            var windows = shown();
            int width = View.MeasureSpec.MakeMeasureSpec(DisplayWidth, MeasureSpecMode.Exactly);
            int height = View.MeasureSpec.MakeMeasureSpec(DisplayHeight, MeasureSpecMode.Exactly);
            foreach (var activity in windows)
            {
                var decor = activity.Window.DecorView;
                decor.Measure(width, height);
                decor.Layout(0, 0, DisplayWidth, DisplayHeight);
            }
            foreach (var activity in windows)
                activity.Window.DecorView.ViewTreeObserver.DispatchOnGlobalLayout();
            return true;
        }

        static bool framePass()
        {
            long now = SystemClock.UptimeMillis();
            if (!FrameRequested || now - lastFrame < 16) return false;
            FrameRequested = false;
            lastFrame = now;
            foreach (var activity in shown())
                activity.Window.DecorView.DispatchComputeScroll();
            return true;
        }

        // Input.

        /// <summary>
        /// A touch at screen coordinates, handed to the top activity, then the layout pass of its
        /// frame; eventTime defaults to now.
        /// </summary>
        public static bool Touch(MotionEventActions action, float x, float y, long eventTime = -1)
        {
            var activity = TopActivity;
            if (activity == null) return false;
            long time = eventTime >= 0 ? eventTime : SystemClock.UptimeMillis();
            if (action == MotionEventActions.Down) touchDownTime = time;
            bool handled = activity.DispatchTouchEvent(MotionEvent.Obtain(touchDownTime, time, action, x, y, 0));
            layoutPass();
            return handled;
        }

        public static void Tap(float x, float y)
        {
            Touch(MotionEventActions.Down, x, y);
            Touch(MotionEventActions.Up, x, y);
            Pump();
        }

        /// <summary>A drag from one point to another in the given time, as a down, moves and an up.</summary>
        public static void Swipe(float x1, float y1, float x2, float y2, int durationMillis, int steps = 10)
        {
            long start = SystemClock.UptimeMillis();
            Touch(MotionEventActions.Down, x1, y1, start);
            for (int i = 1; i <= steps; i++)
                Touch(MotionEventActions.Move, x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, start + (long)durationMillis * i / steps);
            Touch(MotionEventActions.Up, x2, y2, start + durationMillis);
            Pump();
        }

        /// <summary>A key pressed and released, handed to the top activity.</summary>
        public static void Key(Keycode code)
        {
            var activity = TopActivity;
            if (activity == null) return;
            activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, code));
            activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, code));
            Pump();
        }
    }
}
