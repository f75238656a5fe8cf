/*
 * Holds the drawable state that SpriteAccessor tweens and draws it with a single SpriteBatch.Draw
 * call. The setters only store values, and nothing is worked out until Draw. Draw calls getSource,
 * getAngle and getCenter, and each of them looks the image name up in GamePlay._sprites again, so
 * a new image or name takes effect on the next draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteReader;
using Toy_Blast;

namespace TweenAccesors
{
    /// <summary>
    /// An image with position, scale, rotation (radians), colour and transparency that tweens change
    /// (SpriteAccessor). When its image name is a sprite-sheet frame (GamePlay._sprites), the source,
    /// angle and centre are that frame's; otherwise the whole image, centred.
    /// </summary>
    public class TweenTexture2D
    {
        public Texture2D _image;
        public string _imageName;
        public float _final_scale;

        private Vector2 _position;
        private Vector2 _scale;
        private float _rotation;
        private Color _color;
        /// <summary>
        /// Starts at 1 so a new texture draws fully opaque until a transparency tween lowers it.
        /// </summary>
        private float _transparency = 1f;

        public TweenTexture2D(Texture2D image, Vector2 position, Vector2 scale, float rotation, Color color, string imageName = "")
        {
            _image = image;
            _position = position;
            _scale = scale;
            _rotation = rotation;
            _color = color;
            _imageName = imageName;
        }

        public Vector2 getPosition()
        {
            return _position;
        }

        public void setPosition(float x, float y)
        {
            _position = new Vector2(x, y);
        }

        public void setPosition(Vector2 position)
        {
            _position = position;
        }

        public Vector2 getScale()
        {
            return _scale;
        }

        public float getScaleX()
        {
            return _scale.X;
        }

        public float getScaleY()
        {
            return _scale.Y;
        }

        public void setScale(float x, float y)
        {
            _scale = new Vector2(x, y);
        }

        public float getRotation()
        {
            return _rotation;
        }

        public void setRotation(float r)
        {
            _rotation = r;
        }

        /// <summary>The colour with the transparency applied.</summary>
        public Color getColor()
        {
            // Multiplying a Color by a float scales all four channels, not only alpha; at
            // transparency 0.5, white comes out as half of each channel.
            return _color * _transparency;
        }

        public float getTransparency()
        {
            return _transparency;
        }

        public void setTransparency(float a)
        {
            _transparency = a;
        }

        public void SetImage(Texture2D image)
        {
            _image = image;
        }

        public void SetImagename(string name)
        {
            _imageName = name;
        }

        public Rectangle? getSource()
        {
            SpriteFrame frame = Frame();
            if (frame == null)
            {
                return null;
            }
            return frame._source;
        }

        public float getAngle()
        {
            SpriteFrame frame = Frame();
            if (frame == null)
            {
                return _rotation;
            }
            // A frame stored turned on the sheet adds -90 degrees to the tweened rotation, so a
            // tweened rotation of 0 still draws it upright.
            return frame.angle + _rotation;
        }

        public Vector2 getCenter()
        {
            SpriteFrame frame = Frame();
            if (frame == null)
            {
                // Without a frame the origin is the texture's middle, so scaling and rotation act
                // around the image's centre; a 64x32 image gets origin (32,16).
                return new Vector2(_image.Width / 2f, _image.Height / 2f);
            }
            return frame.center;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The origin is measured in source-region pixels, so a frame must use the frame's
            // centre rather than the texture's.
            spriteBatch.Draw(_image, _position, getSource(), getColor(), getAngle(), getCenter(), _scale, SpriteEffects.None, 0f);
        }

        private SpriteFrame Frame()
        {
            SpriteFrame frame;
            // TryGetValue leaves frame null when the name is not found, and each caller treats
            // that as meaning the whole image.
            GamePlay._sprites.TryGetValue(_imageName, out frame);
            return frame;
        }
    }
}
