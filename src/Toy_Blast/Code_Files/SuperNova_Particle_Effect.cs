/*
 * Builds 2D particle bursts for the board with the Supernova.Particles2D factory. It picks
 * particle count, speed, scale, emission pattern, textures and gravity from a tile value, an
 * effect number or an effect name. Grid constructors turn a row and column into the centre of that
 * cell using leftGap, upperGap, imageWidth and imageHeight from GamePlay, while the other
 * constructors take a pixel position directly. Textures come from the shared Instance._particle
 * collection by index. Once built, an effect is driven each frame either by an Update overload,
 * which emits once and then only advances particles, or by ContinuousUpdate, which emits on every
 * call, and Draw renders what is alive. Some tile values build no particle effect here and only
 * queue a Spine animation or a second effect on shared lists, so every update and draw method
 * checks for a null _particleEffect.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Supernova.Particles2D;
using Supernova.Particles2D.Modifiers.Alpha;
using Supernova.Particles2D.Modifiers.Movement.Gravity;
using Supernova.Particles2D.Patterns;
using System;
using static Toy_Blast.GamePlay;

namespace Toy_Blast.Code_Files
{
    class SuperNova_Particle_Effect:Shared.StaticThing
    {
        /// <summary>
        /// The configured library effect. It stays null when a constructor's switch matches no case
        /// or when the case only queues something else.
        /// </summary>
        ParticleEffect2D _particleEffect;
        /// <summary>
        /// Pixel point used by both Update overloads and by the parameterless ContinuousUpdate when
        /// they emit.
        /// </summary>
        Vector2 _emit_position;
        /// <summary>
        /// is_emitted limits the Update overloads to a single Emit on their first call.
        /// is_random_color is passed to that Emit and is set true only by the "collect" and "tick"
        /// effects.
        /// </summary>
        bool is_emitted = false, is_random_color = false;

        /// <summary>
        /// Builds the break effect for a board tile whose type string is matrix_value, placed at
        /// grid cell (row, col).
        /// </summary>
        public SuperNova_Particle_Effect(string matrix_value, int row, int col, bool auto_trigger = false)
        {
            // Default texture for the cases that add tex. Cases that list their own textures do
            // not use it.
            Texture2D tex = Instance.screenManager.blank;
            // Centre of the cell, half a cell past its top-left corner. With leftGap 20 and
            // imageWidth 80, col 2 gives x = 20 + 160 + 40 = 220, and y is built the same way from
            // row.
            _emit_position = new Vector2(leftGap + (col * imageWidth) + imageWidth / 2,
            upperGap + (row * imageHeight) + (imageHeight / 2));


            // Most cases return straight after building their effect. Pig cases break instead,
            // which ends the same way because nothing follows the switch. A value matching no case
            // leaves _particleEffect null.
            switch (matrix_value)
            {
                case "Move_Block_Crystal1":
                case "Move_Block_Crystal2":
                case "Move_Block_Crystal3":
                case "Move_Block_Crystal4":
                case "Move_Block_Crystal5":
                case "Move_Block_Crystal6":
                case "Move_Block1":
                case "Move_Block2":
                case "Move_Block3":
                case "Move_Block4":
                case "Move_Block5":
                case "Move_Block6":

                    // The trailing character picks the colour, so "Move_Block_Crystal4" gives
                    // index 4. Only that last character is read, so the suffix must be a single
                    // digit.
                    int index = Convert.ToInt32(matrix_value[matrix_value.Length - 1].ToString());
                    // These blocks show a Spine animation instead of particles. It is appended to
                    // the shared list and then configured through the list's last element, so the
                    // Add must come first.
                    Instance._listOfSpineAnimations.Add(new SpineAnimation(new Vector2(leftGap + (col * imageWidth) + imageWidth / 2,
                    upperGap + (row * imageHeight) + (imageHeight / 2)), "biscuits_effect","burst",false));
                    // index - 1 turns the 1-based suffix into a 0-based slot of
                    // _spine_COlor_Index.
                    Instance._listOfSpineAnimations[Instance._listOfSpineAnimations.Count - 1].SetAnimation(Instance._spine_COlor_Index[index
                        - 1],false);
                    Instance._listOfSpineAnimations[Instance._listOfSpineAnimations.Count - 1].SetAnimationStartTime(0.15f,0.6f,0);
                    // Returning here leaves _particleEffect null. This object then draws nothing,
                    // and Update(GameTime, int) removes it on its first call.
                    return;
                case "Bubble":
                    tex = Instance._particle[6];
                    // The emit amount equals the first Initialize argument, so the single Emit in
                    // Update produces the whole burst. The negative y gravity pulls these
                    // particles up the screen, unlike the other cases.
                    _particleEffect = ParticleEffect2DFactory.Initialize(20, 2000)
                    .SetMaxParticleSpeed(2f)
                    .SetScaleRange(new Point(10, 25))
                    .SetEmitAmount(20)
                    .SetEmissionPattern(new CircleEmissionPattern(5f))
                    .AddTexture(tex)
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, -9.8f) })
                    .Create();
                    return;
                case "Fixed_Brick_Block1":
                case "Fixed_Brick_Block2":
                case "Fixed_Brick_Block3":
                case "Fixed_Brick_Block4":
                case "Fixed_Brick_Block5":
                case "Fixed_Brick_Block6":
                    // The texture index is 17 plus the trailing digit, so Fixed_Brick_Block1 uses
                    // _particle[18] and Fixed_Brick_Block6 uses _particle[23].
                    tex = Instance._particle[(17 + Convert.ToInt32(matrix_value[matrix_value.Length - 1].ToString()))];
                    _particleEffect = ParticleEffect2DFactory.Initialize(10, 1000)
                    .SetMaxParticleSpeed(5f)
                    .SetScaleRange(new Point(35, 40))
                    .SetEmitAmount(10)
                    .SetEmissionPattern(new CircleEmissionPattern(5f))
                    .AddTexture(tex)
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                    .Create();
                    return;
                //if original brick break and spread small parties
                case "Fixed_Brick":
                    // Five textures are added for five emitted pieces. IsRandomTexture(false) is
                    // set after the textures, turning off random texture choice.
                    _particleEffect = ParticleEffect2DFactory.Initialize(5, 1000)
                    .SetMaxParticleSpeed(10f)
                    .SetScaleRange(new Point(80, 85))
                    .SetEmitAmount(5)
                    .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                    .AddTexture(Instance._particle[43])
                    .AddTexture(Instance._particle[44])
                    .AddTexture(Instance._particle[45])
                    .AddTexture(Instance._particle[46])
                    .AddTexture(Instance._particle[47]).IsRandomTexture(false)
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                    .Create();
                    return;
                case "Move_Easter_Egg":
                    // Eight texture entries, some of them repeated, are listed for an emit amount
                    // of eight, with random choice turned off.
                    _particleEffect = ParticleEffect2DFactory.Initialize(8, 1000)
                    .SetMaxParticleSpeed(5f)
                    .SetScaleRange(new Point(80, 85))
                    .SetEmitAmount(8)
                    .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                    .AddTexture(Instance._particle[48])
                    .AddTexture(Instance._particle[49])
                    .AddTexture(Instance._particle[50])
                    .AddTexture(Instance._particle[51])
                    .AddTexture(Instance._particle[50])
                    .AddTexture(Instance._particle[48])
                    .AddTexture(Instance._particle[50])
                    .AddTexture(Instance._particle[51])
                    .IsRandomTexture(false)
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                    .Create();
                    return;
                case "Move_Chocolate_Egg":
                case "Fixed_Gum":
                case "Move_Ufo_Two":
                case "Chocolate":
                    tex = Instance._particle[6];
                    // Four tile types share this burst of 30 particles, drawn from _particle[7]
                    // and _particle[8].
                    _particleEffect = ParticleEffect2DFactory.Initialize(30, 1000)
                    .SetMaxParticleSpeed(5f)
                    .SetScaleRange(new Point(20, 22))
                    .SetEmitAmount(30)
                    .SetEmissionPattern(new CircleEmissionPattern(5f))
                    .AddTexture(Instance._particle[7])
                    .AddTexture(Instance._particle[8])
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                    .Create();
                    return;
                case "Move_Pig_Bank":
                    tex = Instance._particle[10];
                    // A single particle with scale range 0 to 1 and a second Initialize argument
                    // of 1. The visible pieces come from the grid effect queued just below.
                    _particleEffect = ParticleEffect2DFactory.Initialize(1, 1)
                    .SetMaxParticleSpeed(1f)
                    .SetScaleRange(new Point(0, 1))
                    .SetEmitAmount(1)
                    .SetEmissionPattern(new CircleEmissionPattern(5f))
                    .AddTexture(tex)
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                    .Create();
                    // Queues a separate effect with effect_number 1 at the same cell, using five
                    // texture indices. It goes on Instance._supernova_particle_effects, so that
                    // list's owner updates and draws it.
                    Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, row, col, 118, 116, 117, 118, 117));
                    break;
                case "Move_Thief_Pig":
                    tex = Instance._particle[10];
                    _particleEffect = ParticleEffect2DFactory.Initialize(1, 1)
                    .SetMaxParticleSpeed(1f)
                    .SetScaleRange(new Point(0, 1))
                    .SetEmitAmount(1)
                    .SetEmissionPattern(new CircleEmissionPattern(5f))
                    .AddTexture(tex)
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                    .Create();
                    // Same pattern as Move_Pig_Bank, with a different list of texture indices.
                    Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, row, col, 1, 2, 3, 5, 1));
                    break;
                case "Fixed_Metal":
                    // The brick sound plays as soon as the effect is constructed, before any
                    // Update emits it.
                    Instance.brick.PlaySound();
                    _particleEffect = ParticleEffect2DFactory.Initialize(6, 1000)
                    .SetMaxParticleSpeed(10f)
                    .SetScaleRange(new Point(80, 85))
                    .SetEmitAmount(6)
                    .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                    .AddTexture(Instance._particle[121])
                    .AddTexture(Instance._particle[120])
                    .AddTexture(Instance._particle[119])
                    .AddTexture(Instance._particle[121])
                    .AddTexture(Instance._particle[119])
                    .AddTexture(Instance._particle[121]).IsRandomTexture(false)
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                    .Create();
                    return;
                case "Fixed_Ice":
                    // Gravity of 5 is half the 10 used by most cases, so these pieces fall more
                    // slowly.
                    _particleEffect = ParticleEffect2DFactory.Initialize(5, 1000)
                    .SetMaxParticleSpeed(5f)
                    .SetScaleRange(new Point(40, 45))
                    .SetEmitAmount(5)
                    .SetEmissionPattern(new CircleEmissionPattern(5f))
                    .AddTexture(Instance._particle[11])
                    .AddTexture(Instance._particle[12])
                    .AddTexture(Instance._particle[13])
                    .AddTexture(Instance._particle[14])
                    .AddTexture(Instance._particle[15]).IsRandomTexture(false)
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 5f) })
                    .Create();
                    return;
                //if hat break only one part
                case "Move_Hat1":
                case "Move_Hat2":
                case "Move_Hat3":
                case "Move_Hat4":
                case "Move_Hat5":
                case "Move_Hat6":
                    // Converts the trailing digit to a 0-based hat number. Each hat owns two
                    // consecutive textures, so Move_Hat1 uses 25 and 26 and Move_Hat3 uses 29 and
                    // 30.
                    int hat_num = Convert.ToInt32(matrix_value[matrix_value.Length - 1].ToString()) - 1;
                    _particleEffect = ParticleEffect2DFactory.Initialize(12, 1000)
                    .SetMaxParticleSpeed(7f)
                    .SetScaleRange(new Point(60, 62))
                    .SetEmitAmount(12)
                    .SetEmissionPattern(new CircleEmissionPattern(8f))
                    .AddTexture(Instance._particle[25 + (hat_num * 2)])
                    .AddTexture(Instance._particle[26 + (hat_num * 2)])
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                    .Create();
                    return;
            }
        }

        /// <summary>
        /// Builds a burst at grid cell (row, col) from any list of texture indices. The particle
        /// count and emit amount both equal the number of indices given. An effect_number outside 0
        /// to 3 leaves _particleEffect null.
        /// </summary>
        public SuperNova_Particle_Effect(int effect_number, int row, int col, params int[] _textures)
        {
            _emit_position = new Vector2(leftGap + (col * imageWidth) + imageWidth / 2,
            upperGap + (row * imageHeight) + (imageHeight / 2));
            // With no indices, length is 0 and zero is passed as both the Initialize count and the
            // emit amount.
            int length = _textures.Length;
            Texture2D[] Tex = new Texture2D[length];

            for (int i = 0; i < length; i++)
            {
                // Each index is looked up in the shared particle textures, in the order the caller
                // gave them.
                Tex[i] = Instance._particle[_textures[i]];
            }

            // The four cases differ only in maximum speed (10 or 5) and scale range (80–85,
            // 120–125 or 60–65). Pattern, gravity and fading are the same in all of them.
            switch (effect_number)
            {
                //if diamond break and emit small parties
                case 0:
                    _particleEffect = ParticleEffect2DFactory.Initialize(length, 1000)
                .SetMaxParticleSpeed(10f)
                .SetScaleRange(new Point(80, 85))
                .SetEmitAmount(length)
                .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                .AddTexture(Tex)
                .IsRandomTexture(false)
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    break;
                //if factory break and generate at new place bigger maddish parties
                case 1:
                    _particleEffect = ParticleEffect2DFactory.Initialize(length, 1000)
                .SetMaxParticleSpeed(5f)
                .SetScaleRange(new Point(80, 85))
                .SetEmitAmount(length)
                .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                .AddTexture(Tex)
                .IsRandomTexture(false)
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    break;
                //if cloud pig break and emit biggish likely light
                case 2:
                    _particleEffect = ParticleEffect2DFactory.Initialize(length, 1000)
                .SetMaxParticleSpeed(10f)
                .SetScaleRange(new Point(120, 125))
                .SetEmitAmount(length)
                .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                .AddTexture(Tex)
                .IsRandomTexture(false)
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    break;
                //if matchstick or match boxbreak or duck egg
                case 3:
                    _particleEffect = ParticleEffect2DFactory.Initialize(length, 1000)
                .SetMaxParticleSpeed(10f)
                .SetScaleRange(new Point(60, 65))
                .SetEmitAmount(length)
                .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                .AddTexture(Tex)
                .IsRandomTexture(false)
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    break;
            }
        }
        /// <summary>
        /// Same texture-list burst as the grid constructor, but at a given pixel position. Effect
        /// numbers other than 0, 1 and 2 leave _particleEffect null.
        /// </summary>
        public SuperNova_Particle_Effect(int effect_number, Vector2 position, params int[] _textures)
        {
            _emit_position = position;
            int length = _textures.Length;
            Texture2D[] Tex = new Texture2D[length];

            for (int i = 0; i < length; i++)
            {
                Tex[i] = Instance._particle[_textures[i]];
            }
            // The cases use the same settings as cases 0, 1 and 2 of the grid constructor. Their
            // order does not matter because each ends with break.
            switch (effect_number)
            {
                case 0:
                    _particleEffect = ParticleEffect2DFactory.Initialize(length, 1000)
                .SetMaxParticleSpeed(10f)
                .SetScaleRange(new Point(80, 85))
                .SetEmitAmount(length)
                .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                .AddTexture(Tex)
                .IsRandomTexture(false)
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    break;
                case 2:
                    _particleEffect = ParticleEffect2DFactory.Initialize(length, 1000)
                .SetMaxParticleSpeed(10f)
                .SetScaleRange(new Point(120, 125))
                .SetEmitAmount(length)
                .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                .AddTexture(Tex)
                .IsRandomTexture(false)
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    break;
                case 1:
                    _particleEffect = ParticleEffect2DFactory.Initialize(length, 1000)
                .SetMaxParticleSpeed(5f)
                .SetScaleRange(new Point(80, 85))
                .SetEmitAmount(length)
                .SetEmissionPattern(new RectangleEmissionPattern(5, 5))
                .AddTexture(Tex)
                .IsRandomTexture(false)
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    break;
            }
        }

        /// <summary>
        /// Builds named effects at a pixel position. An unknown name leaves _particleEffect null.
        /// </summary>
        public SuperNova_Particle_Effect(string effect_name, Vector2 _position)
        {
            Texture2D tex = Instance.screenManager.blank;
            _emit_position = _position;
            // Reset here. Only "collect" and "tick" turn it on, after their effect is built.
            is_random_color = false;
            switch (effect_name)
            {
                case "Star":
                    // Uses the blank texture. Besides the slight downward pull, it adds a
                    // GravityPoint centred on the emit position.
                    _particleEffect = ParticleEffect2DFactory.Initialize(40, 1000)
                    .SetMaxParticleSpeed(2.5f)
                    .SetScaleRange(new Point(5, 12))
                    .SetEmitAmount(40)
                    .SetEmissionPattern(new CircleEmissionPattern(20f))
                    .AddTexture(tex)
                    .AddModifier(new AlphaAgeTransform())
                    .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 2) })
                    .AddModifier(new GravityPoint() { Strength = 9.8f, Radius = 5f, Position = _position })
                    .Create();
                    return;
                case "collect":
                    tex = Instance._particle[9];
                    // Random texture choice among five entries, one of them listed twice, together
                    // with the same GravityPoint as "Star".
                    _particleEffect = ParticleEffect2DFactory.Initialize(40, 1000)
                   .SetMaxParticleSpeed(2.5f)
                   .SetScaleRange(new Point(30, 40))
                   .SetEmitAmount(40)
                   .SetEmissionPattern(new CircleEmissionPattern(20f))
                   .AddTexture(Instance._particle[151])
                   .AddTexture(Instance._particle[150])
                   .AddTexture(Instance._particle[149])
                   .AddTexture(Instance._particle[148])
                   .AddTexture(Instance._particle[149]).IsRandomTexture(true)
                   .AddModifier(new AlphaAgeTransform())
                   .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 2) })
                   .AddModifier(new GravityPoint() { Strength = 9.8f, Radius = 5f, Position = _position })
                   .Create();
                    // Read only by the Update overloads when they emit. ContinuousUpdate always
                    // passes false.
                    is_random_color = true;
                    return;
                case "tick":
                    // Same textures as "collect" but with twice the speed, stronger downward
                    // gravity and no GravityPoint.
                    _particleEffect = ParticleEffect2DFactory.Initialize(40, 1000)
                  .SetMaxParticleSpeed(5f)
                  .SetScaleRange(new Point(30, 40))
                  .SetEmitAmount(40)
                  .SetEmissionPattern(new CircleEmissionPattern(20f))
                  .AddTexture(Instance._particle[151])
                  .AddTexture(Instance._particle[150])
                  .AddTexture(Instance._particle[149])
                  .AddTexture(Instance._particle[148])
                  .AddTexture(Instance._particle[149]).IsRandomTexture(true)
                  .AddModifier(new AlphaAgeTransform())
                  .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                  .Create();
                    is_random_color = true;
                    return;
                case "game_star":
                    // Takes its only texture from Shared.LevelPage.star[0] rather than from the
                    // particle collection.
                    _particleEffect = ParticleEffect2DFactory.Initialize(30, 1000)
              .SetMaxParticleSpeed(5f)
              .SetScaleRange(new Point(2, 10))
              .SetEmitAmount(30)
              .SetEmissionPattern(new CircleEmissionPattern(5f))
              .AddTexture(Shared.LevelPage.star[0])
              .AddModifier(new AlphaAgeTransform())
              .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
              .Create();
                    return;
                case "Chicken":
                    _particleEffect = ParticleEffect2DFactory.Initialize(10, 1000)
                .SetMaxParticleSpeed(5f)
                .SetScaleRange(new Point(75, 80))
                .SetEmitAmount(10)
                .SetEmissionPattern(new CircleEmissionPattern(10f))
                .AddTexture(Instance._particle[37])
                .AddTexture(Instance._particle[38])
                .AddTexture(Instance._particle[39])
                .AddTexture(Instance._particle[40])
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    return;
                case "bomb_rope":
                    // Unlike the one-shot cases, the first Initialize argument (100) is larger
                    // than the emit amount (10), and the second argument is 100 instead of 1000.
                    _particleEffect = ParticleEffect2DFactory.Initialize(100, 100)
                .SetMaxParticleSpeed(5f)
                .SetScaleRange(new Point(15, 20))
                .SetEmitAmount(10)
                .SetEmissionPattern(new CircleEmissionPattern(5f))
                .AddTexture(Instance._particle[17])
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    return;
                case "Move_Beach":
                    // Reuses the four textures of the Fixed_Ice burst at a much smaller scale of 2
                    // to 10.
                    _particleEffect = ParticleEffect2DFactory.Initialize(5, 1000)
                .SetMaxParticleSpeed(2f)
                .SetScaleRange(new Point(2, 10))
                .SetEmitAmount(5)
                .SetEmissionPattern(new CircleEmissionPattern(10f))
                .AddTexture(Instance._particle[11])
                .AddTexture(Instance._particle[12])
                .AddTexture(Instance._particle[13])
                .AddTexture(Instance._particle[14])
                .AddModifier(new AlphaAgeTransform())
                .AddModifier(new DirectionalPull { Gravity = new Vector2(0, 10f) })
                .Create();
                    return;
            }
        }
        /// <summary>
        /// One-shot driver. It emits the whole burst at _emit_position on the first call, then
        /// advances particles using total milliseconds and elapsed seconds. It returns true once
        /// none are active so the caller can drop it, and a null effect returns false on every
        /// call.
        /// </summary>
        public bool Update(GameTime gameTime)
        {
            if (_particleEffect != null)
            {
                if (!is_emitted)
                {
                    is_emitted = true;
                    _particleEffect.Emit((float)gameTime.TotalGameTime.TotalMilliseconds, _emit_position, is_random_color);
                }
                _particleEffect.Update((float)gameTime.TotalGameTime.TotalMilliseconds,
            (float)gameTime.ElapsedGameTime.TotalSeconds);
                // Checked after the update, so the emitting call also advances particles before
                // they are counted. True comes only once every emitted particle has expired.
                if (_particleEffect.ActiveParticleCount == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same flow as the bool overload, but the effect removes itself from
        /// Instance._supernova_particle_effects at index remove instead of returning a flag.
        /// Callers pass this object's current index in that list, and after a removal every later
        /// entry shifts down by one.
        /// </summary>
        public void Update(GameTime gameTime, int remove)
        {
            // A null effect has nothing to emit or draw, so the else branch removes it on its
            // first call.
            if (_particleEffect != null)
            {
                if (!is_emitted)
                {
                    is_emitted = true;
                    _particleEffect.Emit((float)gameTime.TotalGameTime.TotalMilliseconds, _emit_position, is_random_color);
                }
                _particleEffect.Update((float)gameTime.TotalGameTime.TotalMilliseconds,
            (float)gameTime.ElapsedGameTime.TotalSeconds);
                if (_particleEffect.ActiveParticleCount == 0)
                {
                    Instance._supernova_particle_effects.RemoveAt(remove);
                }
            }
            else { Instance._supernova_particle_effects.RemoveAt(remove); }
        }
        /// <summary>
        /// Emits a fresh burst at the given position on every call, then advances all particles.
        /// The parameter hides the field, so the stored position is unchanged, and is_emitted and
        /// is_random_color are not used.
        /// </summary>
        public void ContinuousUpdate(GameTime gameTime, Vector2 _emit_position)
        {
            // Does nothing when no effect was built or when gameTime is null.
            if (_particleEffect != null && gameTime!=null)
            {
                _particleEffect.Emit((float)gameTime.TotalGameTime.TotalMilliseconds, _emit_position, false);
                _particleEffect.Update((float)gameTime.TotalGameTime.TotalMilliseconds,
            (float)gameTime.ElapsedGameTime.TotalSeconds);
            }
        }
        /// <summary>
        /// Same continuous emission, but at the position stored by the constructor.
        /// </summary>
        public void ContinuousUpdate(GameTime gameTime)
        {
            if (_particleEffect != null && gameTime != null)
            {
                _particleEffect.Emit((float)gameTime.TotalGameTime.TotalMilliseconds, _emit_position, false);
                _particleEffect.Update((float)gameTime.TotalGameTime.TotalMilliseconds,
            (float)gameTime.ElapsedGameTime.TotalSeconds);
            }
        }
        /// <summary>
        /// Draws the live particles. A null effect draws nothing.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (_particleEffect != null)
            {
                _particleEffect.Draw(spriteBatch);
            }

        }
        /// <summary>
        /// Passes an extra position to the library's Draw overload, which decides how it is
        /// combined with the particle positions.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            if (_particleEffect != null)
            {
                _particleEffect.Draw(spriteBatch, position);
            }

        }

    }
}
