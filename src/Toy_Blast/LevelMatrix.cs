/*
 * Gives the program one shared LevelMatrix, created on the first read of Instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast
{
    public partial class LevelMatrix
    {
        /// <summary>
        /// Stays null until Instance is first read; later reads return this same object.
        /// </summary>
        private static LevelMatrix levelMatrix;

        public static LevelMatrix Instance
        {
            get
            {
                if (levelMatrix == null)
                {
                    levelMatrix = new LevelMatrix();
                }
                return levelMatrix;
            }
        }
    }
}
