using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended.Sprites;
using Toy_Blast.matchItemsAlgo.Constants;

namespace Toy_Blast
{
    public partial class LevelMatrix
    {
        private static LevelMatrix levelMatrix;

        private int elementNo;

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
