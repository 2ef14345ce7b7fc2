/*
 * Checks how the activity and application layer answers a simulated Android device, with each test
 * body run through Host.Run. A test sets static hooks on BaseActivity, Application, Contacts or
 * Volume to collect callbacks, and drives the device through ActivityThread: grants, broadcasts,
 * locations and key presses, with Pump running whatever work is queued. It then asserts on what
 * was collected. The hooks and device settings are static and shared by every test, so each test
 * clears or restores what it changed before it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Xunit;
using Permission = Android.Manifest.Permission;

namespace Shared.Tests
{
    public class ActivityTests
    {
        /// <summary>
        /// Empties both sets so that no grants carry over between tests. GrantedPermissions holds
        /// what is already granted, and PermissionsUserGrants holds what the simulated user accepts
        /// when a request is pumped. Called with no arguments, it makes every request be refused.
        /// </summary>
        static void resetPermissions(params string[] userGrants)
        {
            ActivityThread.GrantedPermissions.Clear();
            ActivityThread.PermissionsUserGrants.Clear();
            ActivityThread.PermissionsUserGrants.UnionWith(userGrants);
        }

        [Fact]
        public void PermissionsAreAnsweredAtOnceWhenGrantedAndOtherwiseWithTheUsersAnswer()
        {
            Host.Run(() =>
            {
                var answers = new List<string>();
                resetPermissions(Permission.Camera);
                ActivityThread.GrantedPermissions.Add(Permission.RecordAudio);
                Host.Activity.AudioRecord(b => answers.Add("audio " + b));
                Host.Activity.SetCamera(b => answers.Add("camera " + b));
                Host.Activity.SetPermission(b => answers.Add("sms " + b), "android.permission.READ_SMS");
                Host.Activity.SetPhoneState(b => answers.Add("phone " + b));
                // Only RecordAudio was already granted, so only its answer arrives before Pump.
                // The other three wait for the pumped request.
                Assert.Equal(new[] { "audio True" }, answers);
                ActivityThread.Pump();
                // Camera was among the user's grants, so it comes back True. READ_SMS and the
                // phone state were not, so they come back False, and the answers keep the order of
                // the calls.
                Assert.Equal(new[] { "audio True", "camera True", "sms False", "phone False" }, answers);

                answers.Clear();
                // With SdkInt at Kitkat, both answers arrive True at once, with no grant and no
                // Pump. SdkInt is static and is put back to Q before the assert, so a failing
                // assert can't leave later tests on Kitkat.
                Build.VERSION.SdkInt = BuildVersionCodes.Kitkat;
                Host.Activity.SetImagePermission(b => answers.Add("image " + b));
                Host.Activity.ReadWriteContact(b => answers.Add("contacts " + b));
                Build.VERSION.SdkInt = BuildVersionCodes.Q;
                Assert.Equal(new[] { "image True", "contacts True" }, answers);
            });
        }

        [Fact]
        public void TheLocationPermissionAnswersOnceWhetherFineLocationIsGranted()
        {
            Host.Run(() =>
            {
                var answers = new List<bool>();
                resetPermissions(Permission.AccessCoarseLocation);
                Host.Activity.SetGPSLocationPermission(answers.Add);
                ActivityThread.Pump();
                // The user grants only coarse location, so the single answer is false.
                Assert.Equal(new[] { false }, answers);
                // Requesting fine location on its own, with a no-op callback, must not fire the
                // earlier location callback a second time. The list still holds one answer.
                Host.Activity.SetPermission(b => { }, Permission.AccessFineLocation);
                ActivityThread.Pump();
                Assert.Equal(new[] { false }, answers);

                resetPermissions(Permission.AccessCoarseLocation, Permission.AccessFineLocation);
                Host.Activity.SetGPSLocationPermission(answers.Add);
                ActivityThread.Pump();
                // With both location permissions granted, the new request adds exactly one true.
                Assert.Equal(new[] { false, true }, answers);
            });
        }

        [Fact]
        public void BackRaisesBackKeyActionAndMovesTheTaskBackOnlyWhenVerifyDateTimeIsMaxValue()
        {
            Host.Run(() =>
            {
                int backs = 0;
                BaseActivity.BackKeyAction = () => backs++;
                // A current VerifyDateTime means Back only raises BackKeyAction and the task stays
                // in front.
                BaseActivity.VerifyDateTime = DateTime.Now;
                ActivityThread.Key(Keycode.Back);
                Assert.Equal(1, backs);
                Assert.True(ActivityThread.TaskInFront);

                // With VerifyDateTime at MaxValue, Back moves the task to the back and resets
                // VerifyDateTime to MinValue. The activity stays on top rather than finishing.
                BaseActivity.VerifyDateTime = DateTime.MaxValue;
                ActivityThread.Key(Keycode.Back);
                Assert.False(ActivityThread.TaskInFront);
                Assert.Equal(DateTime.MinValue, BaseActivity.VerifyDateTime);
                Assert.Same(Host.Activity, ActivityThread.TopActivity);
                // These statics are restored so later tests start with no back hook and a task in
                // front.
                BaseActivity.BackKeyAction = null;
                ActivityThread.TaskInFront = true;
            });
        }

        [Fact]
        public void TheContentMovesUpWhenTheKeyboardWouldCoverTheFocusedInputAndBackWhenItCloses()
        {
            Host.Run(() =>
            {
                int hidden = 0;
                BaseActivity.HideKeyboardEvent = () => hidden++;
                var input = Application.MainPage.viewList.OfType<EditText>().Single();
                input.Foucs = true;
                // 48 is the root frame's resting Y, as the last assert shows, so the input's
                // bottom on screen is 48 plus its own Y and height.
                int bottom = 48 + input.Y + input.Height;
                Assert.Equal(bottom, EditText.FocusBottom);

                ActivityThread.VisibleDisplayFrame = new Android.Graphics.Rect(0, 0, 1080, 1920 - 1400);
                ActivityThread.Pump();
                // The visible frame ends at 520, so the input overlaps the keyboard by bottom -
                // 520. The root moves up by that overlap plus 10 more, and the keyboard opening
                // does not count as hiding it.
                Assert.Equal(48 - (bottom + 1400 - 1920) - 10, Application.RootFrameLayout.GetY());
                Assert.Equal(0, hidden);

                // Focus moves to an input lower still while the keyboard is open.
                var lower = Host.Show(new EditText { Y = 1000, Width = 300, Height = 80 });
                lower.Foucs = true;
                ActivityThread.VisibleDisplayFrame = new Android.Graphics.Rect(0, 0, 1080, 1920 - 1400);
                ActivityThread.Pump();
                // Worked numbers: the lower input's bottom is 48 + 1000 + 80 = 1128, which
                // overlaps by 1128 - 520 = 608, giving a Y of 48 - 608 - 10 = -570. So the offset
                // follows the newly focused input, not the first one.
                Assert.Equal(48 - (48 + 1000 + 80 + 1400 - 1920) - 10, Application.RootFrameLayout.GetY());
                // Removes the lower input and refocuses the first, so the page is as the other
                // tests expect.
                lower.RemoveFromParent();
                input.Foucs = true;

                // A null frame stands for the keyboard having closed. The root returns to 48 and
                // HideKeyboardEvent fires exactly once.
                ActivityThread.VisibleDisplayFrame = null;
                ActivityThread.Pump();
                Assert.Equal(48, Application.RootFrameLayout.GetY());
                Assert.Equal(1, hidden);
                BaseActivity.HideKeyboardEvent = null;
                input.AndroidView.ClearFocus();
            });
        }

        [Fact]
        public void LanguageTextsComeFromTheCurrentSectionOfTheAppsLanguageFile()
        {
            Host.Run(() =>
            {
                Assert.Equal("English", Language.CurrentLanguage);
                Assert.Equal("Welcome", Language.StringByID(2));
                // An ID with no entry in the current section gives an empty string, not null.
                Assert.Equal("", Language.StringByID(9));
                Assert.Equal(new[] { "English", "Chinese" }, Language.GetAllLanguage());
                Language.CurrentLanguage = "Chinese";
                Assert.Equal("欢迎", Language.StringByID(2));
                Language.CurrentLanguage = "French";
                // A language with no section in the file also gives an empty string. English is
                // set back afterwards because the current language is shared.
                Assert.Equal("", Language.StringByID(2));
                Language.CurrentLanguage = "English";
            });
        }

        [Fact]
        public void APickedContactComesBackWithTheNumberWithoutDashesOrSpaces()
        {
            Host.Run(() =>
            {
                var picked = new List<(string, string)>();
                Contacts.ContactAction = (name, number) => picked.Add((name, number));
                // Rows registered for this URI are what the contact lookup reads back when the
                // pick answers with it. The number is stored with a dash and a space.
                ActivityThread.RegisterRows("content://com.android.contacts/data/7", new[] { "display_name", "data1" }, new object[] { "Li Lei", "138-0013 8000" });
                resetPermissions(Permission.ReadContacts);

                Contacts.Open();
                ActivityThread.Pump();
                var pick = ActivityThread.StartedIntents.Last();
                // With ReadContacts granted, Open starts a pick over phone numbers.
                Assert.Equal((Intent.ActionPick, "vnd.android.cursor.dir/phone_v2"), (pick.Action, pick.Type));
                ActivityThread.AnswerActivityResult(Result.Ok, new Intent { Data = Android.Net.Uri.Parse("content://com.android.contacts/data/7") });
                ActivityThread.Pump();

                Contacts.Open();
                ActivityThread.Pump();
                // A cancelled pick still calls ContactAction, with a null name and number.
                ActivityThread.AnswerActivityResult(Result.Canceled, null);
                ActivityThread.Pump();

                // With no grants, the permission is refused, and ContactAction gets nulls once
                // more, which gives the third entry.
                resetPermissions();
                Contacts.Open();
                ActivityThread.Pump();
                // The dash and the space are gone from the picked number, leaving only digits.
                Assert.Equal(new[] { ("Li Lei", "13800138000"), (null, null), (null, null) }, picked);
                Contacts.ContactAction = null;
            });
        }

        [Fact]
        public void OtherAppsAreFoundAndOpenedFromTheInstalledPackages()
        {
            Host.Run(() =>
            {
                ActivityThread.InstallPackage("com.other.player", "com.other.player.MainActivity", "com.other.player.PLAY");
                Assert.True(CommonClass.isAvilible(Host.Activity, "com.other.player"));
                Assert.False(CommonClass.isAvilible(Host.Activity, "com.missing.app"));
                int started = ActivityThread.StartedIntents.Count;

                CommonClass.OpenApp("com.missing.app");
                CommonClass.OpenAction("com.missing.ACTION");
                // Neither a package that isn't installed nor an action no package declares starts
                // anything.
                Assert.Equal(started, ActivityThread.StartedIntents.Count);

                CommonClass.OpenApp("com.other.player");
                CommonClass.OpenAction("com.other.player.PLAY");
                // The two successful calls start their intents in order, so OpenApp's intent sits
                // at index started and OpenAction's at started + 1.
                var open = ActivityThread.StartedIntents[started];
                Assert.Equal(("com.other.player", "com.other.player.MainActivity"), (open.Component.PackageName, open.Component.ClassName));
                Assert.Equal("com.other.player.PLAY", ActivityThread.StartedIntents[started + 1].Action);
            });
        }

        [Fact]
        public void TheMusicListHoldsAtMost500TracksWithTheirMarkupStripped()
        {
            Host.Run(() =>
            {
                // The list is filled by queued work, so the test pumps until it holds 500 entries
                // rather than checking right away.
                Assert.True(ActivityThread.PumpUntil(() => MusicInfo.MusicInfoList.Count == 500));
                var first = MusicInfo.MusicInfoList[0];
                Assert.Equal(("1", "Song0", "Artist", "Album", Host.MusicFile), (first.ID, first.Title, first.Artist, first.Album, first.Data));
                // Tracks read from the device are marked with the source type Local.
                Assert.Equal("Local", first.SourceType);
            });
        }

        [Fact]
        public void VolumeChangesAreReportedInPercentExceptDuringACall()
        {
            Host.Run(() =>
            {
                var reported = new List<int>();
                com.renveto.on.Volume.VolumeChange = reported.Add;
                // The activity's volume keys act on the music stream.
                Assert.Equal(Android.Media.Stream.Music, Host.Activity.VolumeControlStream);

                // Setting the volume is done in percent. 40 percent becomes stream volume 6, and
                // the new value is reported once.
                com.renveto.on.Volume.MusicVolume = 40;
                ActivityThread.Pump();
                Assert.Equal(6, ((Android.Media.AudioManager)Host.Activity.GetSystemService(Context.AudioService)).GetStreamVolume(Android.Media.Stream.Music));
                Assert.Equal(new[] { 40 }, reported);

                var ringing = new Intent("android.intent.action.PHONE_STATE");
                ringing.PutExtra("state", "RINGING");
                ActivityThread.SendBroadcast(ringing);
                ActivityThread.Pump();
                // A RINGING phone state marks a call as in progress.
                Assert.True(MyBroadcastReceive.IsCalling);
                ActivityThread.SetStreamVolume(Android.Media.Stream.Music, 12);
                ActivityThread.Pump();
                // A volume change made during the call is not reported.
                Assert.Equal(new[] { 40 }, reported);

                var idle = new Intent("android.intent.action.PHONE_STATE");
                idle.PutExtra("state", "IDLE");
                ActivityThread.SendBroadcast(idle);
                ActivityThread.Pump();
                Assert.False(MyBroadcastReceive.IsCalling);
                // At IDLE, 40 is reported again, the level from before the call, and not the
                // percent of the 12 set while ringing.
                Assert.Equal(new[] { 40, 40 }, reported);

                // An outgoing call that leaves the volume alone reports nothing at its end.
                ActivityThread.SetStreamVolume(Android.Media.Stream.Music, 10);
                ActivityThread.SendBroadcast(new Intent("android.intent.action.NEW_OUTGOING_CALL"));
                var offhook = new Intent("android.intent.action.PHONE_STATE");
                offhook.PutExtra("state", "OFFHOOK");
                ActivityThread.SendBroadcast(offhook);
                ActivityThread.SendBroadcast(idle);
                ActivityThread.Pump();
                // The whole sequence adds only one entry, 66, which is the percent for stream
                // volume 10. This is consistent with the 40 to 6 mapping truncated downward.
                Assert.Equal(new[] { 40, 40, 66 }, reported);

                com.renveto.on.Volume.MusicVolume = 80;
                ActivityThread.Pump();
                // 80 percent becomes stream volume 12, twice the 6 that 40 percent gave.
                Assert.Equal(12, ((Android.Media.AudioManager)Host.Activity.GetSystemService(Context.AudioService)).GetStreamVolume(Android.Media.Stream.Music));
                com.renveto.on.Volume.VolumeChange = null;
            });
        }

        [Fact]
        public void SmsAndNetworkBroadcastsReachTheHooks()
        {
            Host.Run(() =>
            {
                var texts = new List<string>();
                var networks = new List<int>();
                BaseActivity.SmsAction = texts.Add;
                BaseActivity.NetworkStateChanged = networks.Add;

                var sms = new Intent("android.provider.Telephony.SMS_RECEIVED");
                // The message arrives as two separate byte arrays under pdus, and SmsAction gets
                // their text joined into one string.
                sms.PutExtra("pdus", new[] { System.Text.Encoding.UTF8.GetBytes("Hello, "), System.Text.Encoding.UTF8.GetBytes("world") });
                ActivityThread.SendBroadcast(sms);
                ActivityThread.WifiSsid = "Home";
                ActivityThread.SendBroadcast(new Intent("android.net.conn.CONNECTIVITY_CHANGE"));
                ActivityThread.Pump();
                Assert.True(Application.IsWifi);

                ActivityThread.WifiSsid = null;
                ActivityThread.SendBroadcast(new Intent("android.net.conn.CONNECTIVITY_CHANGE"));
                ActivityThread.Pump();
                Assert.False(Application.IsWifi);
                Assert.Equal(new[] { "Hello, world" }, texts);
                // The network hook reports 1 when a Wi-Fi network is named and -1 once it is gone,
                // with one value per connectivity broadcast.
                Assert.Equal(new[] { 1, -1 }, networks);
                BaseActivity.SmsAction = null;
                BaseActivity.NetworkStateChanged = null;
            });
        }

        [Fact]
        public void TheLocationServicePassesPositionsWhileGpsIsEnabledUntilItStops()
        {
            Host.Run(() =>
            {
                var positions = new List<(double, double)>();
                Application.LocationAction = (latitude, longitude) => positions.Add((latitude, longitude));
                Application.StartGPSLocationService();
                ActivityThread.Pump();
                ActivityThread.SetLocation(31.2, 121.5);
                ActivityThread.Pump();
                // While IsGpsEnable is false, a new position is dropped; the flag is set back to
                // true right after.
                Application.IsGpsEnable = false;
                ActivityThread.SetLocation(1, 2);
                ActivityThread.Pump();
                Application.IsGpsEnable = true;

                Application.StopGPSLocationService();
                ActivityThread.Pump();
                ActivityThread.SetLocation(3, 4);
                ActivityThread.Pump();
                // Only the first position arrives. The one sent with GPS disabled and the one sent
                // after the service stopped are both missing.
                Assert.Equal(new[] { (31.2, 121.5) }, positions);
                Application.LocationAction = null;
            });
        }

        [Fact]
        public void MonitorHooksHandOnTheirArgumentsAndMoveToFrontOnlyWhenInTheBack()
        {
            Host.Run(() =>
            {
                var data = new Com.Renveto.ON.MonitorData { Id = "7", ControlType = "Door", FileName = "a.jpg", ImagePath = "/a", Remark = "r", SelectedImagePath = "/b", Type = "1" };
                Assert.Equal(("7", "Door", "a.jpg", "/a", "r", "/b", "1"), (data.Id, data.ControlType, data.FileName, data.ImagePath, data.Remark, data.SelectedImagePath, data.Type));
                // Remark accepts null like any other field.
                data.Remark = null;
                Assert.Null(data.Remark);

                var seen = new List<object>();
                BaseActivity.ControlMonitorSceneAction = seen.Add;
                BaseActivity.MonitorSceneDataAction = seen.Add;
                BaseActivity.MonitorMessagePushAction = (a, b) => seen.Add(a + b);
                Com.Renveto.ON.ICommon common = Host.Activity;
                common.ControlMonitorScene(data);
                common.MonitorSceneData(data);
                common.MonitorMessagePush("door ", "open");
                Assert.Equal(new object[] { data, data, "door open" }, seen);

                int moves = ActivityThread.TaskMovedToFront;
                common.MoveToFront();
                // The task is already in front, so MoveToFront leaves the move count unchanged.
                Assert.Equal(moves, ActivityThread.TaskMovedToFront);
                Host.Activity.MoveTaskToBack(true);
                common.MoveToFront();
                // After MoveTaskToBack, MoveToFront moves the task forward exactly once.
                Assert.Equal(moves + 1, ActivityThread.TaskMovedToFront);
                Assert.True(ActivityThread.TaskInFront);
            });
        }

        [Fact]
        public void TheStatusBarTextColourAndTheKeyboardAreSetThroughTheApplication()
        {
            Host.Run(() =>
            {
                var decor = Host.Activity.Window.DecorView;
                // The flags are cleared first, so each assert sees only what SetStatusBarTextBlack
                // wrote.
                decor.SystemUiVisibility = 0;
                Application.SetStatusBarTextBlack(true);
                // Black text sets only LightStatusBar, and light text sets only LayoutStable. Each
                // call replaces the whole flag value rather than adding to it.
                Assert.Equal((StatusBarVisibility)SystemUiFlags.LightStatusBar, decor.SystemUiVisibility);
                Application.SetStatusBarTextBlack(false);
                Assert.Equal((StatusBarVisibility)SystemUiFlags.LayoutStable, decor.SystemUiVisibility);

                // The page's single input is made the current EditText before the keyboard is
                // hidden through the application.
                EditText.Instance = Application.MainPage.viewList.OfType<EditText>().Single();
                ActivityThread.SoftKeyboardShown = true;
                Application.HideSoftInput();
                Assert.False(ActivityThread.SoftKeyboardShown);
            });
        }

        [Fact]
        public void DestroyingAScreenStopsItsServerAndUndoesItsRegistrations()
        {
            Host.Run(() =>
            {
                var second = ActivityThread.Launch(typeof(Host.TestActivity));
                ActivityThread.Pump();
                var destroyed = new List<BaseActivity>();
                BaseActivity.OnDestroyAction = destroyed.Add;
                int killed = ActivityThread.KilledProcesses.Count;

                ActivityThread.Destroy(second);
                ActivityThread.Pump();
                // Points Application.Activity back at the host activity, so later tests don't use
                // the destroyed screen.
                Application.Activity = Host.Activity;
                BaseActivity.OnDestroyAction = null;
                Assert.Equal(new[] { second }, destroyed);
                Assert.False(ActivityThread.IsServiceRunning(typeof(Other.MusicService)));
                // Destroying the second screen stops the music service and kills exactly one
                // process.
                Assert.Equal(killed + 1, ActivityThread.KilledProcesses.Count);
                // Binding the server's port on loopback succeeds only once the destroyed screen's
                // server has released it, since TcpListener.Start throws while the port is in use.
                var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, com.renveto.on.Server.Port);
                listener.Start();
                listener.Stop();
                // The server is started again so later tests in the same host still have it.
                Host.StartServer();
            });
        }
    }
}
