// Stand-in for the Supernova.Particles2D particle library: an effect built by ParticleEffect2DFactory emits a burst
// of particles placed by an emission pattern, moves them (speeds in pixels per 1/60 s), lets modifiers act on them
// and removes each one when its lifespan (ms) is over. Scale range values are percent of the texture size.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Supernova.Particles2D
{
    public class Particle2D
    {
        public Vector2 Position;
        public Vector2 Velocity;
        public float Scale;
        public float Alpha = 1;
        public Color Color;
        public Texture2D Texture;
        public float InceptionTime;
        public float Age;           // 0 at emission, 1 at the end of the lifespan
    }

    public interface IEmissionPattern
    {
        Vector2 CalculateParticlePosition(Random random, Vector2 center);
    }

    public interface IModifier
    {
        void Update(Particle2D particle, float elapsedSeconds);
    }

    public class ParticleEffect2D
    {
        static Random random = new Random();

        internal int maxParticles, lifeSpan, emitAmount;
        internal float maxParticleSpeed;
        internal Point scaleRange;
        internal IEmissionPattern emissionPattern;
        internal List<Texture2D> textures = new List<Texture2D>();
        internal bool isRandomTexture;
        internal List<IModifier> modifiers = new List<IModifier>();

        List<Particle2D> particles = new List<Particle2D>();
        int nextTexture;

        public int ActiveParticleCount { get { return particles.Count; } }

        public void Emit(float totalMilliseconds, Vector2 position, bool randomColor)
        {
            for (int i = 0; i < emitAmount && particles.Count < maxParticles; i++)
            {
                Particle2D particle = new Particle2D();
                particle.Position = emissionPattern.CalculateParticlePosition(random, position);
                float angle = (float)(random.NextDouble() * MathHelper.TwoPi);
                float speed = (float)random.NextDouble() * maxParticleSpeed;
                particle.Velocity = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * speed;
                particle.Scale = (scaleRange.X + (float)random.NextDouble() * (scaleRange.Y - scaleRange.X)) / 100f;
                particle.Color = randomColor ? new Color(random.Next(256), random.Next(256), random.Next(256)) : Color.White;
                if (isRandomTexture)
                    particle.Texture = textures[random.Next(textures.Count)];
                else
                    particle.Texture = textures[nextTexture++ % textures.Count];
                particle.InceptionTime = totalMilliseconds;
                particles.Add(particle);
            }
        }

        public void Update(float totalMilliseconds, float elapsedSeconds)
        {
            for (int i = particles.Count - 1; i >= 0; i--)
            {
                Particle2D particle = particles[i];
                float age = totalMilliseconds - particle.InceptionTime;
                if (age >= lifeSpan)
                {
                    particles.RemoveAt(i);
                    continue;
                }
                particle.Age = age / lifeSpan;
                for (int j = 0; j < modifiers.Count; j++)
                    modifiers[j].Update(particle, elapsedSeconds);
                particle.Position += particle.Velocity * elapsedSeconds * 60f;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            Draw(spriteBatch, Vector2.Zero);
        }

        // position is added to every particle's position.
        public void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            for (int i = 0; i < particles.Count; i++)
            {
                Particle2D particle = particles[i];
                Vector2 origin = new Vector2(particle.Texture.Width / 2f, particle.Texture.Height / 2f);
                spriteBatch.Draw(particle.Texture, particle.Position + position, null, particle.Color * particle.Alpha, 0f, origin, particle.Scale, SpriteEffects.None, 0f);
            }
        }
    }

    public class ParticleEffect2DFactory
    {
        ParticleEffect2D effect = new ParticleEffect2D();

        public static ParticleEffect2DFactory Initialize(int maxParticles, int lifeSpanMs)
        {
            ParticleEffect2DFactory factory = new ParticleEffect2DFactory();
            factory.effect.maxParticles = maxParticles;
            factory.effect.lifeSpan = lifeSpanMs;
            // Textures are picked at random unless IsRandomTexture(false) asks for them in turn.
            factory.effect.isRandomTexture = true;
            return factory;
        }

        public ParticleEffect2DFactory SetMaxParticleSpeed(float speed)
        {
            effect.maxParticleSpeed = speed;
            return this;
        }

        public ParticleEffect2DFactory SetScaleRange(Point range)
        {
            effect.scaleRange = range;
            return this;
        }

        public ParticleEffect2DFactory SetEmitAmount(int amount)
        {
            effect.emitAmount = amount;
            return this;
        }

        public ParticleEffect2DFactory SetEmissionPattern(IEmissionPattern pattern)
        {
            effect.emissionPattern = pattern;
            return this;
        }

        public ParticleEffect2DFactory AddTexture(Texture2D texture)
        {
            effect.textures.Add(texture);
            return this;
        }

        public ParticleEffect2DFactory AddTexture(Texture2D[] textures)
        {
            effect.textures.AddRange(textures);
            return this;
        }

        public ParticleEffect2DFactory IsRandomTexture(bool isRandom)
        {
            effect.isRandomTexture = isRandom;
            return this;
        }

        public ParticleEffect2DFactory AddModifier(IModifier modifier)
        {
            effect.modifiers.Add(modifier);
            return this;
        }

        public ParticleEffect2D Create()
        {
            return effect;
        }
    }
}
