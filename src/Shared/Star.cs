using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shared
{
    /// <summary>
    /// One earned star on the level-complete summary. After its delay (in updates) it drops from
    /// three times its size onto its slot, the empty star drawn there by GameSummary, and plays
    /// "achieve_star" + index when it lands (index 0: no sound).
    /// </summary>
    class Star
    {
        private Vector2 _position;
        private float _scale, _final_scale, _rotation;
        private int _delay, _index;

        public Star(Vector2 position, float scale, float rotation, int delay)
        {
            _position = position;
            _final_scale = scale;
            _rotation = rotation;
            Reset(delay, 0);
        }

        public void Reset(int delay, int index)
        {
            _delay = delay;
            _index = index;
            _scale = 3 * _final_scale;
        }

        public void SetPosition(float x, float y)
        {
            _position = new Vector2(x, y);
        }

        public void Movement(GameTime gameTime)
        {
            if (_delay > 0)
            {
                _delay--;
                return;
            }
            if (_scale > _final_scale)
            {
                _scale = MathHelper.Max(_final_scale, _scale - 0.2f * _final_scale);
                if (_scale == _final_scale && _index > 0)
                {
                    AudioManager.PlaySound("achieve_star" + _index);
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 offset)
        {
            if (_delay > 0)
                return;
            Texture2D star = LevelPage.star[0];
            spriteBatch.Draw(star, _position + offset, null, Color.White, _rotation, new Vector2(star.Width / 2, star.Height / 2), _scale, SpriteEffects.None, 0);
        }
    }
}
