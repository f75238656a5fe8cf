/*
 * Gives the tween engine access to a TweenObject's Location. getValues reports the current
 * coordinates for a type, and setValues stores the interpolated ones back into the Location field.
 */
using TweenEngine;

namespace TweenAccesors
{
    /// <summary>
    /// Tweens a TweenObject's Location: type 0 its X, 1 its Y, 2 both.
    /// </summary>
    public class Vector2Accessor : TweenAccessor<TweenObject>
    {
        private const int X = 0;
        private const int Y = 1;
        /// <summary>
        /// XY is the only type that uses two slots; both methods keep X in slot 0 and Y in slot 1.
        /// </summary>
        private const int XY = 2;

        public int getValues(TweenObject target, int tweenType, float[] returnValues)
        {
            switch (tweenType)
            {
                case X:
                    returnValues[0] = target.Location.X;
                    return 1;
                case Y:
                    returnValues[0] = target.Location.Y;
                    return 1;
                case XY:
                    returnValues[0] = target.Location.X;
                    returnValues[1] = target.Location.Y;
                    return 2;
                default:
                    // Any other type fills no slot and returns 0, and setValues then leaves
                    // Location unchanged.
                    return 0;
            }
        }

        public void setValues(TweenObject target, int tweenType, float[] newValues)
        {
            switch (tweenType)
            {
                case X:
                    // Location is a field holding a struct, so assigning its X changes the
                    // TweenObject's own Location and not a copy.
                    target.Location.X = newValues[0];
                    break;
                case Y:
                    target.Location.Y = newValues[0];
                    break;
                case XY:
                    target.Location.X = newValues[0];
                    target.Location.Y = newValues[1];
                    break;
            }
        }
    }
}
