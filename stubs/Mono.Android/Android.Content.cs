// Stand-in for Android (Mono.Android: Android.Content, Android.Content.PM, Android.Content.Res,
// Android.Database), for building and running the library here. What a context asks of the device
// (services, packages, assets, content rows, permissions, preferences) comes from the host,
// Android.App.ActivityThread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        ResetTaskIfNeeded = 0x00200000,
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string AudioService = "audio";
        public const string ActivityService = "activity";
        public const string WifiService = "wifi";
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";

        public virtual Context ApplicationContext => ActivityThread.Application;
        public Context BaseContext => ActivityThread.Application;
        public Resources Resources => Resources.System;
        public AssetManager Assets => AssetManager.Instance;
        public ContentResolver ContentResolver => ContentResolver.Instance;
        public PackageManager PackageManager => PackageManager.Instance;
        public string PackageName => ActivityThread.PackageName;
        public ApplicationInfo ApplicationInfo => new ApplicationInfo { ProcessName = ActivityThread.PackageName };

        public Java.Lang.Object GetSystemService(string name) => ActivityThread.GetSystemService(name);

        public virtual void StartActivity(Intent intent) { ActivityThread.StartActivity(this, intent, -1); }

        public ComponentName StartService(Intent intent) => ActivityThread.StartService(intent);

        public bool StopService(Intent intent) => ActivityThread.StopService(intent);

        /// <summary>
        /// Unlike Android, this always returns null and ignores sticky broadcasts, so callers never
        /// get the last sticky intent that matches the filter, only the registration.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            ActivityThread.RegisterReceiver(this, receiver, filter);
            return null;
        }

        public void UnregisterReceiver(BroadcastReceiver receiver) { ActivityThread.UnregisterReceiver(receiver); }

        public void SendBroadcast(Intent intent) { ActivityThread.SendBroadcast(intent); }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => ActivityThread.GetSharedPreferences(name);

        public Permission CheckSelfPermission(string permission) => ActivityThread.IsGranted(permission) ? Permission.Granted : Permission.Denied;
    }

    public class ContextWrapper : Context
    {
    }

    public class ActivityNotFoundException : Java.Lang.Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string package, string className)
        {
            PackageName = package;
            ClassName = className;
        }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionPick = "android.intent.action.PICK";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        readonly List<string> categories = new List<string>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) : this(action) { Data = uri; }
        /// <summary>
        /// The context is ignored and Component stays null here. Android sets Component from the
        /// context's package and the class's name. Only the internal ComponentType records the
        /// target.
        /// </summary>
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        /// <summary>The class of an explicit intent inside this app.</summary>
        internal Type ComponentType { get; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        public string Package { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public ComponentName Component { get; private set; }
        public ICollection<string> Categories => categories;
        public Android.OS.Bundle Extras { get; private set; }

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent AddCategory(string category) { categories.Add(category); return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetPackage(string package) { Package = package; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }

        Intent put(string name, object value)
        {
            (Extras ??= new Android.OS.Bundle()).Put(name, value);
            return this;
        }
        public Intent PutExtra(string name, string value) => put(name, value);
        public Intent PutExtra(string name, int value) => put(name, value);
        public Intent PutExtra(string name, bool value) => put(name, value);
        public Intent PutExtra(string name, Java.Lang.Object value) => put(name, value);
        public Intent PutExtra(string name, byte[][] value) => put(name, value);
        public string GetStringExtra(string name) => Extras?.GetString(name);
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> Actions = new List<string>();
        public void AddAction(string action) { Actions.Add(action); }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        int GetInt(string key, int defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutInt(string key, int value);
        void Apply();
        bool Commit();
    }

    /// <summary>Kept in memory for the process.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public int GetInt(string key, int defValue)
        {
            lock (values) return values.TryGetValue(key, out var v) && v is int i ? i : defValue;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly Dictionary<string, object> pending = new Dictionary<string, object>();
            public Editor(SharedPreferences preferences) { this.preferences = preferences; }
            public ISharedPreferencesEditor PutInt(string key, int value) { pending[key] = value; return this; }
            /// <summary>
            /// Apply writes the pending values synchronously through Commit. Android also updates
            /// memory at once, but writes to disk in the background. Commit always reports true
            /// because nothing is persisted.
            /// </summary>
            public void Apply() { Commit(); }
            public bool Commit()
            {
                lock (preferences.values)
                    foreach (var pair in pending)
                        preferences.values[pair.Key] = pair.Value;
                return true;
            }
        }
    }

    public class ClipboardManager : Java.Lang.Object
    {
    }

    /// <summary>Answers queries with the rows the host registers for a URI, else null.</summary>
    public sealed class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
        readonly List<(string Uri, bool Descendants, ContentObserver Observer)> observers = new List<(string, bool, ContentObserver)>();

        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            // Projection, selection, selectionArgs and sortOrder are all ignored. The cursor holds
            // every row the host registered for the exact URI string, in the host's order. An
            // unknown URI gives null rather than reaching a provider.
            return ActivityThread.ContentRows.TryGetValue(uri.ToString(), out var table) ? new MatrixCursor(table.Columns, table.Rows) : null;
        }

        public void RegisterContentObserver(Android.Net.Uri uri, bool notifyForDescendants, ContentObserver observer)
        {
            lock (observers) observers.Add((uri.ToString(), notifyForDescendants, observer));
        }

        public void UnregisterContentObserver(ContentObserver observer)
        {
            lock (observers) observers.RemoveAll(o => o.Observer == observer);
        }

        /// <summary>Tells the observers of the URI, or of an ancestor that watches descendants.</summary>
        internal void NotifyChange(Android.Net.Uri uri)
        {
            string changed = uri.ToString();
            List<ContentObserver> targets;
            lock (observers)
                targets = observers.Where(o => o.Uri == changed || (o.Descendants && changed.StartsWith(o.Uri.TrimEnd('/') + "/"))).Select(o => o.Observer).ToList();
            foreach (var observer in targets)
                observer.DispatchChange(false);
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Granted = 0,
        Denied = -1,
    }

    public enum ScreenOrientation
    {
        Landscape = 0,
        Portrait = 1,
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string ProcessName { get; set; }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public int VersionCode { get; set; }
        /// <summary>The class name of the package's launcher activity, if it has one.</summary>
        internal string LauncherActivity { get; set; }
        /// <summary>The intent actions the package's activities answer.</summary>
        internal string[] Actions { get; set; } = new string[0];
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string Name { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            return GetInstalledPackages(flags).FirstOrDefault(p => p.PackageName == packageName) ?? throw new NameNotFoundException(packageName);
        }

        /// <summary>This app and the packages the host installs.</summary>
        public IList<PackageInfo> GetInstalledPackages(int flags)
        {
            var packages = new List<PackageInfo> { new PackageInfo { PackageName = ActivityThread.PackageName, VersionCode = ActivityThread.VersionCode } };
            lock (ActivityThread.InstalledPackages)
                packages.AddRange(ActivityThread.InstalledPackages);
            return packages;
        }

        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags)
        {
            // Unlike Android, action, data and type are not matched. A result appears only when
            // Package names an installed package that has a launcher activity and the launcher
            // category was added. Any other intent yields an empty list.
            return GetInstalledPackages(flags)
                .Where(p => p.PackageName == intent.Package && p.LauncherActivity != null && intent.Categories.Contains(Intent.CategoryLauncher))
                .Select(p => new ResolveInfo { ActivityInfo = new ActivityInfo { PackageName = p.PackageName, Name = p.LauncherActivity } })
                .ToList();
        }
    }
}

namespace Android.Content.Res
{
    public sealed class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new Resources();
        public Android.Util.DisplayMetrics DisplayMetrics
        {
            get
            {
                var metrics = new Android.Util.DisplayMetrics();
                ActivityThread.FillMetrics(metrics);
                return metrics;
            }
        }
    }

    /// <summary>Reads the folder the host names in ActivityThread.AssetsPath.</summary>
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        string full(string path) => Path.Combine(ActivityThread.AssetsPath ?? "", path ?? "");

        public string[] List(string path)
        {
            var dir = full(path);
            if (!Directory.Exists(dir))
                return new string[0];
            return Directory.EnumerateFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public Stream Open(string fileName)
        {
            try { return File.OpenRead(full(fileName)); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { throw new Java.IO.FileNotFoundException(fileName); }
        }
    }
}

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        bool MoveToFirst();
        bool MoveToNext();
        bool IsAfterLast { get; }
        int Count { get; }
        int GetColumnIndex(string columnName);
        string GetString(int columnIndex);
        void Close();
    }

    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<object[]> rows;
        int position = -1;

        public MatrixCursor(string[] columnNames, IEnumerable<object[]> rows = null)
        {
            columns = columnNames;
            this.rows = rows?.ToList() ?? new List<object[]>();
        }

        public int Count => rows.Count;
        public bool IsAfterLast => position >= rows.Count;
        public bool MoveToFirst() { position = 0; return rows.Count > 0; }
        public bool MoveToNext() { position = Math.Min(position + 1, rows.Count); return position < rows.Count; }
        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);
        /// <summary>
        /// Reading before MoveToFirst or past the last row throws the list's
        /// ArgumentOutOfRangeException. Android throws CursorIndexOutOfBoundsException.
        /// </summary>
        public string GetString(int columnIndex) => rows[position][columnIndex]?.ToString();
        public void Close() { }
    }

    public abstract class ContentObserver : Java.Lang.Object
    {
        readonly Android.OS.Handler handler;
        protected ContentObserver(Android.OS.Handler handler) { this.handler = handler; }
        public virtual void OnChange(bool selfChange) { }

        internal void DispatchChange(bool selfChange)
        {
            if (handler == null)
                OnChange(selfChange);
            else
                handler.Post(() => OnChange(selfChange));
        }
    }
}
