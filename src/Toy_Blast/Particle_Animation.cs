/*
 * Runs a small burst of particles around a fixed position. GenerateNewParticle builds one with a
 * random direction, spin and lifetime. Update advances every particle and drops those whose TTL
 * has run out. Draw hands each particle the sprite batch with no extra offset.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Shared;
using Microsoft.Xna.Framework.Media;
using MonoGame.Extended.BitmapFonts;

namespace Toy_Blast
{
    class Particle_Animation : StaticThing
    {
        public Vector2 position;
        List<Particle> _listOfStars;
        int maxTTL = 30;
        int listIndex;
        public float scale;
        public Color color = Color.White;
        float bubbleScale;

        int maxDelay;
        int delay = 0;
        public Particle_Animation(Vector2 position) {
            this.position = position;
            _listOfStars = new List<Particle>();

        }

        public void Update(int index) {

            // After RemoveAt the following particles shift down one slot, so i is stepped back to
            // visit the particle that moved into slot i.
            for (int i = 0; i < _listOfStars.Count; i++)
            {
                _listOfStars[i].Update();

                if (_listOfStars[i].TTL <= 0)
                {
                    _listOfStars.RemoveAt(i);
                    i--;
                }
            }
        }
            
        /// <summary>
        /// Each velocity component is uniform in [-2.5, 2.5) pixels per frame, and spin is uniform
        /// in [-0.1, 0.1) per frame. Next(10, maxTTL) excludes the upper bound, so with maxTTL 30 a
        /// particle lives 10 to 29 frames. New particles start at this animation's position and
        /// color.
        /// </summary>
        private Particle GenerateNewParticle(Rectangle _texture)
        {
            Vector2 velocity = Vector2(2.5f * (float)(MainPage.ran.NextDouble() *2 -1), 2.5f * (float)(MainPage.ran.NextDouble() * 2 - 1));
            float angle = 0;
            float angularVelocity = 0.1f * (float)(MainPage.ran.NextDouble() * 2 - 1);
            float size = 0.2f;
            int ttl = MainPage.ran.Next(10, maxTTL);

            return new Particle(_texture, position, velocity, angle, angularVelocity, color, size, ttl);
        }
        public void Draw(SpriteBatch spriteBatch) {
            for (int i = 0; i < _listOfStars.Count; i++)
            {
                
                _listOfStars[i].Draw(spriteBatch,Vector2(0,0));
            }
        }

        /// <summary>
        /// Gives white for every index.
        /// </summary>
        public Color ReturnColor(int index)
        {

            return Color.White;
        }
    }
}
