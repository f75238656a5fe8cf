/*
 * Moves one piece of flying debris frame by frame. The constructor turns a launch angle in degrees
 * into small starting velocity components. Each Update adds spin and steps the position under
 * gravity, and Draw renders the named sprite from the atlas at the current position. A piece
 * removes itself from GamePlay's listOfProjectileStone once it falls to y 1000, so a loop that
 * calls Update over that list has to allow for the entry disappearing mid-loop.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast
{
    class ProjectileMotion
    {
        String tex;

        float power = 0.05f;
        Vector2 position;

        const double g = 50;
        int vel;
        float time;
        float angle;


        /// <summary>
        /// rotation builds up in degrees and is converted with ToRadians in Draw; rotate_sign sets
        /// the spin direction.
        /// </summary>
        float rotation, rotationSpeed;//in radians
        float x, y;//Position of vector
        public float currX, currY;
        double theta1;
        float Scale_x, Scale_y;
        float velocity_x, velocity_y;
        int counter;
        int textureIndex;
        int rotate_sign;

        public ProjectileMotion(String inTexture, float initialX, float initialY, int velocity, float angle, float inRotationSpeed,int index = 0)
        {
            tex = inTexture;
            vel = velocity;
            this.angle = angle;
            x = initialX;
            y = initialY;
            valuesformation((int)initialX, (int)initialY);
            rotationSpeed = inRotationSpeed;
            textureIndex = index;
            // Next(0, 2) returns 0 or 1, so each piece spins either way with even odds.
            if(Shared.MainPage.ran.Next(0,2) == 0)
            {
                rotate_sign = 1;
            }
            else
            {
                rotate_sign = -1;
            }
        }

        public void Update()
        {

            rotation += rotationSpeed;
            projectile_loop();
        }
        /// <summary>
        /// The x offset is vel * cos(angle) * time. Convert.ToInt16 rounds to the nearest value and
        /// throws OverflowException past 32767.
        /// </summary>
        public int getX(double time)
        {
            return Convert.ToInt16(vel * Math.Cos(angle) * time);
        }
        /// <summary>
        /// The y offset is vel * sin(angle) * time - g * time^2 / 2 with g 50; each term is rounded
        /// to Int16 on its own before the subtraction.
        /// </summary>
        public int getY(double time)
        {
            return Convert.ToInt16((vel * Math.Sin(angle)) * time) - Convert.ToInt16((g * Math.Pow(time, 2)) / 2);
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(GamePlay.Instance._assets[13], position, GamePlay._sprites[tex]._source, Color.White, GamePlay._sprites[tex].angle + MathHelper.ToRadians(rotate_sign * rotation), GamePlay._sprites[tex].center, 0.4f , SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Here angle is taken in degrees: 90 gives velocity_x of about 0 and velocity_y 0.05, with
        /// power scaling both components.
        /// </summary>
        public void valuesformation(int x,int y)
        {
            currX = x;
            currY = y;
            theta1 = (Math.PI * angle) / 180;
            Scale_x = (float)(Math.Cos(theta1));
            Scale_y = (float)(Math.Sin(theta1));
            velocity_x = Scale_x * power;
            velocity_y = Scale_y * power;
        }
        /// <summary>
        /// The y position is cut to whole pixels every frame (x keeps its fraction, so a slow
        /// sideways drift adds up), and velocity_y falls by 1.5 each frame
        /// while screen y grows downward. Starting at y 500 with angle 0, the piece is drawn at
        /// 500, then 501 (cut from 501.5), then 504, then 508.
        /// </summary>
        public void projectile_loop()
        {
            counter++;
            position.X = currX + velocity_x;
            position.Y = (int)(currY - velocity_y);
            currX = position.X;
            currY = position.Y;
            velocity_y = (float)(velocity_y - 1.5);
            if(position.Y >= 1000)
            {
                GamePlay.Instance.listOfProjectileStone.Remove(this);
            }
        }
    }
}
