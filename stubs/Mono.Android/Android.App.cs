// Stand-in for Android (Mono.Android: Android.App), for building and running the library here.
// Activities, services and dialogs keep Android's lifecycle calls; ActivityThread (below) is the host
// that drives them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public enum Importance { Foreground = 100, Visible = 200, Service = 300, Background = 400 }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Application : ContextWrapper
    {
    }

    public abstract class Service : ContextWrapper
    {
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
    }

    public class Activity : ContextThemeWrapper
    {
        Window window;
        bool backTracking;
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal bool Attached, Destroyed;

        public Window Window => window ??= new Window(this);
        public IWindowManager WindowManager { get; } = new Android.Views.WindowManager();
        public Intent Intent { get; set; }
        public Application Application => ActivityThread.Application;
        public ScreenOrientation RequestedOrientation { get; set; }
        public Android.Media.Stream VolumeControlStream { get; set; }
        public bool IsFinishing { get; internal set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnDestroy() { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        internal void PerformCreate(Bundle savedInstanceState) { OnCreate(savedInstanceState); }
        internal void PerformResume() { OnResume(); }
        internal void PerformDestroy() { OnDestroy(); }
        internal void DispatchActivityResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }

        public virtual bool DispatchTouchEvent(MotionEvent ev) => Window.DecorView.DispatchTouchEvent(ev) || OnTouchEvent(ev);
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        /// <summary>The focused view has the key first, then the activity's OnKeyDown or OnKeyUp.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (Window.DecorView.DispatchKeyEvent(e)) return true;
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back) return false;
            backTracking = true;
            return true;
        }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back || !backTracking) return false;
            backTracking = false;
            OnBackPressed();
            return true;
        }

        public virtual void OnBackPressed() { Finish(); }

        public void SetContentView(View view)
        {
            var decor = Window.Decor;
            decor.RemoveAllViews();
            decor.AddView(view, new Android.Widget.FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public void RequestPermissions(string[] permissions, int requestCode) { ActivityThread.RequestPermissions(this, permissions, requestCode); }
        public override void StartActivity(Intent intent) { ActivityThread.StartActivity(this, intent, -1); }
        public void StartActivityForResult(Intent intent, int requestCode) { ActivityThread.StartActivity(this, intent, requestCode); }
        public void SetResult(Result resultCode) { SetResult(resultCode, null); }
        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }
        public void Finish() { ActivityThread.Finish(this); }

        public bool MoveTaskToBack(bool nonRoot)
        {
            // nonRoot is ignored and true is always returned. On Android, with nonRoot false, only
            // the task's root activity can move the task back, and false is returned when the task
            // is not moved.
            ActivityThread.TaskInFront = false;
            return true;
        }

        /// <summary>Runs at once on the main thread; from another thread it is posted there.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread) action();
            else new Handler().Post(action);
        }
    }

    public sealed class ActivityManager : Java.Lang.Object
    {
        internal ActivityManager() { }

        public class RunningTaskInfo : Java.Lang.Object
        {
            public int Id { get; internal set; }
            public ComponentName TopActivity { get; internal set; }
        }

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance { get; internal set; }
            public string ProcessName { get; internal set; }
        }

        public IList<RunningTaskInfo> GetRunningTasks(int maxNum)
        {
            var top = ActivityThread.TopActivity;
            return top == null ? new List<RunningTaskInfo>() : new List<RunningTaskInfo> { new RunningTaskInfo { Id = 1, TopActivity = new ComponentName(ActivityThread.PackageName, top.GetType().FullName) } };
        }

        public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo>
        {
            new RunningAppProcessInfo { ProcessName = ActivityThread.PackageName, Importance = ActivityThread.TaskInFront ? Importance.Foreground : Importance.Background },
        };

        public void MoveTaskToFront(int taskId, int flags)
        {
            // taskId and flags are ignored, and only the front flag and the counter change,
            // whereas Android brings the given task to the front.
            ActivityThread.TaskInFront = true;
            ActivityThread.TaskMovedToFront++;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    /// <summary>Keeps its title, message and buttons; the host presses one with GetButton(...).PerformClick().</summary>
    public class AlertDialog : Java.Lang.Object
    {
        readonly Dictionary<int, Android.Widget.Button> buttons = new Dictionary<int, Android.Widget.Button>();
        AlertDialog() { }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool IsShowing { get; private set; }

        public void Show()
        {
            IsShowing = true;
            ActivityThread.ShowingDialog = this;
        }

        public void Dismiss()
        {
            IsShowing = false;
            if (ActivityThread.ShowingDialog == this) ActivityThread.ShowingDialog = null;
        }

        public Android.Widget.Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var b) ? b : null;

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly AlertDialog dialog = new AlertDialog();
            public Builder(Context context) { this.context = context; }
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => button(DialogButtonType.Positive, text, handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => button(DialogButtonType.Negative, text, handler);
            /// <summary>
            /// Create returns the same dialog on every call, whereas Android's builder makes a new
            /// dialog each time.
            /// </summary>
            public AlertDialog Create() => dialog;

            Builder button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                var button = new Android.Widget.Button(ActivityThread.Application) { Text = text };
                button.Click += (s, e) =>
                {
                    handler?.Invoke(dialog, new DialogClickEventArgs((int)which));
                    dialog.Dismiss();
                };
                dialog.buttons[(int)which] = button;
                return this;
            }
        }
    }
}
