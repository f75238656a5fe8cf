// Stand-in for Android.Views (Xamarin.Android): View, ViewGroup, Window and their enums.
// Nothing is drawn by them here; they keep the values set on them.
using System;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public StatusBarVisibility SystemUiVisibility { get; set; }

        public ViewStates Visibility { get; set; }
    }

    public class ViewGroup : View
    {
        /// <summary>
        /// Drops the child, unlike Android, where AddView adds it to the group to be laid out and
        /// drawn.
        /// </summary>
        public void AddView(View child)
        {
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
        }
    }

    public class Window : Java.Lang.Object
    {
        WindowManagerFlags flags;

        public View DecorView { get; } = new View();

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            this.flags = (this.flags & ~mask) | (flags & mask);
        }
    }

    public enum StatusBarVisibility
    {
    }

    [Flags]
    public enum SystemUiFlags
    {
        LowProfile = 0x1,
        HideNavigation = 0x2,
        Fullscreen = 0x4,
        ImmersiveSticky = 0x1000
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x80
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 0x11,
        Top = 0x30
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4
    }
}
