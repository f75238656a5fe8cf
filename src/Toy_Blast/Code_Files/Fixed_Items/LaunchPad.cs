/*
 * The launch pad (code 749, "Fixed_LaunchPad_One"), drawn with its rocket toy ("LaunchPad_2", the
 * image of the "Move_Toy_Five" goal). Every third hit (a match next to it or a blast on it, at most
 * one a move) launches a toy: once the board has settled, Rocket_Toy_Creation (Work.RocketToy)
 * sends one flying from the pad to the "Move_Toy_Five" goal (code 128).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenAccesors;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    class LaunchPad : FixedGrid
    {
        public LaunchPad(int _row, int _col, string _matrix_value)
        {
            Place(_row, _col, _matrix_value, GamePlay.Instance._image_mapping_data["Move_Toy_Five"].image_name, GamePlay.Instance._image_mapping_data["Move_Toy_Five"].scale * GamePlay.Instance.scale_for_orientation);
        }

        public override bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            return HitForWork(_row, _col, Work.RocketToy);
        }

        public void Rocket_Toy_Creation()
        {
            Shared.AudioManager.PlaySound("rocket");
            int pos = -1;
            if (GamePlay.Instance.ResourcesToCollect("Move_Toy_Five", out pos))
                GamePlay.Instance._listOfCollect.Add(new Collect(Row, Col, pos));
            WorkDone();
        }
    }
}
