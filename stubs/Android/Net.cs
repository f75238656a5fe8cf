// Stand-in for Android.Net.Uri (Xamarin.Android). Nothing opens it here (StartActivity does nothing).
namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString)
        {
            return new Uri();
        }
    }
}
