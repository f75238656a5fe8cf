// Stand-in for Android.App (Xamarin.Android): Activity, ActivityAttribute, Result and AlertDialog.
// The desktop has no Android: lifecycle methods are called by the host launcher (stubs/Host/Program.cs),
// RunOnUiThread runs the action at once, and a dialog is written to the console, where it waits for the player's
// answer as the phone's modal dialog does: a line typed on the console naming a button (case-insensitive) calls
// that button's handler. When standard input ends (closed or empty, as under the tests and CI), no button is
// chosen and nothing waits. MoveTaskToBack ends the game (AndroidGameActivity).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public enum Result
    {
    }

    public class Activity : Context
    {
        public Window Window { get; } = new Window();

        // Called by the host launcher, as Android calls the activity's lifecycle.
        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        internal void PerformPause() => OnPause();
        internal void PerformDestroy() => OnDestroy();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public void RunOnUiThread(Action action)
        {
            action();
        }

        public virtual void SetContentView(View view)
        {
        }

        public void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
        }

        public virtual bool MoveTaskToBack(bool nonRoot)
        {
            return false;
        }
    }

    public class AlertDialog : Java.Lang.Object, IDialogInterface
    {
        public class Builder : Java.Lang.Object
        {
            string title;
            string message;
            readonly Dictionary<string, EventHandler<DialogClickEventArgs>> buttons = new Dictionary<string, EventHandler<DialogClickEventArgs>>(StringComparer.OrdinalIgnoreCase);

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                buttons[text] = handler;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                buttons[text] = handler;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                return this;
            }

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
            {
                return this;
            }

            // Writes the title, the message and the buttons to the console and waits for a button's text on a line.
            public AlertDialog Show()
            {
                Console.WriteLine(message == null ? "Dialog: " + title : "Dialog: " + title + " " + message);
                Console.WriteLine("Buttons: " + string.Join(" | ", buttons.Keys));
                AlertDialog dialog = new AlertDialog();
                string answer;
                while (buttons.Count > 0 && (answer = Console.ReadLine()) != null)
                {
                    if (buttons.TryGetValue(answer.Trim(), out EventHandler<DialogClickEventArgs> handler))
                    {
                        handler(dialog, new DialogClickEventArgs());
                        break;
                    }
                    Console.WriteLine("Buttons: " + string.Join(" | ", buttons.Keys));
                }
                return dialog;
            }
        }
    }
}
