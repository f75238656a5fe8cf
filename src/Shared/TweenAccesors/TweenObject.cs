using Microsoft.Xna.Framework;
using TweenEngine;

namespace TweenAccesors
{
    /// <summary>
    /// A point that tweens move (Vector2Accessor), with the ease the screen's tweens use.
    /// </summary>
    public class TweenObject
    {
        // Tween types of SpriteAccessor (the callers pass them with TweenTexture2D targets).
        public const int TYPE_POS_XY = 1;
        public const int TYPE_SCALE = 3;
        public const int TYPE_ALPHA = 5;

        public Vector2 Location;
        public TweenEquation Equation;
    }
}
