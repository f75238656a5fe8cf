/*
 * One piece on its way down in a round of falling that GamePlay.SetMoveIndexMatrix plans. A piece
 * already on the board (from_board true) is read from its cell, which the planner then sets to "Blank",
 * and falls gap cells; its timer-bomb count and toy flag go with it. A new piece (from_board false) is
 * chosen here from the level's spawn lists and comes in from above the board: _gap counts the new
 * pieces of each column in this round, so the second one starts a cell above the first and they
 * come down as a stack. Every piece falls with the same speed-up, so pieces of one column keep
 * their order. Update writes the piece into _matrix at (final_row, final_col) when it gets there
 * and takes it off _list_of_new_created_blocks; GamePlay goes on when that list is empty.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;

namespace Toy_Blast.Code_Files
{
    class NewBlock : StaticThing
    {
        public static int[] _gap = new int[9];
        public int final_row, final_col;
        string matrix_value;
        int bomb_count;
        bool is_toy;
        Vector2 position;
        float final_y;
        float speed;

        public NewBlock(int row, int col, int gap, bool from_board)
        {
            final_col = col;
            bomb_count = -1;
            if (from_board)
            {
                final_row = row + gap;
                matrix_value = GamePlay._matrix[row, col];
                bomb_count = GamePlay.Instance._bombMovesMatrix[row, col];
                is_toy = GamePlay.Instance._is_toy_matrix[row, col];
                GamePlay.Instance._bombMovesMatrix[row, col] = -1;
                GamePlay.Instance._is_toy_matrix[row, col] = false;
                position = Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            }
            else
            {
                final_row = row;
                _gap[col]++;
                position = Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap - _gap[col] * GamePlay.imageHeight + GamePlay.imageHeight / 2);
                matrix_value = NewPiece(col);
                if (matrix_value.Contains("_Bmb"))
                {
                    bomb_count = GamePlay.Instance._bombMovesCount;
                }
                if (matrix_value.Contains("Toy"))
                {
                    // A toy is rescued at the bottom of its column, as the toys the level starts with.
                    is_toy = true;
                    GamePlay.Instance.Add_Border(final_row, final_col);
                }
            }
            final_y = GamePlay.upperGap + final_row * GamePlay.imageHeight + GamePlay.imageHeight / 2;
            speed = 0;
        }

        /// <summary>
        /// A toy from _pet_generate_indexes when the level still wants toys and enough moves have
        /// passed since the last one (counter_for_generate_toys, which GamePlay raises each move up
        /// to max_counter_for_toys and clears when a toy is rescued), in a toy column if the level
        /// names them. Otherwise a random entry of the column's own list (specific_colmun_element)
        /// or of _random_indexes, leaving out pieces whose cap in _max_element_in_board is used up
        /// and goal pieces of which enough have come (_remaining_new_resource_count); both are
        /// counted down for the piece chosen.
        /// </summary>
        string NewPiece(int col)
        {
            GamePlay game = GamePlay.Instance;
            if (GamePlay.is_generate_toys && game._pet_generate_indexes.Count > 0 && game.counter_for_generate_toys >= game.max_counter_for_toys
                && (game.specific_column_for_toys.Count == 0 || game.specific_column_for_toys.Contains(col)))
            {
                string toy = game._pet_generate_indexes[0];
                game._pet_generate_indexes.RemoveAt(0);
                game.counter_for_generate_toys = 0;
                return toy;
            }
            List<string> list = game._random_indexes;
            if (game.specific_colmun_element.ContainsKey(col))
            {
                list = game.specific_colmun_element[col];
            }
            List<string> allowed = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                string key = ResourceKey(list[i]);
                if (game._max_element_in_board.ContainsKey(list[i]) && game._max_element_in_board[list[i]] <= 0)
                    continue;
                if (game._remaining_new_resource_count.ContainsKey(key) && game._remaining_new_resource_count[key] <= 0)
                    continue;
                allowed.Add(list[i]);
            }
            if (allowed.Count == 0)
            {
                allowed = list;
            }
            string piece = allowed[GamePlay.ran.Next(0, allowed.Count)];
            if (game._max_element_in_board.ContainsKey(piece))
            {
                game._max_element_in_board[piece]--;
            }
            string piece_key = ResourceKey(piece);
            if (game._remaining_new_resource_count.ContainsKey(piece_key))
            {
                game._remaining_new_resource_count[piece_key]--;
            }
            return piece;
        }

        /// <summary>
        /// The key GamePlay.CalculateTargetCounting gives a goal piece: all jars count under
        /// "Move_Jar1", all boxed butterflies under "Move_Fly_Lock1", and a sneaky pig under
        /// "Move_Pig_Bank" unless the level counts sneaky pigs on their own.
        /// </summary>
        static string ResourceKey(string piece)
        {
            if (piece.StartsWith("Move_Jar"))
                return "Move_Jar1";
            if (piece.StartsWith("Move_Fly_Lock"))
                return "Move_Fly_Lock1";
            if (piece == "Move_Thief_Pig" && !GamePlay.Instance._remaining_new_resource_count.ContainsKey(piece))
                return "Move_Pig_Bank";
            return piece;
        }

        public void Update(int index)
        {
            speed = Math.Min(speed + 0.9f, 14f);
            position.Y += speed;
            if (position.Y >= final_y)
            {
                GamePlay._matrix[final_row, final_col] = matrix_value;
                GamePlay.Instance._bombMovesMatrix[final_row, final_col] = bomb_count;
                GamePlay.Instance._is_toy_matrix[final_row, final_col] = is_toy;
                GamePlay.Instance._list_of_new_created_blocks.RemoveAt(index);
            }
        }

        public void Draw(SpriteBatch spriteBatch, float scale)
        {
            DrawPiece(spriteBatch, matrix_value, bomb_count, position, scale);
        }

        /// <summary>
        /// Draws a board piece away from its cell with the sprite, texture and scale the board
        /// draws it with (GamePlay.GemsTypeDraw); a timer bomb shows its "Timer_" sprite.
        /// </summary>
        public static void DrawPiece(SpriteBatch spriteBatch, string piece, int bomb_count, Vector2 position, float scale)
        {
            string image_name = GamePlay.Instance._image_mapping_data[piece].image_name;
            int texture = GamePlay.Instance._image_mapping_data[piece].texture_index;
            float size = GamePlay.Instance._image_mapping_data[piece].scale * scale;
            if (bomb_count != -1)
            {
                image_name = "Timer_" + image_name;
                texture = 13;
                size = 0.66f * scale;
            }
            spriteBatch.Draw(LevelPage.Instance._textures[texture], position, GamePlay._sprites[image_name]._source, Color.White,
                GamePlay._sprites[image_name].angle, GamePlay._sprites[image_name].center, size, SpriteEffects.None, 0f);
        }
    }
}
