/*
 * The crab's move after a turn (GamePlay.MatrixUpdate). With move set, the crab at (row, col) and
 * the piece next to it in direction "U", "D", "L" or "R" change places: both cells are left
 * "Blank" while the two slide past each other (so the crab loop does not meet this crab again and
 * no second crab picks the same piece), and Update writes them into their new cells when the
 * slide ends and returns true. A timer bomb keeps its count and a crystal its next colour. Without
 * move the crab stays, and Update returns true at once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;

namespace Toy_Blast.Code_Files
{
    class SwapObjects : StaticThing
    {
        int _row, _col;
        int _other_row, _other_col;
        bool _move;
        string _crab, _other;
        int _other_bomb_count;
        Vector2 _from, _to;
        Xml_Animation _crab_animation;
        int frame;
        const int max_frame = 15;

        public SwapObjects(int row, int col, bool move, string direction)
        {
            _row = row;
            _col = col;
            _move = move;
            _other_row = row;
            _other_col = col;
            if (direction == "U")
                _other_row--;
            else if (direction == "D")
                _other_row++;
            else if (direction == "L")
                _other_col--;
            else if (direction == "R")
                _other_col++;
            if (!_move)
                return;
            _crab = GamePlay._matrix[_row, _col];
            _other = GamePlay._matrix[_other_row, _other_col];
            _other_bomb_count = GamePlay.Instance._bombMovesMatrix[_other_row, _other_col];
            GamePlay.Instance._bombMovesMatrix[_other_row, _other_col] = -1;
            string crystal = GamePlay.Instance._crystal_animation[_other_row, _other_col];
            GamePlay.Instance._crystal_animation[_other_row, _other_col] = GamePlay.Instance._crystal_animation[_row, _col];
            GamePlay.Instance._crystal_animation[_row, _col] = crystal;
            GamePlay._matrix[_row, _col] = "Blank";
            GamePlay._matrix[_other_row, _other_col] = "Blank";
            _from = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            _to = Vector2(GamePlay.leftGap + _other_col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _other_row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            // The crab is drawn as on the board (GamePlay.GemsTypeDraw), with the ladybug frames.
            _crab_animation = new Xml_Animation(_row, _col, "effects_ladybugEffect_", true, false);
        }

        public bool Update()
        {
            if (!_move)
                return true;
            _crab_animation.Update();
            if (frame < max_frame)
            {
                frame++;
                return false;
            }
            GamePlay._matrix[_other_row, _other_col] = _crab;
            GamePlay._matrix[_row, _col] = _other;
            GamePlay.Instance._bombMovesMatrix[_row, _col] = _other_bomb_count;
            return true;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (!_move)
                return;
            float done = (float)frame / max_frame;
            NewBlock.DrawPiece(spriteBatch, _other, _other_bomb_count, Microsoft.Xna.Framework.Vector2.Lerp(_to, _from, done), GamePlay.Instance.scale_for_orientation);
            _crab_animation.Draw(spriteBatch, 0f, Microsoft.Xna.Framework.Vector2.Lerp(_from, _to, done), 0.84f);
        }
    }
}
