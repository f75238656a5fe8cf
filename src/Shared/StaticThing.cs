using Microsoft.Xna.Framework;

namespace Shared
{
    /// <summary>
    /// Base class of the board and effect objects.
    /// </summary>
    public class StaticThing
    {
        /// <summary>Returns a vector with the specified x and y values.</summary>
        public Vector2 Vector2(float x, float y)
        {
            return new Vector2(x, y);
        }
    }
}
