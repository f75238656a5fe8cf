/*
 * Base for every board piece. It holds the piece's cell (Row, Col), its grid code string, its
 * pixel centre and a list slot number. It also provides empty virtual Draw, DrawUpperLayer, Update
 * and UpdateConfiguration hooks that subclasses override.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pet_Blast.Toy_Blast_Mode
{
    public abstract class GridItem
    {
        /// <summary>
        /// Shared by all subclasses. Constructors that use it copy it into Object_in_list and then
        /// increment it, so each such piece gets a distinct number.
        /// </summary>
        public static int object_index_counter = 0;
        private Vector2 _fixed_position;
        private int object_in_list;

        private int _row;
        private int _col;
        private string matrix_value;

        /// <summary>
        /// Reused by the Rectangle and Vector2 helpers below. Both types are structs, so each
        /// return hands the caller a copy, and later calls leave earlier results unchanged.
        /// </summary>
        static Rectangle rect = new Rectangle(0, 0, 0, 0);

        static Vector2 vect = new Vector2(0, 0);

        public Vector2 Fixed_position { get => _fixed_position; set => _fixed_position = value; }
        public int Row { get => _row; set => _row = value; }
        public int Col { get => _col; set => _col = value; }
        public string Matrix_value { get => matrix_value; set => matrix_value = value; }
        public int Object_in_list { get => object_in_list; set => object_in_list = value; }

        public virtual void Draw(SpriteBatch spriteBatch) { }

        public virtual void DrawUpperLayer(SpriteBatch spriteBatch) { }

        public virtual void Update(int remove_element) { }

        public virtual void UpdateConfiguration() { }

        public Rectangle Rectangle(int x, int y, int width, int height)
        {
            rect.X = x;
            rect.Y = y;
            rect.Width = width;
            rect.Height = height;
            return rect;
        }

        public Vector2 Vector2(float x, float y)
        {
            vect.X = x;
            vect.Y = y;
            return vect;
        }


    }
}
