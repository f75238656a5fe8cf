/*
 * One bubble on its way from a soap or a washer to a board cell (GamePlay.Generate_Bubble). The
 * tween moves _position to the centre of cell (row, col) and its callback sets comlpete.is_finished;
 * GamePlay.Update then puts the bubble on that cell (_Bubble_matrix) and drops the entry, and
 * GamePlay.Draw draws the bubble at _position.Location meanwhile.
 */
using TweenAccesors;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    class Bubble_Shoot
    {
        public int row, col;
        public OnComlpete comlpete;
        public TweenObject _position;
    }
}
