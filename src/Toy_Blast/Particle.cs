/*
 * Holds the state of one particle that moves a step per Update call, keeping its own position,
 * spin, colour, size and remaining lifetime.
 */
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
using Microsoft.AppCenter.Crashes;

namespace Toy_Blast
{
    public class Particle : StaticThing
    {
        /// <summary>
        /// Opacity starts at 1 and falls by 0.02 per Update, reaching 0 after 50 updates and going
        /// negative after that; nothing here clamps it.
        /// </summary>
        public float transparency;
        public Rectangle Texture { get; set; }
        public Vector2 Position { get; set; }
        public Vector2 Velocity { get; set; }
        public float Angle { get; set; }
        public float AngularVelocity { get; set; }
        public Color Color { get; set; }
        public float Size { get; set; }
        /// <summary>
        /// Remaining lifetime counted in Update calls; Particle_Animation drops the particle once
        /// this reaches 0.
        /// </summary>
        public int TTL { get; set; }

        public Particle(Rectangle texture, Vector2 position, Vector2 velocity,
                        float angle, float angularVelocity, Color color,
                        float size, int ttl)
        {
            Texture = texture;
            Position = position;
            Velocity = velocity;
            Angle = angle;
            AngularVelocity = angularVelocity;
            Color = color;
            Size = size;
            TTL = ttl;
            transparency = 1;
        }

        /// <summary>
        /// Advances one frame with constant velocity and spin, with no drag or gravity. A particle
        /// created with ttl 30 has transparency 0.4 when its TTL hits 0.
        /// </summary>
        public void Update()
        {
            TTL--;
            Position += Velocity;
            Angle += AngularVelocity;
            transparency -= 0.02f;
        }

        public void Draw(SpriteBatch spriteBatch,Vector2 extraPosition)
        {
        }
    }
}
