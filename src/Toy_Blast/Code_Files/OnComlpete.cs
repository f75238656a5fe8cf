using TweenEngine;

namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// Tween callback: is_finished turns true when the tween completes; the caller resets it.
    /// </summary>
    public class OnComlpete : TweenCallback
    {
        public bool is_finished;

        public void onEvent(int type, BaseTween source)
        {
            is_finished = true;
        }
    }
}
