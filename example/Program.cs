// The example plays Android's part (the host in the stand-in: the device, the launch, the main
// thread) and the app's (MainActivity, a BaseActivity that builds a page with the library).
using System;
using System.IO;
using System.Threading;
using Android.App;
using Android.OS;

namespace Example
{
    public class MainActivity : Shared.BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            RefreshUIAction = activity => BuildPage(Shared.Application.MainPage);
            base.OnCreate(savedInstanceState);
        }

        /// <summary>The app's page: a button, a label and an input, laid out for the 640×1136 design.</summary>
        public static void BuildPage(Shared.FrameLayout page)
        {
            page.BackgroundImagePath = "Phone/Logo.png";
            page.AddChidren(new Shared.TextView
            {
                Y = Shared.Application.GetRealHeight(100),
                Width = Shared.Application.GetRealWidth(640),
                Height = Shared.Application.GetRealHeight(80),
                TextID = 2,
            });
            page.AddChidren(new Shared.EditText
            {
                Y = Shared.Application.GetRealHeight(300),
                Width = Shared.Application.GetRealWidth(500),
                Height = Shared.Application.GetRealHeight(80),
                Gravity = Shared.Gravity.CenterHorizontal,
                PlaceholderText = Shared.Language.StringByID(3),
            });
            page.AddChidren(new Shared.Button
            {
                Width = Shared.Application.GetRealWidth(300),
                Height = Shared.Application.GetRealHeight(90),
                Gravity = Shared.Gravity.Center,
                BackgroundColor = 0xFF2080E0,
                TextID = 1,
            });
        }
    }

    public static class Program
    {
        /// <summary>The device the example runs as: the app's files and assets, next to the program.</summary>
        public static void SetUpDevice(string folder)
        {
            // Everything the app writes ends up in a "device" folder beside the program. HOME
            // points there, the Documents folder under it is created before launch, and external
            // storage is the sdcard folder inside it.
            var home = Path.Combine(folder, "device");
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            System.Environment.SetEnvironmentVariable("HOME", home);
            ActivityThread.ExternalStoragePath = Path.Combine(home, "sdcard");
            // Assets are read from the assets folder of the build output, not from the device
            // folder, so their place does not depend on the folder passed in.
            ActivityThread.AssetsPath = Path.Combine(AppContext.BaseDirectory, "assets");
        }

        /// <summary>
        /// Writes the view tree depth first, with two spaces of indent per level and children in
        /// index order; a button one level down prints as "  Button x=.. y=.. width=.. height=..
        /// text=\"..\"". Only buttons, labels and inputs get a text part, and any other view prints
        /// its geometry alone.
        /// </summary>
        public static void Print(Shared.View view, int depth = 0)
        {
            string text = view switch
            {
                Shared.Button button => button.Text,
                Shared.TextView label => label.Text,
                Shared.EditText input => input.Text,
                _ => null,
            };
            Console.WriteLine($"{new string(' ', depth * 2)}{view.GetType().Name} x={view.X} y={view.Y} width={view.Width} height={view.Height}" + (text == null ? "" : $" text=\"{text}\""));
            if (view is Shared.ViewGroup group)
            {
                for (int i = 0; i < group.ChildrenCount; i++)
                {
                    Print(group.GetChildren(i), depth + 1);
                }
            }
        }

        public static void Main()
        {
            SetUpDevice(AppContext.BaseDirectory);
            var activity = ActivityThread.Launch(typeof(MainActivity));
            // Launch returns before the page is filled, so the host's main thread is pumped until
            // MainPage holds at least the three controls that BuildPage adds. A false result ends
            // the example with exit code 1.
            if (!ActivityThread.PumpUntil(() => Shared.Application.MainPage != null && Shared.Application.MainPage.ChildrenCount >= 3))
            {
                Console.Error.WriteLine("The page did not come up.");
                System.Environment.Exit(1);
            }
            Print(Shared.Application.MainPage);
            Console.WriteLine($"Web server on http://127.0.0.1:{com.renveto.on.Server.Port}/ until the input ends.");

            // Stdin is read on a background thread so the main thread stays free to pump, and
            // being a background thread it does not keep the process alive after Main returns. The
            // end of input, when ReadLine gives null, sets the event.
            var inputEnded = new ManualResetEventSlim();
            new Thread(() =>
            {
                while (Console.In.ReadLine() != null)
                {
                }
                inputEnded.Set();
            }) { IsBackground = true }.Start();
            // Pumping in 50 ms slices and checking the event between them keeps the page running
            // until the input ends.
            while (!inputEnded.IsSet)
            {
                ActivityThread.PumpFor(50);
            }
            // The activity is destroyed and the main thread is pumped once more, so work left by
            // the teardown is handled before Main returns.
            ActivityThread.Destroy(activity);
            ActivityThread.Pump();
        }
    }
}
