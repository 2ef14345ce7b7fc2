using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.App;
using Android.OS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shared.Tests
{
    /// <summary>
    /// The example's app, started once on a main thread of its own; every test runs its body there
    /// through Run, so the host pumps on the thread that launched the activity.
    /// </summary>
    static class Host
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        public static int CreateActions;
        public static int RefreshActions;
        public static string Folder;
        public static string MusicFile;
        public static TestActivity Activity;

        public class TestActivity : Example.MainActivity
        {
            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                var refresh = RefreshUIAction;
                RefreshUIAction = activity =>
                {
                    RefreshActions++;
                    refresh(activity);
                };
            }
        }

        static readonly Lazy<bool> started = new Lazy<bool>(() =>
        {
            new Thread(() =>
            {
                foreach (var action in work.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true, Name = "main" }.Start();
            run(() =>
            {
                Folder = Path.Combine(Path.GetTempPath(), "shared-tests-" + Guid.NewGuid().ToString("N"));
                Example.Program.SetUpDevice(Folder);
                ActivityThread.VersionCode = 3;
                BaseActivity.TopMargin = 48;
                MusicFile = Path.Combine(Folder, "song.mp3");
                File.WriteAllBytes(MusicFile, new byte[] { 1, 2, 3, 4, 5 });
                var tracks = new object[501][];
                for (int i = 0; i < tracks.Length; i++)
                {
                    tracks[i] = new object[] { (i + 1).ToString(), "<Song&" + i + ">", "Artist>", "<Album", "1", MusicFile, "5", "1000" };
                }
                ActivityThread.RegisterRows(Android.Provider.MediaStore.Audio.Media.ExternalContentUri.ToString(), new[] { "_id", "title", "artist", "album", "album_id", "_data", "_size", "duration" }, tracks);
                BaseActivity.OnCreateActoin = (activity, application) => CreateActions++;
                Activity = (TestActivity)ActivityThread.Launch(typeof(TestActivity));
                BaseActivity.OnCreateActoin = null;
                ActivityThread.PumpUntil(() => Application.MainPage != null && Application.MainPage.ChildrenCount >= 3);
            });
            return true;
        });

        /// <summary>Runs the body on the main thread and waits for it.</summary>
        public static void Run(Action body)
        {
            _ = started.Value;
            run(body);
        }

        static void run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        body();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>Starts the web server's service again if a test stopped it.</summary>
        public static void StartServer()
        {
            if (!ActivityThread.IsServiceRunning(typeof(Other.MusicService)))
            {
                Activity.StartService(new Android.Content.Intent(Activity, typeof(Other.MusicService)));
            }
            ActivityThread.Pump();
        }

        /// <summary>Puts the view on the page, lays it out, and takes it away after the test.</summary>
        public static T Show<T>(T view) where T : View
        {
            Application.MainPage.AddChidren(view);
            ActivityThread.Pump();
            return view;
        }

        /// <summary>How many of this process's open file descriptors point at the file.</summary>
        public static int OpenHandles(string path) =>
            new DirectoryInfo("/proc/self/fd").GetFiles().Count(fd => fd.LinkTarget == Path.GetFullPath(path));

        /// <summary>Where the view's point (x, y) is on the screen.</summary>
        public static (float X, float Y) OnScreen(Android.Views.View view, float x, float y)
        {
            int[] location = new int[2];
            view.GetLocationOnScreen(location);
            return (location[0] + x, location[1] + y);
        }

        public static (float X, float Y) OnScreen(View view, float x, float y) => OnScreen(view.AndroidView, x, y);

        /// <summary>A tap on the middle of the view.</summary>
        public static void Tap(Android.Views.View view)
        {
            var (x, y) = OnScreen(view, view.Width / 2, view.Height / 2);
            ActivityThread.Tap(x, y);
        }

        /// <summary>A drag from one point of the view to another in the given time.</summary>
        public static void Drag(View view, float fromX, float fromY, float toX, float toY, int millis = 200)
        {
            var (x1, y1) = OnScreen(view, fromX, fromY);
            var (x2, y2) = OnScreen(view, toX, toY);
            ActivityThread.Swipe(x1, y1, x2, y2, millis);
        }
    }
}
