// Host launcher: stands in for Android starting the app. It finds the activity marked [Activity(MainLauncher = true)]
// in this assembly, creates it and calls its lifecycle as Android does: OnCreate, which builds the Game and runs it
// (on the desktop Run returns only when the window closes), then on exit OnPause and OnDestroy.
using System;
using System.Linq;
using System.Reflection;
using Android.App;

public static class Program
{
    static void Main()
    {
        Type type = typeof(Program).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        Activity activity = (Activity)Activator.CreateInstance(type);
        activity.PerformCreate(null);
        activity.PerformPause();
        activity.PerformDestroy();
    }
}
