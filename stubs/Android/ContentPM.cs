// Stand-in for Android.Content.PM (Xamarin.Android): PackageManager and the manifest enums.
// No store app is installed here: QueryIntentActivities finds none.
using System;
using System.Collections.Generic;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            return new List<ResolveInfo>();
        }
    }

    public class ResolveInfo : Java.Lang.Object
    {
    }

    public enum PackageInfoFlags
    {
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenSize = 0x400,
        FontScale = 0x40000000
    }

    public enum LaunchMode
    {
        SingleInstance = 3
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }
}
