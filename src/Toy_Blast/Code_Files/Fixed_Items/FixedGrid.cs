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
using TweenAccesors;
using TweenEngine;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    abstract class FixedGrid : Pet_Blast.Toy_Blast_Mode.GridItem
    {
        public TweenTexture2D Image { get; set; }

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
                .push(Tween.to(Image, 3, 0.1f).target(scale * 1.2f, scale * 1.2f).ease(TweenEquations.easeNone))
                .push(Tween.to(Image, 3, 0.1f).target(scale, scale).ease(TweenEquations.easeNone))
                .start(GamePlay.Instance.screenManager.tweenManager);
        }

        /// <summary>
        /// How many of count new pieces can be put on simple blocks (GamePlay.CheckSimpleBlock),
        /// so GamePlay's Generate_ helpers, which look for cells until they have put them all,
        /// are asked for no more than the board has.
        /// </summary>
        protected static int SimpleBlocks(int count)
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
