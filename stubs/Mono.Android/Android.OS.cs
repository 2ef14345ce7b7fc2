// Stand-in for Android (Mono.Android: Android.OS), for building and running the library here.
// The main looper is a queue that the host pumps on the thread that launched the activity.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Gingerbread = 9,
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The device's SDK level; the host sets it.</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Q;
        }
    }

    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    /// <summary>The window token of an attached view.</summary>
    internal sealed class Binder : Java.Lang.Object, IBinder
    {
    }

    public class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void PutParcelable(string key, IParcelable value) { values[key] = value; }
        public void PutInt(string key, int value) { values[key] = value; }
        internal void Put(string key, object value) { values[key] = value; }
        public int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public Java.Lang.Object GetParcelable(string key) => values.TryGetValue(key, out var v) ? v as Java.Lang.Object : null;
        public bool GetBoolean(string key, bool defaultValue) => values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var v) && v != null ? v as Java.Lang.Object ?? new Java.Lang.Object(v) : null;
    }

    public static class SystemClock
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static long UptimeMillis() => clock.ElapsedMilliseconds;
    }

    /// <summary>A message queue. The main looper's thread is the one that launched the first activity.</summary>
    public sealed class Looper : Java.Lang.Object
    {
        sealed class Message
        {
            public long When;
            public long Seq;
            public Action Action;
        }

        readonly List<Message> queue = new List<Message>();
        long seq;

        Looper() { }

        public static Looper MainLooper { get; } = new Looper();

        internal System.Threading.Thread Thread { get; set; }

        internal bool IsCurrentThread => Thread == System.Threading.Thread.CurrentThread;

        internal void Enqueue(Action action, long delayMillis)
        {
            lock (queue)
                queue.Add(new Message { When = SystemClock.UptimeMillis() + Math.Max(0, delayMillis), Seq = seq++, Action = action });
        }

        internal void Remove(Action action)
        {
            lock (queue) queue.RemoveAll(m => m.Action == action);
        }

        /// <summary>Runs every message that is due now, one at a time in order; gives how many ran.</summary>
        internal int RunDue()
        {
            int count = 0;
            while (true)
            {
                Message next = null;
                lock (queue)
                {
                    long now = SystemClock.UptimeMillis();
                    foreach (var m in queue)
                        if (m.When <= now && (next == null || m.When < next.When || (m.When == next.When && m.Seq < next.Seq)))
                            next = m;
                    if (next == null)
                        return count;
                    queue.Remove(next);
                }
                next.Action();
                count++;
            }
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        public Handler() : this(Looper.MainLooper) { }
        public Handler(Looper looper) { this.looper = looper; }
        public Looper Looper => looper;
        public bool Post(Action action)
        {
            looper.Enqueue(action, 0);
            // Post and PostDelayed always return true here; Android's Handler returns false when
            // the message can't be queued, as when its looper is quitting.
            return true;
        }
        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Enqueue(action, delayMillis);
            return true;
        }
        public void RemoveCallbacks(Action action) { looper.Remove(action); }
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        /// <summary>Only records the call: the host process goes on.</summary>
        public static void KillProcess(int pid)
        {
            Android.App.ActivityThread.KilledProcesses.Add(pid);
        }
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";
        /// <summary>
        /// Always mounted here, whatever the host path; Android reports the storage's actual state,
        /// such as removed or unmounted.
        /// </summary>
        public static string ExternalStorageState => MediaMounted;
        /// <summary>Where external storage is: the host sets ActivityThread.ExternalStoragePath.</summary>
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Android.App.ActivityThread.ExternalStoragePath);
    }
}
