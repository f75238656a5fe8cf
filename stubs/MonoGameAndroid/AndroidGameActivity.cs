// Stand-in for MonoGame's Android-only members: the activity class Microsoft.Xna.Framework.AndroidGameActivity
// and the static Game.Activity (the running AndroidGameActivity). MoveTaskToBack, the desktop's nearest thing to
// sending the app to the back, ends the game: its window closes and the host launcher goes on to OnPause and OnDestroy.
using System.Reflection;
using Android.OS;
using Android.Views;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
        internal static AndroidGameActivity current;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            current = this;
            base.OnCreate(savedInstanceState);
        }

        // The activity puts the game's view on screen once the Game exists (Activity1.OnCreate). On the desktop that
        // view is MonoGame's window, whose mouse stands in for the touch screen (touches and gestures). DesktopGL
        // registers no view service, so the Game is MonoGame's running one (Game.Instance, internal in MonoGame 3.8).
        public override void SetContentView(View view)
        {
            base.SetContentView(view);
            Game game = RunningGame;
            game.Components.Add(new TouchScreen(game));
            TouchPanel.EnableMouseTouchPoint = true;
            TouchPanel.EnableMouseGestures = true;
        }

        public override bool MoveTaskToBack(bool nonRoot)
        {
            RunningGame.Exit();
            return true;
        }

        static Game RunningGame => (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    public static class GameActivityExtension
    {
        extension(Game)
        {
            public static AndroidGameActivity Activity => AndroidGameActivity.current;
        }
    }
}
