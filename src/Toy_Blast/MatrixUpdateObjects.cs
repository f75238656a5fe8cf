/*
 * Holds a pending job for one fixed board item: it records a cell and a Work kind, and Update
 * dispatches to the matching routine on the item stored at object_number in GamePlay's fixed item
 * list. Each case casts that item to LaunchPad, Washer, Canon or Egg_Carton, so object_number has
 * to point at an item of the type that matches work or the cast throws. The default -1 fits only
 * Work values that fall to the default branch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended.BitmapFonts;
using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Toy_Blast
{
    class MatrixUpdateObjects
    {
        public int row,col;
        Work work;
        int object_number;
        public bool can_remove = false;
        public MatrixUpdateObjects(int _row,int _col, Work _work,int object_in_list = -1)
        {
            row = _row;
            col = _col;
            work = _work;
            object_number = object_in_list;
        }

        public void Update(){
            switch (work){

                case Work.RocketToy:
                    ((LaunchPad)GamePlay.Instance._list_of_fixed_items[object_number]).Rocket_Toy_Creation();
                    break;

                case Work.BubbleWasher:
                    ((Washer)GamePlay.Instance._list_of_fixed_items[object_number]).Bubble_Code();
                    break;
                case Work.NutCreate:
                    ((Canon)GamePlay.Instance._list_of_fixed_items[object_number]).Nut_Code();
                    break;
                case Work.EggCreate:
                    ((Egg_Carton)GamePlay.Instance._list_of_fixed_items[object_number]).Egg_Code();
                    break;
                default:
                    break;
            }
        }
    }
}
