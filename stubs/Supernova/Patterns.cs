// Stand-in for Supernova.Particles2D emission patterns: where a new particle is placed around the emit position.
using System;
using Microsoft.Xna.Framework;

namespace Supernova.Particles2D.Patterns
{
    public class CircleEmissionPattern : IEmissionPattern
    {
        float radius;

        public CircleEmissionPattern(float radius)
        {
            this.radius = radius;
        }

        public Vector2 CalculateParticlePosition(Random random, Vector2 center)
        {
            float angle = (float)(random.NextDouble() * MathHelper.TwoPi);
            float distance = radius * (float)Math.Sqrt(random.NextDouble());
            return center + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * distance;
        }
    }

    public class RectangleEmissionPattern : IEmissionPattern
    {
        float width, height;

        public RectangleEmissionPattern(float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        public Vector2 CalculateParticlePosition(Random random, Vector2 center)
        {
            return center + new Vector2(((float)random.NextDouble() - 0.5f) * width, ((float)random.NextDouble() - 0.5f) * height);
        }
    }
}
