/*
 * Animates reward coins flying to the coin counter over a dimmed screen. Initialize creates the
 * coins at screen centre and starts staggered tweens that pulse their scale and move them to (47,
 * 744). Update removes each coin that has reached that point, plays a coin sound and adds it to
 * the shown total. Draw shows the overlay, a spinning backdrop, the counter and the coins, but
 * only while coins remain. All three calls must receive the same ScreenManager, whose tweenManager
 * drives the motion.
 */
using System.Collections.Generic;
using TweenAccesors;
using Microsoft.Xna.Framework.Graphics;
using TweenEngine;
using Toy_Blast;
using Microsoft.Xna.Framework;
using MonoGame.Extended.BitmapFonts;

namespace Shared
{
    public class Coin : StaticThing
    {
        List<TweenTexture2D> _coins = new List<TweenTexture2D>();
        private int coinCount;
        private float rotate;
        public Coin()
        {

        }

        public void Initialize(int number_of_coins , ScreenManager screenManager)
        {
            // The counter starts below MainPage.TotalCoins by the number of coins and rises as
            // each one lands, so it ends equal to TotalCoins. For example, a total of 105 with 5
            // coins shows 100, then 105.
            coinCount = MainPage.TotalCoins - number_of_coins;
            _coins.Clear();
            for (int i = 0; i < number_of_coins; ++i)
            {
                _coins.Add(new TweenTexture2D(GamePlay.Instance._assets[3], new Vector2(screenManager.device_width / 2, screenManager.device_height / 2), new Vector2(0.85f, 0.85f), 0, Color.White));
            }

            // Each coin starts 0.2 s after the one before it. Its scale rises to 1.2 over 0.5 s
            // and returns to 1 over 1 s, while it moves for 1.5 s, so both tweens finish together.
            float delay = 0f;
            for (int i = 0; i < _coins.Count; ++i)
            {
                Timeline.createParallel()
                    .beginParallel()
                        .beginSequence()
                            .push(Tween.to(_coins[i], TweenType.scale, 0.5f).target(1.2f, 1.2f).ease(TweenEquations.easeNone))
                            .push(Tween.to(_coins[i], TweenType.scale, 1f).target(1f, 1f).ease(TweenEquations.easeNone))
                        .end()
                        .push(Tween.to(_coins[i], TweenType.position, 1.5f).target(47, 744).ease(TweenEquations.easeInBack))
                    .end()
                    .Delay(delay)
                    .start(screenManager.tweenManager);
                delay += 0.2f;
            }
        }

        public void Update(ScreenManager screenManager)
        {
            if (_coins.Count > 0)
            {   
                for (int i = 0; i < _coins.Count; ++i)
                {
                    // Arrival is detected by an exact match with the tween target. i is stepped
                    // back after RemoveAt so that the coin shifted into this slot is not skipped.
                    if (_coins[i].getPosition() == new Vector2(47, 744))
                    {
                        GameSummary.Instance._coin_sound.PlaySound();
                        coinCount += 1;
                        screenManager.tweenManager.killTarget(_coins[i]);
                        _coins.RemoveAt(i);
                        i -= 1;
                    }
                }
                // The backdrop turns one degree per update and wraps at 360; it turns only while
                // coins remain.
                rotate += 1;
                rotate %= 360;
            }
        }

        /// <summary>
        /// Draws a 70% black overlay, then the coin_back backdrop at three times its size rotating
        /// about its centre, then the coin icon and counter, and finally each coin centred on its
        /// tween position and scale.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch,BitmapFont Bitmap_Font,ScreenManager screenManager)
        {
            if (_coins.Count > 0)
            {
                spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, screenManager.device_width, screenManager.device_height), Color.Black * 0.7f);
                spriteBatch.Draw(screenManager.coin_back, new Vector2(screenManager.device_width / 2, screenManager.device_height / 2), null, Color.White, MathHelper.ToRadians(rotate), new Vector2(screenManager.coin_back.Width / 2, screenManager.coin_back.Height / 2), 3, SpriteEffects.None, 0);
                spriteBatch.Draw(GamePlay.Instance._assets[2], new Vector2(10, 710), Color.White);
                spriteBatch.DrawString(Bitmap_Font, ""+coinCount, new Vector2(85, 732), GamePlay.Instance.ColorUpdate(255, 247, 214, 255), 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0f);

                for (int i = 0; i < _coins.Count; ++i)
                {
                    spriteBatch.Draw(_coins[i]._image, _coins[i].getPosition(), null, _coins[i].getColor(), 0, new Vector2(_coins[i]._image.Width / 2, _coins[i]._image.Height / 2), _coins[i].getScale(), SpriteEffects.None, 0);
                }
            }
        }
    }


}
