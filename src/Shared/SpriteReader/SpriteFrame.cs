using Microsoft.Xna.Framework;

namespace SpriteReader
{
    /// <summary>
    /// One frame of a sprite sheet, as the callers draw it:
    /// spriteBatch.Draw(sheet, position, frame._source, color, frame.angle, frame.center, scale, ...).
    /// </summary>
    public class SpriteFrame
    {
        /// <summary>The frame's region on the sheet.</summary>
        public Rectangle _source;
        /// <summary>0, or -90 degrees (in radians) for a frame stored turned, which draws it upright.</summary>
        public float angle;
        /// <summary>The middle of the region, so the frame is drawn centred on its position.</summary>
        public Vector2 center;

        /// <summary>
        /// frame is the plist's "{{x,y},{w,h}}", w and h being the upright size; a rotated frame is
        /// stored on the sheet turned by 90 degrees clockwise, so its region there is h wide and w high.
        /// flag and flag2 do not change the frame (callers pass false; true only for bubble_animation.xml).
        /// </summary>
        public SpriteFrame(string frame, bool rotated, bool flag, bool flag2 = false)
        {
            string[] numbers = frame.Replace("{", "").Replace("}", "").Split(',');
            int x = int.Parse(numbers[0]);
            int y = int.Parse(numbers[1]);
            int w = int.Parse(numbers[2]);
            int h = int.Parse(numbers[3]);
            if (rotated)
            {
                _source = new Rectangle(x, y, h, w);
                angle = -MathHelper.PiOver2;
            }
            else
            {
                _source = new Rectangle(x, y, w, h);
                angle = 0;
            }
            center = new Vector2(_source.Width / 2f, _source.Height / 2f);
        }
    }
}
