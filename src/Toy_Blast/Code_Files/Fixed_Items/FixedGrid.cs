/*
 * Base of the fixed board items kept in GamePlay.Instance._list_of_fixed_items (coin in ice,
 * igloo, brick, toaster, cannon, washer, egg carton, launch pad, buried ring). An item stays on its
 * cell, whose matrix name starts with "F" so nothing falls through it. GamePlay.BurstAdjacent calls
 * CheckForAdjacentColor for every cell next to a matched group, with the group's colour, and
 * Block.DeleteBlockFromList calls it for every cell a blast clears, with an empty colour; a true
 * answer there keeps the blast from clearing the cell. The base answer is false: the item ignores
 * the hit. An item that makes something once it has been hit enough queues a Work for its cell in
 * GamePlay.Instance._listOfMatrixUpdation; GamePlay.MatrixUpdate runs it once the board has
 * settled, and the item marks it done.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenAccesors;
using TweenEngine;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    abstract class FixedGrid : Pet_Blast.Toy_Blast_Mode.GridItem
    {
        public TweenTexture2D Image { get; set; }
        protected float scale;
        int hits;

        /// <summary>
        /// Puts the item on its cell, with the next slot number, drawn with image_name at image_scale.
        /// </summary>
        protected void Place(int _row, int _col, string _matrix_value, string image_name, float image_scale)
        {
            Object_in_list = object_index_counter;
            object_index_counter++;
            Row = _row;
            Col = _col;
            Matrix_value = _matrix_value;
            Fixed_position = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            scale = image_scale;
            Image = new TweenTexture2D(GamePlay.Instance._assets[13], Fixed_position, Vector2(scale, scale), 0, Color.White, image_name);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Image.Draw(spriteBatch);
        }

        /// <summary>
        /// A hit on the item's own cell: marks the cell touched for this move and swells the image.
        /// </summary>
        protected bool Hit(int _row, int _col)
        {
            if (_row != Row || _col != Col)
                return false;
            GamePlay.Instance._is_adjacent_touch[Row, Col] = true;
            Pop(scale);
            return true;
        }

        /// <summary>
        /// For the items that act on every third hit: queues their work at the third.
        /// </summary>
        protected bool HitForWork(int _row, int _col, Work work)
        {
            if (!Hit(_row, _col))
                return false;
            hits++;
            if (hits == 3)
            {
                hits = 0;
                AddWork(work);
            }
            return true;
        }

        public virtual bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            return false;
        }

        /// <summary>
        /// The job points at this item by its place in the fixed-items list.
        /// </summary>
        protected void AddWork(Work work)
        {
            GamePlay.Instance._listOfMatrixUpdation.Add(new MatrixUpdateObjects(Row, Col, work, GamePlay.Instance._list_of_fixed_items.IndexOf(this)));
        }

        protected void WorkDone()
        {
            for (int i = 0; i < GamePlay.Instance._listOfMatrixUpdation.Count; i++)
            {
                if (GamePlay.Instance._listOfMatrixUpdation[i].row == Row && GamePlay.Instance._listOfMatrixUpdation[i].col == Col)
                {
                    GamePlay.Instance._listOfMatrixUpdation[i].can_remove = true;
                }
            }
        }

        /// <summary>
        /// A short swell of the image, to show a hit.
        /// </summary>
        protected void Pop(float scale)
        {
            GamePlay.Instance.screenManager.tweenManager.killTarget(Image);
            Image.setScale(scale, scale);
            Timeline.createSequence()
                .push(Tween.to(Image, TweenType.scale, 0.1f).target(scale * 1.2f, scale * 1.2f).ease(TweenEquations.easeNone))
                .push(Tween.to(Image, TweenType.scale, 0.1f).target(scale, scale).ease(TweenEquations.easeNone))
                .start(GamePlay.Instance.screenManager.tweenManager);
        }

        /// <summary>
        /// How many of count new pieces can be put on simple blocks (GamePlay.CheckSimpleBlock),
        /// so GamePlay's Generate_ helpers, which look for cells until they have put them all,
        /// are asked for no more than the board has.
        /// </summary>
        internal static int SimpleBlocks(int count)
        {
            int found = 0;
            for (int i = 0; i < GamePlay.rows; i++)
            {
                for (int j = 0; j < GamePlay.cols; j++)
                {
                    if (GamePlay.Instance.CheckSimpleBlock(i, j))
                        found++;
                }
            }
            return System.Math.Min(found, count);
        }
    }
}
