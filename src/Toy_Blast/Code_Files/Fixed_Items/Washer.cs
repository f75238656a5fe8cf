/*
 * The washer (code 239, "Fixed_Washer_One"), drawn as a soap in a bubble. Every third hit (a match
 * next to it or a blast on it, at most one a move) makes it wash: once the board has settled,
 * Bubble_Code (Work.BubbleWasher) sends bubbles from it onto the cells around it
 * (GamePlay.Generate_Bubble), for the "Bubble" goal (code 10).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenAccesors;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    class Washer : FixedGrid
    {
        public Washer(int _row, int _col, string _matrix_value)
        {
            Place(_row, _col, _matrix_value, GamePlay.Instance._image_mapping_data["Move_Soap"].image_name, GamePlay.Instance._image_mapping_data["Move_Soap"].scale * GamePlay.Instance.scale_for_orientation);
        }

        /// <summary>
        /// The washer is drawn as a soap in a bubble.
        /// </summary>
        public override void DrawUpperLayer(SpriteBatch spriteBatch)
        {
            NewBlock.DrawPiece(spriteBatch, "Bubble", -1, Fixed_position, GamePlay.Instance.scale_for_orientation);
        }

        public override bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            return HitForWork(_row, _col, Work.BubbleWasher);
        }

        public void Bubble_Code()
        {
            GamePlay.Instance.Generate_Bubble(Row, Col);
            WorkDone();
        }
    }
}
