// Stand-in for MonoGame-Android's touch screen input: on Android MonoGame feeds the screen's touches into
// TouchPanel. DesktopGL feeds nothing into TouchPanel (TouchPanel.EnableMouseTouchPoint is honoured only where the
// platform passes mouse events on, which DesktopGL does not), so this component passes the left mouse button on as
// one finger, each frame before the game's screens read TouchPanel. TouchPanel's own AddEvent (internal in
// MonoGame 3.8) makes the touches and gestures of it. AndroidGameActivity adds it once the Game exists.
using System;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Xna.Framework
{
    class TouchScreen : GameComponent
    {
        static readonly Action<int, TouchLocationState, Vector2, bool> addEvent =
            typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static,
                new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) })
            .CreateDelegate<Action<int, TouchLocationState, Vector2, bool>>();

        bool down;
        Point position;

        public TouchScreen(Game game)
            : base(game)
        {
            UpdateOrder = -1;
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            bool pressed = mouse.LeftButton == ButtonState.Pressed;
            if (pressed && !down)
                addEvent(0, TouchLocationState.Pressed, mouse.Position.ToVector2(), true);
            else if (pressed && mouse.Position != position)
                addEvent(0, TouchLocationState.Moved, mouse.Position.ToVector2(), true);
            else if (!pressed && down)
                addEvent(0, TouchLocationState.Released, mouse.Position.ToVector2(), true);
            down = pressed;
            position = mouse.Position;
        }
    }
}
