/*
 * Lets the tween engine read and write a TweenTexture2D. getValues copies the current values for a
 * tween type into returnValues and returns how many slots it filled. setValues writes interpolated
 * values back through the matching setters, so each type's case must appear in both methods.
 */
using TweenEngine;

namespace TweenAccesors
{
    /// <summary>
    /// Tweens a TweenTexture2D: type 1 its position (x, y), 3 its scale (x, y), 4 its rotation,
    /// 5 its transparency.
    /// </summary>
    public class SpriteAccessor : TweenAccessor<TweenTexture2D>
    {
        /// <summary>
        /// TweenType has no rotation constant, so this private one gives the rotation case its
        /// number.
        /// </summary>
        private const int ROTATION = 4;

        public int getValues(TweenTexture2D target, int tweenType, float[] returnValues)
        {
            switch (tweenType)
            {
                case TweenType.position:
                    returnValues[0] = target.getPosition().X;
                    returnValues[1] = target.getPosition().Y;
                    // Position and scale fill two slots (X in slot 0, Y in slot 1), while rotation
                    // and transparency fill one.
                    return 2;
                case TweenType.scale:
                    returnValues[0] = target.getScaleX();
                    returnValues[1] = target.getScaleY();
                    return 2;
                case ROTATION:
                    returnValues[0] = target.getRotation();
                    return 1;
                case TweenType.Transparency:
                    returnValues[0] = target.getTransparency();
                    return 1;
                default:
                    // An unknown type writes nothing and reports 0 slots.
                    return 0;
            }
        }

        public void setValues(TweenTexture2D target, int tweenType, float[] newValues)
        {
            switch (tweenType)
            {
                case TweenType.position:
                    // Reads the same slots that getValues filled for this type, in the same order.
                    target.setPosition(newValues[0], newValues[1]);
                    break;
                case TweenType.scale:
                    target.setScale(newValues[0], newValues[1]);
                    break;
                case ROTATION:
                    target.setRotation(newValues[0]);
                    break;
                case TweenType.Transparency:
                    target.setTransparency(newValues[0]);
                    break;
            }
        }
    }
}
