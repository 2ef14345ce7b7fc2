/*
 * Holds a media record type whose static initializer loads up to 500 local audio entries from
 * MediaStore into a shared list on a background task. It also holds helpers that start other apps.
 * OpenApp checks that a package is installed, finds its launcher activity and starts it in a new
 * task, while OpenAction starts whatever activity handles an action string. All of these use
 * Shared.Application.Activity.
 */
using Android.Content;
using Java.IO;
using System.Collections.Generic;
using Android.Database;
using Android.Provider;
using System.Xml.Serialization;
using System.Threading.Tasks;
using Android.Content.PM;
using Android.Media;
using Android.Widget;
using System;
using Java.Util;
using System.Linq;
using System.Collections.Concurrent;
using Java.Interop;
using Android.Graphics;
using Android.Util;
using Android.Runtime;
using Android.OS;
using Android.App;
using Newtonsoft;
using Android.Telephony;
using Android.Net;
using Android.Views;

namespace Shared
{
    /// <summary>
    /// Record for one playable item. The local scan fills the MediaStore fields and leaves the
    /// DLNA-only fields null, and IsDirectory keeps its default of true for scanned entries.
    /// </summary>
    [Serializable]
    public class MusicInfo
    {
        /**
         * 标题。
         */
        public string Title;

        /**
         * 歌手名。
         */
        public string Artist;

        /**
         * 专辑。
         */
        public string Album;

        public string AlbumId;
        /**
         * 文件路径。
         */
        public string Data;

        /**
         * 大小。
         */
        public string Size;

        /**
         * 播放时长。
         */
        public string Duration;

        /**
         * ID。
         */
        public string ID;

        /**是否是文件夹*/
        public bool IsDirectory = true;

        /**媒体链接*/
        public string URL;

        /**文件名(DLNA Only)*/
        public string filename;

        /**列表名(DLNA Only)*/
        public string dlnalistName;

        /**图片(DLNA Only)*/
        public string Image;

        /**内容类型(DLNA Only)*/
        public string Cntype;

        /**内容标识(DLNA Only)*/
        public string Cnkey;


        /// <summary>
        /// 资源类型(Local,DLNA,IP音频盒)
        /// </summary>
        public string SourceType;
        /// <summary>
        /// 资源名称(DLNA)
        /// </summary>
        public string SourceName;

        /// <summary>
        /// One list shared by every reader and filled by the background scan; MusicInfoList returns
        /// this same instance.
        /// </summary>
        private static readonly List<MusicInfo> musicInfoList = new List<MusicInfo>();
        /// <summary>
        /// The first time MusicInfo is used, when the web server starts, a background scan of
        /// external audio starts.
        /// MusicInfoList fills in while the scan runs, so readers can see a partial list.
        /// </summary>
        static MusicInfo()
        {
            Task.Run(() =>
             {
                 // The query runs against Shared.Application.Activity, so the activity must be set
                 // before MusicInfo is first touched.
                 var cursor = Application.Activity.ContentResolver.Query(
                        MediaStore.Audio.Media.ExternalContentUri, new string[] {"_id", "title", "artist", "album",
                "album_id", "_data", "_size", "duration" }, null, null, null);
                 // On an empty result, MoveToFirst leaves the cursor after the last row, so the
                 // loop body never runs.
                 cursor.MoveToFirst();
                 while (!cursor.IsAfterLast)
                 {
                     // Each text field has '<' trimmed from both ends, then '>', and then every
                     // '&' removed, so "<A&B>" becomes "AB". The file path only loses '&'.
                     musicInfoList.Add(new MusicInfo()
                     {
                         SourceType="Local",
                         ID = cursor.GetString(cursor.GetColumnIndex("_id"))?.Trim('<').Trim('>').Replace("&", ""),
                         Title = cursor.GetString(cursor.GetColumnIndex("title"))?.Trim('<').Trim('>').Replace("&", ""),
                         Artist = cursor.GetString(cursor.GetColumnIndex("artist"))?.Trim('<').Trim('>').Replace("&", ""),
                         Album = cursor.GetString(cursor.GetColumnIndex("album"))?.Trim('<').Trim('>').Replace("&", ""),
                         AlbumId = cursor.GetString(cursor.GetColumnIndex("album_id"))?.Trim('<').Trim('>').Replace("&", ""),
                         Data = cursor.GetString(cursor.GetColumnIndex("_data"))?.Replace("&", ""),
                         Size = cursor.GetString(cursor.GetColumnIndex("_size"))?.Trim('<').Trim('>').Replace("&", ""),
                         Duration = cursor.GetString(cursor.GetColumnIndex("duration"))?.Trim('<').Trim('>').Replace("&", ""),
                     });
                     // The check follows Add, so the list stops at exactly 500 entries.
                     if (musicInfoList.Count >= 500) break;
                     cursor.MoveToNext();
                 }
                 cursor.Close();
             });
        }
        public static List<MusicInfo> MusicInfoList { get { return musicInfoList; } }


        public object Tag;
    }

    public class CommonClass
    {
        /// <summary>
        /// Returns without starting anything when there is no activity, the name is null, the
        /// package is not installed, or it has no launcher activity; otherwise the first launcher
        /// match is started.
        /// </summary>
        public static void OpenApp(string packetName)
        {
            if (Application.Activity == null || packetName == null) return;
            // Checking installation first keeps GetPackageInfo from being called for a missing
            // package, which Android reports by throwing.
            if (!isAvilible(Application.Activity, packetName)) return;
            PackageInfo packageinfo =
                Application.Activity.PackageManager.GetPackageInfo(packetName, 0);
            if (packageinfo == null)
                return;

            // 创建一个类别为CATEGORY_LAUNCHER的该包名的Intent
            Intent resolveIntent = new Intent(Intent.ActionMain, null);
            resolveIntent.AddCategory(Intent.CategoryLauncher);
            resolveIntent.SetPackage(packageinfo.PackageName);

            // 通过getPackageManager()的queryIntentActivities方法遍历
            IList<ResolveInfo> resolveinfoList = Application.Activity.PackageManager
                    .QueryIntentActivities(resolveIntent, 0);

            if (resolveinfoList.Count > 0)
            {
                // 这个就是我们要找的该APP的LAUNCHER的Activity[组织形式：packagename.mainActivityname]
                ResolveInfo resolveinfo = resolveinfoList[0];
                string packageName = resolveinfo.ActivityInfo.PackageName;
                string className = resolveinfo.ActivityInfo.Name;

                // LAUNCHER Intent
                Intent intent = new Intent(Intent.ActionMain);
                intent.AddCategory(Intent.CategoryLauncher);
                intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ResetTaskIfNeeded);
                // Replaces the ActionMain set above with ActionView; the explicit component set
                // next decides which activity starts.
                intent.SetAction(Intent.ActionView);
                // 设置ComponentName参数1:packagename参数2:MainActivity路径
                ComponentName cn = new ComponentName(packageName, className);

                intent.SetComponent(cn);
                Application.Activity.StartActivity(intent);
            }
        }

        /// <summary>
        /// Loads every installed package name and tests for an exact, case-sensitive match; a null
        /// package list gives false.
        /// </summary>
        public static bool isAvilible(Context context, string packageName)
        {
            IList<PackageInfo> pinfo = context.PackageManager.GetInstalledPackages(0);
            List<string> pName = new List<string>();
            if (pinfo != null)
            {
                for (int i = 0; i < pinfo.Count; i++)
                {
                    pName.Add(pinfo[i].PackageName);
                }
            }
            return pName.Contains(packageName);
        }
        /// <summary>
        /// Starts the activity for the given intent action; any failure, such as no activity
        /// handling the action, is swallowed.
        /// </summary>
        public static void OpenAction(string action)
        {
            try
            {
                Application.Activity.StartActivity(new Intent(action));
            }
            catch { }
        }
    }
}
