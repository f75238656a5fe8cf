/*
 * Animates a tick mark flying onto a goal icon in the HUD. The constructor plays a sound and
 * starts a tween sequence that first grows the tick to scale 3 in 0.6 s, then moves it to the icon
 * while shrinking it to 0.8 over another 0.6 s. The completion callback sets a flag; Update polls
 * that flag, then plays a second sound, starts a star spine effect at the tick and kills the
 * tick's tweens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using TweenAccesors;
using TweenEngine;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
    class Tick : Shared.StaticThing
    {

        #region Variables

        TweenTexture2D tick;
        OnComlpete comlpete;
        public int position;
        #endregion

        #region Constructor

        public Tick(int index)
        {
            position = index;
            Shared.AudioManager.PlaySound("ring");
            // End point is the target's HUD position from GamePlay.Instance._list_of_target,
            // shifted by (15, 15); index must therefore be valid in that list.
            Vector2 tick_final = GamePlay.Instance._list_of_target[index].position + new Vector2(15, 15);
            tick = new TweenTexture2D(GamePlay.Instance._assets[9], new Vector2(240, 400), new Vector2(0, 0), 0, Color.White);
            comlpete = new OnComlpete();

            Timeline.createSequence().
                   beginSequence().
                   push(Tween.to(tick, TweenType.scale, 0.6f).target(3, 3).ease(TweenEquations.easeNone)).

                   beginParallel().
                   push(Tween.to(tick, TweenType.position, 0.6f).target(tick_final.X, tick_final.Y).ease(TweenEquations.easeNone)).
                   push(Tween.to(tick, TweenType.scale, 0.6f).target(0.8f, 0.8f).ease(TweenEquations.easeNone)).
                   end().


                   end().start(Shared.ScreenManager._instance.tweenManager).setCallback(comlpete);
        }
        #endregion

        #region Methods

        public void Update(int indexToRemove)
        {
            if (comlpete.is_finished)
            {
                Shared.AudioManager.PlaySound("special");
                // Clearing the flag first makes the sound and effect fire only once per
                // completion, since Update keeps being called afterwards.
                comlpete.is_finished = false;

                // For Spine Animation.
                GamePlay.Instance._listOfSpineAnimations.Add(new SpineAnimation(tick.getPosition(), "star_effect", "star_effect", true));

                Shared.ScreenManager._instance.tweenManager.killTarget(tick);

            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The origin is the texture centre, so the tweened position is where the tick's middle
            // lands; the tweened scale is multiplied by the orientation scale.
            spriteBatch.Draw(tick._image, tick.getPosition(), null, tick.getColor(), tick.getRotation(), new Vector2(GamePlay.Instance._assets[9].Width / 2, GamePlay.Instance._assets[9].Height / 2), tick.getScale() * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0);
        }
        #endregion

    }
}
