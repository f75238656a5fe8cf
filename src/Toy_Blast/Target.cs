/*
 * Builds one level-goal icon from a numeric board code. The constructor turns the code into a
 * lookup key, a sprite name, a texture slot and a base scale, then places the icon in one of four
 * HUD slots chosen by screen orientation. Scale() arms a short pulse that Update() advances once
 * per call, and Draw(SpriteBatch) adds that pulse to the base scale. The two other Draw overloads
 * draw at a point the caller gives, shifted by (25, 25), with a fixed or caller-given multiplier,
 * and they ignore the pulse. Sprite rectangles, angles and centres come from GamePlay._sprites by
 * sprite name, and textures come from GamePlay.Instance._assets by slot.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast
{
    class Target : Shared.StaticThing
    {
        /// <summary>
        /// Lookup key into the sprite mapping table, exposed as Index. For code 137 it stays
        /// "Shell" while the image comes from the "Move_Shell" entry.
        /// </summary>
        string _index;
        /// <summary>
        /// Board code passed to the constructor; it selects every other value set there.
        /// </summary>
        private int matrix_value;
        /// <summary>
        /// Sprite name used as the key into GamePlay._sprites by every Draw overload.
        /// </summary>
        string _image_name;

        /// <summary>
        /// Slot in GamePlay.Instance._assets holding the texture the sprite is cut from.
        /// </summary>
        public int _texture_index;
        /// <summary>
        /// Starts equal to _target_count, but the two are separate fields, so writing one never
        /// changes the other.
        /// </summary>
        public int _level_display_count;
        private int _target_count;
        /// <summary>
        /// HUD point where Draw(SpriteBatch) places the sprite's centre, since the sprite's own
        /// centre is passed as origin; the constructor sets it from the slot number.
        /// </summary>
        public Vector2 position;
        /// <summary>
        /// Base draw scale: set per code in the constructor, then multiplied by 1.5 after the
        /// switch.
        /// </summary>
        public float _default_scale;
        /// <summary>
        /// Pulse increment that Draw(SpriteBatch) adds to _default_scale; it stays between 0 and
        /// 0.09.
        /// </summary>
        private float _scale;
        /// <summary>
        /// True while a pulse is running; isUp tells whether the pulse is in its growing or its
        /// shrinking half.
        /// </summary>
        bool isScale;
        bool isUp;


        public int Matrix_value
        {
            get => matrix_value;
            set => matrix_value = value;
        }
        public string Index { get => _index; }
        public int Target_count { get => _target_count; set => _target_count = value; }

        public int Level_display_count { get => _level_display_count; set => _level_display_count = value; }

        /// <summary>
        /// _matrix_value picks the sprite and scale, count seeds both counters, _positionNo (0 to
        /// 3) picks the HUD slot, and _rotor_leaf matters only for code 69. GamePlay.Instance must
        /// already hold its image mapping data and screen manager, because both are read here.
        /// </summary>
        public Target(int _matrix_value, int count, int _positionNo, int _rotor_leaf)
        {
            matrix_value = _matrix_value;
            // Fallback base scale, kept by the matched cases that set no scale of their own (479,
            // 729, 127, 167 and 207).
            _default_scale = 0.45f;

            switch (matrix_value)
            {

                // The six plain block codes map to keys with the code appended: for example, 3
                // gives "Move_Block3" with base scale 0.4.
                case 1 or 2 or 3 or 4 or 5 or 6:
                    _index = "Move_Block" + matrix_value;
                    // Most cases read both the image name and the texture slot from the mapping
                    // entry stored under _index.
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.4f;
                    break;
                // Crystal codes keep only the last digit, so 43 % 10 = 3 and code 43 gives
                // "Move_Block_Crystal3".
                case 41 or 42 or 43 or 44 or 45 or 46:
                    _index = "Move_Block_Crystal" + matrix_value % 10;
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.4f;
                    break;

                // Toy codes 8, 18, 28 and 38 each get their own key but share base scale 0.35.
                case 8:
                    _index = "Move_Toy_One";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.35f;
                    break;

                case 18:
                    _index = "Move_Toy_Two";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.35f;
                    break;

                case 300:
                    _index = "Move_Bomb_Blast";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.53f;
                    break;


                case 28:
                    _index = "Move_Toy_Three";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.35f;
                    break;

                case 38:
                    _index = "Move_Toy_Four";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.35f;
                    break;

                case 7:
                    _index = "Move_Beach";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.45f;
                    break;

                case 57:
                    _index = "Move_Pig_Bank";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.45f;
                    break;

                case 900:
                    _index = "H_V_Blast";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.5f;
                    break;

                case 800:
                    _index = "Collect_Color_Blast";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.27f;
                    break;

                case 10:
                    _index = "Bubble";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.3f;
                    break;
                case 50:
                    _index = "Cage";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.4f;
                    break;
                case 9:
                    _index = "Fixed_Brick";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.38f;
                    break;
                case 219:
                    _index = "Fixed_Metal";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.5f;
                    break;

                case 89:
                    _index = "Colored_Brick";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.37f;
                    break;

                case 79:
                    _index = "Fixed_Ice";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.45f;
                    break;

                // Toast, Cookie, Chicken, Pearl and Tube set the sprite name and texture slot 13
                // directly instead of reading the mapping table.
                case 189:
                    _index = "Toast";
                    _image_name = "gems_carrotFly";
                    _texture_index = 13;
                    _default_scale = 0.42f;
                    break;

                case 289:
                    _index = "Cookie";
                    _image_name = "Toast";
                    _texture_index = 13;
                    _default_scale = 0.39f;
                    break;

                case 69:
                    // The rotor sprite depends on the leaf count of 4, 5 or 6; all three share
                    // base scale 0.26.
                    if (_rotor_leaf is 4)
                    {
                        _index = "Four_Colored_Rotor";
                        _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                        _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    }
                    else if (_rotor_leaf == 5)
                    {
                        _index = "Five_Colored_Rotor";
                        _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                        _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    }
                    else if (_rotor_leaf == 6)
                    {
                        _index = "Six_Colored_Rotor";
                        _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                        _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    }
                    _default_scale = 0.26f;
                    break;

                case 30:
                    _index = "Hat";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.53f;
                    break;
                case 80:
                    _index = "Jar";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.55f;
                    break;

                case 77:
                    _index = "Chicken";
                    _image_name = "Chicken";
                    _texture_index = 13;
                    _default_scale = 0.45f;
                    break;

                case 107:
                    _index = "Pearl";
                    _image_name = "Pearl";
                    _texture_index = 13;
                    _default_scale = 0.45f;
                    break;

                case 169:
                    _index = "Bowling_Pin";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.175f;
                    break;

                case 269:
                    _index = "Colored_Bowling_Pin";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.35f;
                    break;

                case 479:
                    _index = "Tube";
                    _image_name = "Tube";
                    _texture_index = 13;
                    break;

                case 68:
                    _index = "Move_Cat";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.5f;
                    break;

                case 90:
                    _index = "ButterFly";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.82f;
                    break;

                case 709:
                    _index = "Fixed_Coin_Four";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.3f;
                    break;

                case 719:
                    _index = "Fixed_Gum";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.3f;
                    break;

                case 729:
                    _index = "Ring";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    break;

                case 127:
                    _index = "Move_Ginger";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    break;


                case 97:
                    _index = "Move_Ufo_Two";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.7f;
                    break;

                case 137:
                    _index = "Shell";
                    // The mapping key read here differs from the key stored in _index, so Index
                    // reports "Shell" while the image is the "Move_Shell" one.
                    _image_name = GamePlay.Instance._image_mapping_data["Move_Shell"].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data["Move_Shell"].texture_index;
                    _default_scale = 0.6f;
                    break;

                case 167:
                    _index = "Move_Duck";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    break;

                case 177:
                    _index = "Move_Crab";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.85f;
                    break;

                case 207:
                    _index = "Box_Teddy";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    break;

                case 128:
                    _index = "Move_Toy_Five";
                    _image_name = GamePlay.Instance._image_mapping_data[_index].image_name;
                    _texture_index = GamePlay.Instance._image_mapping_data[_index].texture_index;
                    _default_scale = 0.6f;
                    break;


            }
            #region Default_scale
            // Every base scale is enlarged by half after the switch: code 8 ends at 0.35 × 1.5 =
            // 0.525, and a code that kept the fallback ends at 0.675.
            _default_scale *= 1.5f;
            #endregion
            #region Default_scale
            // A new icon starts without a pulse; _scale keeps its default of 0.
            isScale = false;
            // Both counters start from the same count.
            _level_display_count = count;
            _target_count = count;

            // Landscape arranges the four slots in a 2 × 2 grid (x 48 or 107, y 220 or 265).
            // Portrait lines them up at y 270, every 100 px from x 55. A slot number outside 0 to
            // 3 leaves position at Vector2.Zero.
            if (GamePlay.Instance.screenManager.screen_orientation is Shared.ScreenManager.Orientation.Landscape)
            {
                switch (_positionNo)
                {
                    case 0:
                        position = new Vector2(48, 220);
                        break;
                    case 1:
                        position = new Vector2(107, 220);
                        break;
                    case 2:
                        position = new Vector2(48, 265);
                        break;
                    case 3:
                        position = new Vector2(107, 265);
                        break;
                }
            }
            else
            {
                switch (_positionNo)
                {
                    case 0:
                        position = new Vector2(55, 270);
                        break;
                    case 1:
                        position = new Vector2(155, 270);
                        break;
                    case 2:
                        position = new Vector2(255, 270);
                        break;
                    case 3:
                        position = new Vector2(355, 270);
                        break;
                }
            }

        }

        /// <summary>
        /// Arms the pulse from the current _scale. Calling it mid-pulse restarts the growing half
        /// without resetting _scale, so the pulse never exceeds 0.09.
        /// </summary>
        public void Scale()
        {
            isScale = true;
            isUp = true;
        }
        #endregion
        /// <summary>
        /// Advances the pulse one step per call. _scale grows by 0.03 until the next step would
        /// reach 0.09, is clamped to 0.09 and turns. It then shrinks by 0.04 until the next step
        /// would reach 0 or below, where it is set to 0 and the pulse ends. On the way down from
        /// 0.09 it passes 0.05 and 0.01, then stops at 0. The method does nothing while no pulse is
        /// armed.
        /// </summary>
        public void Update()
        {
            if (isScale)
            {
                if (isUp)
                {
                    if (_scale + 0.03f < 0.09f)
                    {
                        _scale += 0.03f;
                    }
                    else
                    {
                        _scale = 0.09f;
                        isUp = false;
                    }
                }
                else
                {
                    if (_scale - 0.04f > 0)
                    {
                        _scale -= 0.04f;
                    }
                    else
                    {
                        _scale = 0;
                        isScale = false;
                    }
                }
            }
        }

        /// <summary>
        /// Draws at the HUD slot using the sprite's source rectangle, rotation and centre as
        /// origin, scaled by base plus pulse; code 8 at the pulse peak gives 0.525 + 0.09 = 0.615.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(GamePlay.Instance._assets[_texture_index], position, GamePlay._sprites[_image_name]._source, Color.White, GamePlay._sprites[_image_name].angle, GamePlay._sprites[_image_name].center, _default_scale + _scale, SpriteEffects.None, 0f);
        }
        /// <summary>
        /// Draws at a caller-given point rather than the HUD slot: the parameter hides the field,
        /// the point is shifted by (25, 25), and the scale is the base times 1.2 with no pulse.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(GamePlay.Instance._assets[_texture_index], position + new Vector2(25, 25), GamePlay._sprites[_image_name]._source, Color.White, GamePlay._sprites[_image_name].angle, GamePlay._sprites[_image_name].center, _default_scale * 1.2f, SpriteEffects.None, 0f);
        }
        /// <summary>
        /// Same as the overload above, except the caller supplies the multiplier, so passing
        /// scaleOffSet 1.2 reproduces it exactly.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Vector2 position, float scaleOffSet)
        {
            spriteBatch.Draw(GamePlay.Instance._assets[_texture_index], position + new Vector2(25, 25), GamePlay._sprites[_image_name]._source, Color.White, GamePlay._sprites[_image_name].angle, GamePlay._sprites[_image_name].center, _default_scale * scaleOffSet, SpriteEffects.None, 0f);
        }

    }
}
