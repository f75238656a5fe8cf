// Stand-in for Android.Widget.LinearLayout (Xamarin.Android): a layout that holds the banner ad; lays out nothing here.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context)
        {
        }

        public void SetHorizontalGravity(GravityFlags gravity)
        {
        }

        public void SetVerticalGravity(GravityFlags gravity)
        {
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height)
            {
            }
        }
    }
}
