using System;
using Android.Media;
using Java.Util;
using Android.Views;
using Shared;

namespace com.renveto.on
{
    public static class Volume
    {
        public static Action<int> VolumeChange;
        private static bool isNeedUpdate = true;

        public static int MusicVolume
        {
            set
            {
                // The flag keeps out an assignment made while one is being applied; it is set
                // back once the stream is set.
                if (!isNeedUpdate)
                    return;
                isNeedUpdate = false;
                AudioManager manager = (AudioManager)Shared.Application.Activity.GetSystemService(Android.Content.Context.AudioService);
                // Value is a percentage of the stream maximum, e.g. 50 with a maximum of 15 gives
                // 7.5, truncated to 7.
                float percent = value / 100.0f * manager.GetStreamMaxVolume(Android.Media.Stream.Music);
                manager.SetStreamVolume(Android.Media.Stream.Music, (int)percent, 0);
                isNeedUpdate = true;
            }
        }

        public static void Init()
        {
            // Makes the hardware volume keys adjust music instead of the ringer while this
            // activity is in front.
            Shared.Application.Activity.VolumeControlStream = Android.Media.Stream.Music;
        }
    }
}
