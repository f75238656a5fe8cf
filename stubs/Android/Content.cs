// Stand-in for Android.Content (Xamarin.Android): Context, Intent and the dialog interfaces.
// No other app is installed here: StartActivity does nothing. Context.Assets opens the files of the
// Assets folder beside the program.
using System;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public Context ApplicationContext => this;

        public string PackageName => GetType().Assembly.GetName().Name;

        public PackageManager PackageManager { get; } = new PackageManager();

        public AssetManager Assets { get; } = new AssetManager();

        public void StartActivity(Intent intent)
        {
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action, Android.Net.Uri uri)
        {
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    public interface IDialogInterface
    {
    }

    // Dialogs here are not cancelled (no Back key reaches them), so these listeners are never called.
    public interface IDialogInterfaceOnCancelListener
    {
    }

    public interface IDialogInterfaceOnDismissListener
    {
    }
}
