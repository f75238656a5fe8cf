// Stand-in for Supernova.Particles2D modifiers: fade with age, a constant pull, and a pull towards a point.
using Microsoft.Xna.Framework;

namespace Supernova.Particles2D.Modifiers.Alpha
{
    public class AlphaAgeTransform : IModifier
    {
        public void Update(Particle2D particle, float elapsedSeconds)
        {
            particle.Alpha = 1f - particle.Age;
        }
    }
}

namespace Supernova.Particles2D.Modifiers.Movement.Gravity
{
    // Gravity is added to the velocity each second.
    public class DirectionalPull : IModifier
    {
        public Vector2 Gravity;

        public void Update(Particle2D particle, float elapsedSeconds)
        {
            particle.Velocity += Gravity * elapsedSeconds;
        }
    }

    // Particles farther than Radius from Position are pulled towards it by Strength per second.
    public class GravityPoint : IModifier
    {
        public Vector2 Position;
        public float Radius;
        public float Strength;

        public void Update(Particle2D particle, float elapsedSeconds)
        {
            Vector2 distance = Position - particle.Position;
            if (distance.Length() > Radius)
                particle.Velocity += Vector2.Normalize(distance) * Strength * elapsedSeconds;
        }
    }
}
