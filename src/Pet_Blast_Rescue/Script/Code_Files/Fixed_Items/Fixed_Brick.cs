/*
 * A fixed brick obstacle on one board cell, centred on that cell and drawn from asset 13 at
 * quarter scale with the "Toast" image.
 */
using TweenAccesors;
using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Pet_Blast_Rescue.Script.Code_Files.Fixed_Items
{
    class Fixed_Brick : FixedGrid
    {
        public Fixed_Brick(int _row, int _col, string _matrix_value)
        {
            // Takes the next shared serial number so the brick gets its own slot id.
            Object_in_list = object_index_counter;
            object_index_counter++;

            Row = _row;
            Col = _col;
            Matrix_value = _matrix_value;
            Fixed_position = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);

            Image = new TweenTexture2D(GamePlay.Instance._assets[13], Fixed_position, Vector2(0.25f, 0.25f), 0, Microsoft.Xna.Framework.Color.White, "Toast");
        }

        public override void Update(int remove_element)
        {
            base.Update(remove_element);
        }

        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            Image.Draw(spriteBatch);
        }

        /// <summary>
        /// Always returns false, so adjacent matches never register a hit on the brick.
        /// </summary>
        public override bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            return false;
        }
    }
}
