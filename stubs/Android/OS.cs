// Stand-in for Android.OS.Bundle (Xamarin.Android): the saved state handed to OnCreate (none here).
namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }
}
