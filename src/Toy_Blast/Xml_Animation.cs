/*
 * Plays named frame-by-frame sprite effects. Each instance takes its frame prefix, sprite sheet,
 * frame range, per-frame delay, scale and tint from a switch on the name given to a constructor. A
 * frame key is the prefix followed by the current index; it is looked up in GamePlay._sprites and
 * drawn from GamePlay.Instance._animation_assets[sprite_index]. Callers advance one update variant
 * per tick. Update(int) serves entries of GamePlay.Instance._xml_animations and UpdateForComplete
 * serves _xml_animations_to_complete, while Update() and UpdateTillEnd serve callers that hold the
 * instance and act on the returned flag. The list variants remove their own entry at the index
 * passed in, and some finished effects call back into GamePlay.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
    internal class Xml_Animation : Shared.StaticThing
    {
        /// <summary>
        /// Pixel point where the frame's origin is placed; the two cell constructors set it to the
        /// centre of the board cell.
        /// </summary>
        Vector2 position;
        private string animation_name;
        /// <summary>
        /// One string shared by every instance as scratch for the frame key. Each Draw writes it
        /// and reads it back at once, so its value between calls means nothing.
        /// </summary>
        static string _image_name = "";
        /// <summary>
        /// Current frame number, running from start_index to maxIndex inclusive.
        /// </summary>
        int index;
        /// <summary>
        /// delay counts Update calls up to maxdelay, so each frame lasts maxdelay + 1 calls. The
        /// field default of 3 stays for presets whose case does not set maxdelay, such as
        /// "lightning_0" and "dungeon1_boom_".
        /// </summary>
        int maxIndex, delay, maxdelay = 3, sprite_index;
        bool isComplete;
        public bool is_move_with_matrix;
        private float scale;
        /// <summary>
        /// True only for a board code that is not one of the six Move_Block codes. Such an instance
        /// never draws and deletes itself on its first Update(int).
        /// </summary>
        private bool can_remove;
        private int start_index;
        /// <summary>
        /// Multiplier on the frame's origin Y in Draw(SpriteBatch). The cell constructors set it to
        /// 1, but the position constructor leaves it at 0, so those frames hang below position by
        /// their top edge while staying centred in X.
        /// </summary>
        private int ycenter;
        private Color _color = Color.White;

        /// <summary>
        /// Places the effect at the centre of cell (_row, _col); for example, col 2 puts X at
        /// leftGap + 2 * imageWidth + imageWidth / 2. With is_animation_name the name picks a
        /// preset, and some cases swap in a different frame prefix. Otherwise matrix_value is a
        /// board code, and only Move_Block codes get an animation.
        /// </summary>
        public Xml_Animation(int _row, int _col, string matrix_value, bool is_animation_name = false, bool move_with_matrix = false)
        {
            position = new Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            scale = 1;
            is_move_with_matrix = move_with_matrix;
            ycenter = 1;
            if (is_animation_name)
            {
                // The name is set before the switch so that cases which do not rename keep it as
                // the frame prefix. A name with no case keeps sheet 0, the frame range 0..0,
                // maxdelay 3 and scale 1.
                Animation_name = matrix_value;
                switch (matrix_value)
                {
                    // Scale 0 makes Draw(SpriteBatch) show nothing; what counts is completion,
                    // when Update(int) calls All_Blast_Action. With frames 1..20 and maxdelay 1, a
                    // frame advances on every second call. Call 38 reaches frame 20, and call 40
                    // finds the end.
                    case ("citiexi_"):
                        sprite_index = 6;
                        start_index = 1;
                        maxIndex = 20;
                        maxdelay = 1;
                        scale = 0;
                        break;
                    // The preset key "hammer" differs from the prefix "hammer_". Update(int)
                    // checks the renamed prefix to call Action_After_Effect(0). The effect is
                    // drawn one cell height below the target cell.
                    case ("hammer"):
                        Animation_name = "hammer_";
                        position += new Vector2(0, GamePlay.imageHeight);
                        sprite_index = 4;
                        start_index = 0;
                        maxIndex = 4;
                        maxdelay = 2;
                        scale = 0.5f;
                        break;
                    // With maxdelay 0 a frame advances on every call, so frames 0..17 are stepped
                    // through in 17 calls and the 18th call detects the end.
                    case ("smoke_break"):
                        Animation_name = "effects_magicBallBreak_";
                        sprite_index = 3;
                        start_index = 0;
                        maxIndex = 17;
                        maxdelay = 0;
                        scale = .5f;
                        break;
                    // A maxdelay of 38 holds each frame for 39 calls.
                    case ("logo"):
                        sprite_index = 0;
                        start_index = 1;
                        maxIndex = 12;
                        maxdelay = 38;
                        scale = .5f;
                        break;
                    case ("star_anim"):
                        sprite_index = 3;
                        start_index = 0;
                        maxIndex = 6;
                        maxdelay = 3;
                        scale = .5f;
                        break;
                    case ("currentLevelMarker_0"):
                        sprite_index = 3;
                        start_index = 0;
                        maxIndex = 9;
                        maxdelay = 1;
                        scale = 1f;
                        break;
                    case ("effects_ladybugEffect_"):
                        sprite_index = 3;
                        start_index = 0;
                        maxIndex = 6;
                        maxdelay = 3;
                        scale = .84f;
                        break;
                    case ("gems_icedidle_"):
                        sprite_index = 3;
                        start_index = 0;
                        maxIndex = 29;
                        maxdelay = 1;
                        scale = .84f;
                        break;
                    // The preset keys "virus" and "ice_create" draw the gems_virusGenerator_ and
                    // gems_virus_ frames respectively, both at one tenth size.
                    case ("virus"):
                        Animation_name = "gems_virusGenerator_";
                        sprite_index = 3;
                        start_index = 0;
                        maxIndex = 12;
                        maxdelay = 0;
                        scale = .1f;
                        break;
                    case ("ice_create"):
                        Animation_name = "gems_virus_";
                        sprite_index = 3;
                        start_index = 0;
                        maxIndex = 34;
                        maxdelay = 0;
                        scale = .1f;
                        break;

                    case ("mutongzha_"):
                        sprite_index = 5;
                        start_index = 1;
                        maxIndex = 30;
                        maxdelay = 0;
                        scale = 2.5f;
                        break;
                    case ("dianhu_"):
                        sprite_index = 5;
                        start_index = 0;
                        maxIndex = 29;
                        maxdelay = 0;
                        break;
                    // No maxdelay or scale is set here, so the defaults of 3 and 1 apply and each
                    // of frames 1..6 lasts four calls.
                    case ("dungeon1_boom_"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 6;
                        break;
                    case ("dungeon1_circle_"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 8;
                        scale = .4f;
                        maxdelay = 1;
                        break;
                    case ("dungeon1_shine_"):
                        sprite_index = 0;
                        start_index = 1;
                        maxIndex = 5;
                        maxdelay = 1;
                        break;
                    case ("lightning_0"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 8;
                        break;
                    // The four bomb presets share the bomb_effect frames and differ only in scale.
                    // Update(int) tests for scale 4.5, which only move_big_bomb uses, to call
                    // FailedGame. Giving another bomb_effect preset that scale would change which
                    // effect makes that call.
                    case ("cross"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 12;
                        maxdelay = 0;
                        Animation_name = "bomb_effect";
                        scale = 2;
                        break;
                    case ("big_bomb"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 12;
                        maxdelay = 0;
                        scale = 5;
                        Animation_name = "bomb_effect";
                        break;
                    case ("move_big_bomb"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 12;
                        maxdelay = 0;
                        scale = 4.5f;
                        Animation_name = "bomb_effect";
                        break;
                    case ("move_bomb_small"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 12;
                        maxdelay = 0;
                        scale = 0.6f;
                        Animation_name = "bomb_effect";
                        break;


                    case ("rainbow"):
                        sprite_index = 3;
                        start_index = 1;
                        maxIndex = 21;
                        maxdelay = 1;
                        break;
                    case ("back"):
                        sprite_index = 3;
                        start_index = 1;
                        maxIndex = 31;
                        maxdelay = 0;
                        scale = 0.5f;
                        break;
                    case ("bubble"):
                        sprite_index = 2;
                        start_index = 0;
                        maxIndex = 46;
                        maxdelay = 0;
                        _color = Color.White;
                        scale = 1;
                        break;
                    case ("color_blast_hover"):
                        sprite_index = 2;
                        start_index = 0;
                        maxIndex = 14;
                        maxdelay = 1;
                        _color = Color.White;
                        scale = 1;
                        break;
                    case ("ba"):
                        sprite_index = 0;
                        start_index = 1;
                        maxIndex = 25;
                        maxdelay = 0;
                        break;

                    // The three names share one timing preset and differ only in their frame
                    // prefix.
                    case ("c1_"):
                    case ("c2_"):
                    case ("c3_"):
                        sprite_index = 0;
                        start_index = 1;
                        maxIndex = 13;
                        maxdelay = 0;
                        break;
                    case ("ir"):
                        sprite_index = 0;
                        start_index = 1;
                        maxIndex = 14;
                        maxdelay = 0;
                        break;
                    // This preset starts at frame 2, so Reset and looping return to 2 rather than
                    // 0 or 1.
                    case ("ll"):
                        sprite_index = 0;
                        start_index = 2;
                        maxIndex = 26;
                        maxdelay = 0;
                        break;
                    case ("star_effect"):
                        sprite_index = 5;
                        start_index = 1;
                        maxIndex = 21;
                        maxdelay = 5;
                        break;
                    case ("top_star"):
                        sprite_index = 5;
                        start_index = 1;
                        maxIndex = 11;
                        maxdelay = 1;
                        break;
                    // The only preset in this constructor with a non-white tint.
                    case ("placeholder"):
                        sprite_index = 5;
                        start_index = 1;
                        maxIndex = 20;
                        maxdelay = 1;
                        _color = Color.Green;
                        break;
                    case ("rainbow_new"):
                        sprite_index = 5;
                        start_index = 1;
                        maxIndex = 12;
                        maxdelay = 1;
                        break;
                    // Drawn from sheet 7 under the zhenzi_ prefix, not the preset key.
                    case ("acorn_explosion_"):
                        Animation_name = "zhenzi_";
                        sprite_index = 7;
                        start_index = 1;
                        maxIndex = 14;
                        maxdelay = 0;
                        scale = 0.5f;

                        break;
                    case ("break_cage_animation_"):
                        sprite_index = 4;
                        start_index = 0;
                        maxIndex = 35;
                        maxdelay = 0;
                        scale = 0.6f;
                        break;
                    // This preset draws the gems_iced_ frames.
                    case ("iron_cage_explode_animation_"):
                        Animation_name = "gems_iced_";
                        sprite_index = 3;
                        start_index = 0;
                        maxIndex = 17;
                        maxdelay = 0;
                        scale = 0.7f;
                        break;
                }
            }
            else
            {
                // Board codes: the six Move_Block codes all play the same Red1_Anim_ frames at 1.5
                // scale. Any other code marks the instance for removal without drawing.
                if (matrix_value == "Move_Block1" || matrix_value == "Move_Block2" || matrix_value == "Move_Block3" || matrix_value == "Move_Block4" || matrix_value == "Move_Block5" || matrix_value == "Move_Block6")
                {
                    Animation_name = "Red1_Anim_";
                    sprite_index = 6;
                    start_index = 1;
                    maxIndex = 40;
                    maxdelay = 0;
                    scale = 1.5f;
                }
                else
                    can_remove = true;
            }
            // Every constructor ends this way, so playback starts at the first frame of the chosen
            // range.
            index = start_index;
        }

        /// <summary>
        /// Tinted cell variant. Only "smoke_break" and "remove" have presets and take color. Other
        /// names keep the name as prefix, with sheet 0, frames 0..0 and a white tint. Here
        /// smoke_break uses 0.55 scale, against 0.5 in the first constructor.
        /// </summary>
        public Xml_Animation(int _row, int _col, string matrix_value, Color color)
        {
            position = new Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            scale = 1;
            is_move_with_matrix = false;
            ycenter = 1;
            Animation_name = matrix_value;
            switch (matrix_value)
            {
                case ("smoke_break"):
                    Animation_name = "effects_magicBallBreak_";
                    sprite_index = 3;
                    start_index = 0;
                    maxIndex = 17;
                    maxdelay = 0;
                    scale = 0.55f;
                    _color = color;
                    break;
                case ("remove"):
                    Animation_name = "effects_removeEffect_0";
                    sprite_index = 3;
                    start_index = 0;
                    maxIndex = 9;
                    maxdelay = 0;
                    scale = 1.4f;
                    _color = color;
                    break;
            }
            index = start_index;
        }

        /// <summary>
        /// Places the effect at an explicit pixel point rather than a cell. Several keys match the
        /// cell constructor but not its settings: "cross" plays mutongzuhezha1_ frames 23..30
        /// instead of bomb_effect, and "c1_" to "c3_" draw at 1.5 scale.
        /// </summary>
        public Xml_Animation(Vector2 _position, string matrix_value, bool is_animation_name = false)
        {
            position = _position;
            // is_move_with_matrix and ycenter are not set here, so they keep their defaults of
            // false and 0.
            scale = 1;
            if (is_animation_name)
            {
                Animation_name = matrix_value;
                switch (matrix_value)
                {
                    case ("dianhu_"):
                        sprite_index = 5;
                        start_index = 0;
                        maxIndex = 29;
                        maxdelay = 0;
                        break;
                    case ("dungeon1_boom_"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 6;
                        break;
                    case ("carrot_break"):
                        Animation_name = "gems_carrotBreak_";
                        sprite_index = 4;
                        start_index = 0;
                        maxIndex = 13;
                        scale = 0.5f;
                        maxdelay = 0;
                        break;
                    case ("carrot_grow"):
                        Animation_name = "gems_carrotGrow_";
                        sprite_index = 4;
                        start_index = 0;
                        maxIndex = 17;
                        scale = 0.5f;
                        maxdelay = 0;
                        break;
                    case ("dungeon1_circle_"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 8;
                        scale = .4f;
                        maxdelay = 1;
                        break;
                    case ("dungeon1_shine_"):
                        sprite_index = 0;
                        start_index = 1;
                        maxIndex = 5;
                        maxdelay = 1;
                        break;
                    case ("cloningMachineRings_"):
                        sprite_index = 3;
                        start_index = 0;
                        maxIndex = 11;
                        scale = .5f;
                        maxdelay = 1;
                        break;
                    case ("lightning_0"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 8;
                        break;
                    case ("cross"):
                        sprite_index = 1;
                        start_index = 23;
                        maxIndex = 30;
                        maxdelay = 1;
                        Animation_name = "mutongzuhezha1_";
                        break;

                    case ("rainbow"):
                        sprite_index = 3;
                        start_index = 1;
                        maxIndex = 21;
                        maxdelay = 1;
                        break;
                    case ("stack_board"):
                        sprite_index = 1;
                        start_index = 1;
                        maxIndex = 12;
                        maxdelay = 0;
                        Animation_name = "bomb_effect";
                        scale = 2;
                        break;
                    case ("back"):
                        sprite_index = 3;
                        start_index = 1;
                        maxIndex = 31;
                        maxdelay = 0;
                        scale = 0.5f;
                        break;
                    // The prefix is cleared, so the frame keys are the bare numbers 10000 to
                    // 10047, drawn sky blue at half size.
                    case ("bubble"):
                        sprite_index = 2;
                        start_index = 10000;
                        maxIndex = (10000 + 47);
                        maxdelay = 0;
                        Animation_name = "";
                        _color = Color.SkyBlue;
                        scale = 0.5f;
                        break;
                    case ("ba"):
                        sprite_index = 0;
                        start_index = 1;
                        maxIndex = 25;
                        maxdelay = 0;
                        break;

                    case ("c1_"):
                    case ("c2_"):
                    case ("c3_"):
                        sprite_index = 0;
                        start_index = 1;
                        maxIndex = 13;
                        maxdelay = 0;
                        scale = 1.5f;
                        break;
                    case ("ir"):
                        sprite_index = 0;
                        start_index = 1;
                        maxIndex = 14;
                        maxdelay = 0;
                        break;
                    case ("ll"):
                        sprite_index = 0;
                        start_index = 2;
                        maxIndex = 26;
                        maxdelay = 0;
                        break;
                    case ("star_effect"):
                        sprite_index = 5;
                        start_index = 1;
                        maxIndex = 21;
                        maxdelay = 5;
                        break;
                    case ("top_star"):
                        sprite_index = 5;
                        start_index = 1;
                        maxIndex = 11;
                        maxdelay = 1;
                        break;
                    case ("placeholder"):
                        sprite_index = 5;
                        start_index = 1;
                        maxIndex = 20;
                        maxdelay = 1;
                        _color = Color.Green;
                        break;
                    case ("rainbow_new"):
                        sprite_index = 5;
                        start_index = 1;
                        maxIndex = 12;
                        maxdelay = 1;
                        break;
                    case ("acorn_explosion_"):
                        Animation_name = "zhenzi_";
                        sprite_index = 7;
                        start_index = 1;
                        maxIndex = 14;
                        maxdelay = 0;
                        scale = 0.5f;
                        break;
                }
            }
            else
            {
                if (matrix_value == "Move_Block1" || matrix_value == "Move_Block2" || matrix_value == "Move_Block3" || matrix_value == "Move_Block4" || matrix_value == "Move_Block5" || matrix_value == "Move_Block6")
                {
                    Animation_name = "Red1_Anim_";
                    sprite_index = 6;
                    start_index = 1;
                    maxIndex = 40;
                    maxdelay = 0;
                    scale = 1.5f;
                }
                else
                    can_remove = true;
            }
            index = start_index;
        }

        public string Animation_name { get => animation_name; set => animation_name = value; }

        /// <summary>
        /// remove is this entry's index in GamePlay.Instance._xml_animations. RemoveAt shifts later
        /// entries down by one, so the next entry moves into that index. Passing -1 loops the
        /// effect from start_index and skips the completion callbacks.
        /// </summary>
        public void Update(int remove)
        {
            if (can_remove)
                GamePlay.Instance._xml_animations.RemoveAt(remove);
            else
            {
                // Holds the current frame for maxdelay extra calls. With maxdelay 3, calls 1 to 3
                // only count, and call 4 resets delay and moves on one frame.
                if (delay < maxdelay)
                    delay++;
                else
                {
                    delay = 0;
                    if (index < maxIndex)
                        index++;
                    else
                    {
                        // At the last frame, a listed entry fires its callback by prefix and
                        // removes itself, while -1 restarts the loop instead.
                        if (remove != -1)
                        {
                            // These tests read the final prefix, so a renamed preset such as
                            // hammer is matched as "hammer_". bomb_effect is told apart by scale
                            // because four presets share that prefix.
                            if (Animation_name == "citiexi_")
                                GamePlay.Instance.All_Blast_Action();
                            else if (Animation_name == "bomb_effect" && scale == 4.5f)
                                GamePlay.Instance.FailedGame();
                            else if (Animation_name == "hammer_")
                                GamePlay.Instance.Action_After_Effect(0);
                            GamePlay.Instance._xml_animations.RemoveAt(remove);
                        }
                        else
                            index = start_index;

                    }
                }
            }
        }

        /// <summary>
        /// For instances held outside the lists. It plays once; on the call after the last frame it
        /// rewinds to start_index, sets scale to 0 and returns true. Scale 0 hides the effect in
        /// Draw(SpriteBatch), though the overloads that take a scale still draw it. Further calls
        /// keep cycling and return true at each wrap.
        /// </summary>
        public bool Update()
        {
            if (delay < maxdelay)
                delay++;
            else
            {
                delay = 0;
                if (index < maxIndex)
                    index++;
                else
                {
                    index = start_index;
                    scale = 0;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Like Update() but stays on maxIndex. Once there, it returns true each time the delay
        /// runs out, which is every maxdelay + 1 calls, and false in between.
        /// </summary>
        public bool UpdateTillEnd()
        {
            if (delay < maxdelay)
                delay++;
            else
            {
                delay = 0;
                if (index < maxIndex)
                    index++;
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rewinds to the first frame and restarts the hold count. A scale zeroed by Update() stays
        /// 0.
        /// </summary>
        public void Reset()
        {
            delay = 0;
            index = start_index;
        }
        /// <summary>
        /// Skipped for can_remove instances. The origin is the frame's stored centre with Y
        /// multiplied by ycenter, and the rotation is the frame's stored angle.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (!can_remove)
            {
                _image_name = Animation_name + index;
                spriteBatch.Draw(GamePlay.Instance._animation_assets[sprite_index], position, new Rectangle?(GamePlay._sprites[_image_name]._source), _color, GamePlay._sprites[_image_name].angle, new Vector2(GamePlay._sprites[_image_name].center.X, GamePlay._sprites[_image_name].center.Y * ycenter), scale, SpriteEffects.None, 0f);
            }
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 extra_position)
        {
        }

        /// <summary>
        /// This overload and the ones below ignore the stored position, scale and can_remove, and
        /// add rotation to the frame's own angle. They still use the stored tint, sheet and current
        /// frame.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, float rotation, Vector2 position, float scale)
        {
            _image_name = Animation_name + index;
            spriteBatch.Draw(GamePlay.Instance._animation_assets[sprite_index], position, new Rectangle?(GamePlay._sprites[_image_name]._source), _color, GamePlay._sprites[_image_name].angle + rotation, GamePlay._sprites[_image_name].center, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// A Vector2 scale lets X and Y be stretched separately.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, float rotation, Vector2 position, Vector2 scale)
        {
            _image_name = Animation_name + index;
            spriteBatch.Draw(GamePlay.Instance._animation_assets[sprite_index], position, new Rectangle?(GamePlay._sprites[_image_name]._source), _color, GamePlay._sprites[_image_name].angle + rotation, GamePlay._sprites[_image_name].center, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Uses the given origin instead of the frame centre, so the frame pivots about that point.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, float rotation, Vector2 position, float scale, Vector2 center)
        {
            _image_name = Animation_name + index;
            spriteBatch.Draw(GamePlay.Instance._animation_assets[sprite_index], position, new Rectangle?(GamePlay._sprites[_image_name]._source), _color, GamePlay._sprites[_image_name].angle + rotation, center, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Counterpart of Update(int) for GamePlay.Instance._xml_animations_to_complete. It always
        /// plays once, with no looping option, and removes the entry at remove on the call after
        /// the last frame.
        /// </summary>
        internal void UpdateForComplete(int remove)
        {
            if (delay < maxdelay)
            {
                delay++;
            }
            else
            {
                delay = 0;
                if (index < maxIndex)
                {
                    index++;
                }
                else
                {
                    // A finished broke_egg2_0 hands a Chicken to the collect list when
                    // ResourcesToCollect reports an index. Otherwise it starts a particle effect
                    // at the same spot.
                    if (Animation_name == "broke_egg2_0")
                    {
                        int target_index = -1;
                        if (GamePlay.Instance.ResourcesToCollect("Chicken", out target_index))
                        {
                            GamePlay.Instance._listOfCollect.Add(new Collect(position,
                                 target_index, 13, "Chicken", 1, 0));
                        }
                        else
                        {
                            GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("Chicken", position));
                        }
                    }
                    GamePlay.Instance._xml_animations_to_complete.RemoveAt(remove);
                }
            }
        }
    }
}
