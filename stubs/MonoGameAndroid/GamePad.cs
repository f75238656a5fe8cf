// Stand-in for MonoGame-Android's GamePad.GetState, which reports Android's Back key as Buttons.Back,
// pressed once per key press. DesktopGL's GamePad has no Back key, so here the Escape key is the Back key.
// It is in namespace Shared so that ScreenManager's GamePad.GetState(PlayerIndex.One) binds to it ahead of
// Microsoft.Xna.Framework.Input.GamePad; it hands on the real game pad otherwise.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Shared
{
    public static class GamePad
    {
        static bool escapeDown;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            bool down = Keyboard.GetState().IsKeyDown(Keys.Escape);
            bool pressed = down && !escapeDown;
            escapeDown = down;
            if (pressed)
                return new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.Back);
            return Microsoft.Xna.Framework.Input.GamePad.GetState(playerIndex);
        }
    }
}
