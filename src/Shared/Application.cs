/*
 * Holds the shared static state of the UI layer: the current Activity, the screen size compared
 * with a 640 by 1136 design size, and the root page. Sizes given in design units become real
 * pixels by dividing by WidthScale, HeightScale, the smaller of the two, or their average.
 * CurrentWidth, CurrentHeight and Activity must be set before RootFrameLayout is assigned, because
 * its setter sizes the layout from them and builds MainPage. That assignment also records the
 * thread that RunOnMainThread treats as the main thread.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using Android.Media;
using System.Threading;
using Android.Content.PM;
using Android.Views.InputMethods;
using static Android.Content.ClipboardManager;
using Android.Graphics.Drawables;
using com.renveto.on;

namespace Shared
{
    public class Application
    {
        public static bool IsWifi = false;

        public static float FontSize = 12;
        
        public static readonly Device DeviceType = Device.Android;

        public static int DesignWidth = 640;

        public static int DesignHeight = 1136;

        static int mainThreadId;

        public static int CurrentWidth { get; internal set; }

        public static int CurrentHeight { get; internal set; }

        static Android.Widget.FrameLayout rootFrameLayout;

        public static string Skin;

        public static float WidthScale
        {
            get
            {
                // The scale is design pixels per real pixel. A CurrentWidth of zero gives
                // infinity, and the conversions below then return 0.
                return DesignWidth * 1.0f / CurrentWidth;
            }
        }

        public static float HeightScale
        {
            get
            {
                return DesignHeight * 1.0f / CurrentHeight;
            }
        }
        /// <summary>
        /// 获取实际屏幕相应得高度
        /// </summary>
        public static int GetRealHeight(int height)
        {
            return (int)(height / HeightScale);
        }
        public static int GetRealWidth(int width)
        {
            // Example: a CurrentWidth of 1280 gives WidthScale 640 / 1280 = 0.5, so
            // GetRealWidth(100) = 100 / 0.5 = 200. The cast drops any fraction.
            return (int)(width / WidthScale);
        }

        public static void HideSoftInput()
        {
            var manager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            if (EditText.Instance != null)
            {
                manager.HideSoftInputFromWindow(EditText.Instance.AndroidView.WindowToken, HideSoftInputFlags.None);
            }
            else
            {
                // Without a known edit box the window's own token hides the keyboard.
                manager.HideSoftInputFromWindow(Activity.Window.DecorView.WindowToken, HideSoftInputFlags.None);
            }
        }

        /// <summary>
        /// If your widget or height is base on design, you should use GetMinReal to make sure all or part in the Activity
        /// </summary>
        public static int GetMinReal(int widthOrHeight)
        {
            // Dividing by the smaller scale gives the larger size. With a width scale of 0.5 and a
            // height scale of 0.6, GetMinReal(100) = 200.
            return (int)(widthOrHeight / MinScale);
        }

        public static int GetMinRealAverage(int widthOrHeight)
        {
            // With the same scales the average is 0.55, so GetMinRealAverage(100) = 181, with the
            // cast dropping the .82.
            return (int)(widthOrHeight / AverageScale);
        }

        public static void RunOnMainThread(Action action)
        {
            // On the recorded main thread the action runs at once. On any other thread it is
            // queued on the Activity's UI thread, and this call returns before the action runs.
            if (Thread.CurrentThread.ManagedThreadId == mainThreadId)
            {
                action.Invoke();
            }
            else
            {
                Activity.RunOnUiThread(action);
            }
        }

        public static float MinScale
        {
            get
            {
                return WidthScale < HeightScale ? WidthScale : HeightScale;
            }
        }

        public static float AverageScale
        {
            get
            {
                return (WidthScale + HeightScale) / 2;
            }
        }

        public static readonly string RootPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments)+"/";

        public static Activity Activity { get; internal set; }

        public static FrameLayout MainPage { get; private set; }

        public static Android.Widget.FrameLayout RootFrameLayout
        {
            get
            {
                return rootFrameLayout;
            }
            set
            {
                // The calling thread is recorded as the main thread, so this property must be set
                // from the UI thread.
                mainThreadId = Thread.CurrentThread.ManagedThreadId;
                rootFrameLayout = value;
                // The layout's LayoutParameters must already exist; they are resized to the
                // current screen size.
                rootFrameLayout.LayoutParameters.Width = CurrentWidth;
                rootFrameLayout.LayoutParameters.Height = CurrentHeight;
                // MainPage wraps the assigned layout at its width and height, with an opaque black
                // background and a RootView as its parent.
                MainPage = new FrameLayout(value) { Width = value.Width, Height = value.Height, BackgroundColor = 0xff000000, Parent = new RootView() { Width = value.Width, Height = value.Height } };
                MainPage.Refresh();
            }
        }

        public static bool IsPad
        {
            get
            {
                return false;
            }
        }

        public static bool IsGpsEnable = true;

        public static bool IsMusicEnable = true;

        public static void StartGPSLocationService()
        {
            try
            {
                // Any failure to start or stop GPSLocationService is swallowed, so callers get no
                // error.
                Activity.StartService(new Intent(Activity, typeof(GPSLocationService)));
            }
            catch
            {
            }
        }

        public static void StopGPSLocationService()
        {
            try
            {
                Activity.StopService(new Intent(Activity, typeof(GPSLocationService)));
            }
            catch
            {
            }
        }

        public static Action<double, double> LocationAction;

        public static bool IsStatusBarBlack = false;
        public static void SetStatusBarTextBlack(bool isBlack)
        {
            // With no Activity the call does nothing, and IsStatusBarBlack keeps its old value.
            if (Activity == null)
            {
                return;
            }
            IsStatusBarBlack = isBlack;
            if (isBlack)
            {
                // The flags are read, changed and written back so that other visibility flags stay
                // as they are. LightStatusBar gives dark status bar icons.
                int uiOptions = (int)Activity.Window.DecorView.SystemUiVisibility;
                uiOptions |= (int)SystemUiFlags.LightStatusBar;
                Activity.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
            }
            else
            {
                int uiOptions = (int)Activity.Window.DecorView.SystemUiVisibility;
                // LightStatusBar is cleared so the status bar icons turn light again.
                uiOptions |= (int)SystemUiFlags.LayoutStable;
                uiOptions &= ~(int)SystemUiFlags.LightStatusBar;
                Activity.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
            }
        }

    }
}
