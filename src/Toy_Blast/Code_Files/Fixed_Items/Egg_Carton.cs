/*
 * The egg carton (code 409, "Fixed_Carton_One"), drawn as an egg in a wooden box. Every third hit
 * (a match next to it or a blast on it, at most one a move) makes it lay: once the board has
 * settled, Egg_Code (Work.EggCreate) puts four eggs ("Move_Easter_Egg", which hatch into the
 * chickens of goal code 77) on simple blocks of the board (GamePlay.Generate_Egg).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenAccesors;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    class Egg_Carton : FixedGrid
    {
        public Egg_Carton(int _row, int _col, string _matrix_value)
        {
            Place(_row, _col, _matrix_value, "Wooden_Box", 0.45f * GamePlay.Instance.scale_for_orientation);
        }

        /// <summary>
        /// The carton is drawn as an egg in a wooden box.
        /// </summary>
        public override void DrawUpperLayer(SpriteBatch spriteBatch)
        {
            NewBlock.DrawPiece(spriteBatch, "Move_Easter_Egg", -1, Fixed_position, 0.75f * GamePlay.Instance.scale_for_orientation);
        }

        public override bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            return HitForWork(_row, _col, Work.EggCreate);
        }

        public void Egg_Code()
        {
            GamePlay.Instance._generated_ball = 4 - SimpleBlocks(4);
            GamePlay.Instance.Generate_Egg(Row, Col);
            WorkDone();
        }
    }
}
