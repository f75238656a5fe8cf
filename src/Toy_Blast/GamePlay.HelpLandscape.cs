/*
 * Draws one landscape tutorial step over the game board, chosen by helpTextNumber. Each case in
 * the switch can dim the screen, redraw chosen board cells, named elements or object lists on top
 * of the dimming, and place a highlight sprite and a pointing hand. Each case also writes the
 * shared fields _help_text, xHelp, yHelp and help_box_scale. The code after the switch reads those
 * fields to draw the help box, the centred text and a Continue button. Every draw goes through
 * spriteBatch, so the method has to run between that batch's Begin and End calls.
 */
using System;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

using Shared;
using MonoGame.Extended.BitmapFonts;
using System.Xml.Linq;

namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Renders the tutorial overlay for the current helpTextNumber. Only the values set by the
        /// chosen case reach the shared drawing tail at the bottom. xHelp and yHelp are fields that
        /// are not reset here, so a number with no case keeps the box wherever the previous step
        /// left it.
        /// </summary>
        private void DrawHelpLandScape()
        {
            // '#' marks a line break: the Split at the end turns "A#B#C" into three separately
            // centred rows, so any new help string must use '#' and not '\n'.
            string _help_text = "";
            // Default for a helpTextNumber with no matching case. Every case below assigns its own
            // value, and the box size computed after the switch is this factor times the
            // SpriteArray[5] texture size.
            help_box_scale = 1.0f;
            // Tool-slot cases set i to pick the slot, and the text loop at the end reuses it as
            // the line index. The slot value does not need to survive past its case.
            int i = 0;
            // row and col receive cell positions from the out overload of Draw_Help_element. Out
            // arguments are always assigned by the callee, so the -1 tested in case 4 is produced
            // by that method, not kept from these initialisers.
            int row = -1;
            int col = -1;
            switch (helpTextNumber)
            {
                // Step 1 draws no dimming overlay. The highlight is stretched wide and short (5.7
                // by 1.3) through DrawEye at cell (1,5), and DrawHand points at the same cell.
                case 1:
                    {
                        eyeScale = new Vector2(5.7f, 1.3f);
                        DrawEye(1, 5);
                        _help_text = "Tap on group of 2 or#more cubes to collect#them";
                        xHelp = 30; yHelp = 210;
                        // A scale of 0.85 shrinks the box to 85% of the SpriteArray[5] size before
                        // the tail measures it for text centring.
                        help_box_scale = 0.85f;
                        DrawHand(1, 5);
                    }
                    break;
                case 2:
                    {
                        _help_text = "Collect required cubes to#finish the level";
                        xHelp = 180; yHelp = 160;
                        help_box_scale = 1.0f;
                        // Step 2 anchors the highlight to a fixed screen point (86, 240) instead
                        // of a board cell. It draws SpriteArray[3] directly, with its origin at
                        // the texture centre, so eyePostion is the middle of the scaled sprite.
                        eyePostion = new Vector2(86, 240);
                        eyeScale = new Vector2(3.200002f, 2.0f);
                        // The origin uses integer halves of Width and Height. For an odd size such
                        // as 51, the centre is taken as 25, half a pixel off true centre.
                        spriteBatch.Draw(SpriteArray[3], eyePostion, null,
                           Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2),
                           eyeScale, SpriteEffects.None, 0);
                    }
                    break;
                case 3:
                    {
                        // The dimming overlay is screenManager.blank stretched over the whole
                        // device rectangle and tinted black at 50% alpha. Everything drawn later
                        // in this case lands above it, which is how the chosen cells stand out.
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                     
                        // These five cells are redrawn over the overlay: (3,2), (3,3), (3,4) in
                        // row 3 and (2,3), (2,4) in row 2. The highlight and the hand both target
                        // (3,3), which belongs to this group.
                        DrawGems(3, 2);
                        DrawGems(3, 3);
                        DrawGems(3, 4);
                        DrawGems(2, 3);
                        DrawGems(2, 4);
                        
                        eyeScale = new Vector2(4.6f, 2.7f);
                        DrawEye(3, 3);
                        _help_text = "Try matching 5 cubes#to see what happens";
                        xHelp = 10; yHelp = 70;
                        help_box_scale = 0.85f;
                        DrawHand(3, 3);
                    }
                    break;
                case 4:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                       
                        // The horizontal element is looked up first. Only when it reports row -1
                        // is the vertical one tried, and the second call's row and col overwrite
                        // the first.
                        Draw_Help_element("Move_Horizontal_Blast", out row, out col);
                        if (row == -1)
                        {
                            Draw_Help_element("Move_Vertical_Blast", out row, out col);
                        }
                        // The highlight is centred on the cell found above: x = leftGap + col *
                        // imageWidth + imageWidth / 2, and y likewise with upperGap, row and
                        // imageHeight. For example, leftGap 100, imageWidth 60 and col 2 give x =
                        // 100 + 120 + 30 = 250.
                        eyePostion = new Vector2(leftGap + col * imageWidth + imageWidth / 2,
                       upperGap + row * imageHeight + imageHeight / 2);
                        eyeScale = new Vector2(2.700002f, 2.6f);
                        spriteBatch.Draw(SpriteArray[3], eyePostion, null,
                           Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2),
                          eyeScale, SpriteEffects.None, 0);
                        _help_text = "Great! Now click the Rocket#to see what it does!";
                        xHelp = 10; yHelp = 70;
                        help_box_scale = 0.9f;
                        // The hand uses the same row and col that centred the highlight, so both
                        // point at the element Draw_Help_element reported.
                        DrawHand(row, col);
                    }
                    break;
                case 5:
                    {

                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                        // Seven cells are lifted above the overlay: three in row 3 (cols 2 to 4),
                        // three in row 2 (cols 2 to 4) and (1,3) on top. The highlight and hand
                        // sit on (2,3), the middle of that shape.
                        DrawGems(3, 2);
                        DrawGems(3, 3);
                        DrawGems(3, 4);
                        DrawGems(2, 2);
                        DrawGems(2, 3);
                        DrawGems(2, 4); DrawGems(1, 3);

                        // The scale is close to square (5.0 by 4.7) because this group spans three
                        // rows, unlike the flatter shapes of steps 1 and 3.
                        eyeScale = new Vector2(5.0f, 4.699998f);
                        DrawEye(2, 3);
                        _help_text = "Now click a match#of 7 cubes";
                        xHelp = 20; yHelp = 100;
                        help_box_scale = 0.75f;
                        DrawHand(2, 3);
                    }
                    break;
                case 6:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                       
                        // Same pattern as step 4, but with a single key and no fallback. The
                        // highlight centre and the hand come straight from the row and col this
                        // call returns.
                        Draw_Help_element("Move_Bomb_Blast", out row, out col);
                        eyePostion = new Vector2(leftGap + col * imageWidth + imageWidth / 2,
                       upperGap + row * imageHeight + imageHeight / 2);
                        eyeScale = new Vector2(2.700002f, 2.6f);
                        spriteBatch.Draw(SpriteArray[3], eyePostion, null,
                           Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2),
                          eyeScale, SpriteEffects.None, 0);

                        _help_text = "Excellent! Click the BOMB#to clear its neighbours!";
                        xHelp = 10; yHelp = 90;
                        help_box_scale = 0.9f;
                        DrawHand(row, col);
                    }
                    break;
                case 7:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                        // Nine cells form a 3 by 3 block over rows 2 to 4 and cols 3 to 5. The
                        // highlight and hand use the block centre, (3,4).
                        DrawGems(4, 3);
                        DrawGems(4, 4);
                        DrawGems(4, 5);
                        DrawGems(3, 3);
                        DrawGems(3, 4);
                        DrawGems(3, 5);
                        DrawGems(2, 3);
                        DrawGems(2, 4);
                        DrawGems(2, 5);
                        eyeScale = new Vector2(4.6f, 6.099997f);
                        DrawEye(3, 4);
                        _help_text = "Match 9 cubes to create#a very special item!";
                        xHelp = 5; yHelp = 80;
                        help_box_scale = 0.82f;
                       DrawHand(3, 4);
                    }
                    break;
                case 8:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                        // Same lookup-then-centre pattern as step 6, with the cell position taken
                        // from the "Move_Color_Blast_2" element.
                        Draw_Help_element("Move_Color_Blast_2", out row, out col);
                        eyePostion = new Vector2(leftGap + col * imageWidth + imageWidth / 2,
                       upperGap + row * imageHeight + imageHeight / 2);
                        eyeScale = new Vector2(2.700002f, 2.6f);
                        spriteBatch.Draw(SpriteArray[3], eyePostion, null,
                           Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2),
                          eyeScale, SpriteEffects.None, 0);

                        _help_text = "Amazing! Click the Color#Cube to collect every#cubes of that color!";
                        xHelp = 10; yHelp = 80;
                        help_box_scale = 0.9f;
                        DrawHand(row, col);
                    }
                    break;
                case 9:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                        // The overload without out parameters only draws the two elements. The
                        // highlight and hand go to the fixed cell (4,5), not to where these
                        // elements were found.
                        Draw_Help_element("Move_Horizontal_Blast");
                        Draw_Help_element("Move_Bomb_Blast");
                        eyeScale = new Vector2(3.700001f, 1.6f);
                        DrawEye(4, 5);
                        _help_text = "Click 2 special items to#make a special effect";
                        xHelp = 40; yHelp = 100;
                        help_box_scale = 0.83f;
                        DrawHand(4, 5);
                    }
                    break;
                case 10:
                    {
                        // This overlay is darker, at 75% black. Step 10 draws no highlight and no
                        // hand, only the two named elements and the box.
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        Draw_Help_element("Move_Toy_One");
                        Draw_Help_element("Move_Toy_Two");
                        _help_text = "Bring the pets to the#ground to collect them";
                        xHelp = 200; yHelp = 200;
                        help_box_scale = 0.9f;

                    }
                    break;

                case 11:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Slot 0 of the tool column. Slot centres sit at x 705 and y = 88 + i * 77
                        // - 40: i = 0 gives 48, 1 gives 125, 2 gives 202, 3 gives 279 and 4 gives
                        // 356.
                        i = 0;
                        // The slot background SpriteArray[18] is drawn at 0.6 scale and centred on
                        // the slot point. The icon _assets[14 + i] is drawn over it at 0.5, so the
                        // icon sits inside the background.
                        spriteBatch.Draw(SpriteArray[18], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(SpriteArray[18].Width / 2, SpriteArray[18].Height / 2), 0.6f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(_assets[14 + i], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(_assets[14 + i].Width / 2, _assets[14 + i].Height / 2), 0.5f, SpriteEffects.None, 0.0f);
                        _help_text = "Click here to select#the Hammer!";
                        // In the slot cases the box stays at x 325 while its y grows with the slot
                        // index: 50, 80, 150, 215 and 290 for slots 0 to 4.
                        xHelp = 325; yHelp = 50;
                        help_box_scale = 0.8f;
                        // The slot is not a board cell, so the hand is drawn through _hand_spine
                        // at the slot's raw screen coordinates instead of through DrawHand(row,
                        // col).
                        _hand_spine.Draw(spriteBatch, 705f, 88 + i * 77 - 40);
                    }
                    break;
                case 12:
                    {

                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                        // A single cell, (4,4), is lifted above the overlay. It gets a square 3 by
                        // 3 highlight and the hand.
                        DrawGems(4, 4);
                        _help_text = "Click this cube to#blast it";
 eyeScale = new Vector2(3.0f, 3f);
                        DrawEye(4, 4);
                        xHelp = 20; yHelp =120;
    help_box_scale = 0.8f;
                        DrawHand(4, 4);
                    }
                    break;
                case 13:
                    {

                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                        // Three cells in row 4 (cols 3 to 5) are redrawn. The "Move_Beach" element
                        // is drawn after the highlight, so it sits above both the cells and the
                        // highlight in draw order.
                        DrawGems(4, 3);
                        DrawGems(4, 4);
                        DrawGems(4, 5);

                        eyeScale = new Vector2(5.0f, 1.5f);
                        DrawEye(4, 4);
                        Draw_Help_element("Move_Beach");
                        _help_text = "Make a match next to an#acron to collect it";
                        xHelp = 200; yHelp = 80;
                        help_box_scale = 0.9f;
                        DrawHand(4, 4);
                    }
                    break;
                case 14:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Slot 1, centred at y = 88 + 77 - 40 = 125, with the same
                        // background-then-icon layering as slot 0.
                        i = 1;
                        spriteBatch.Draw(SpriteArray[18], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(SpriteArray[18].Width / 2, SpriteArray[18].Height / 2), 0.6f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(_assets[14 + i], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(_assets[14 + i].Width / 2, _assets[14 + i].Height / 2), 0.5f, SpriteEffects.None, 0.0f);
                        _help_text = "Click here to select#the Rocket tool!";
                        xHelp = 325; yHelp = 80;
                        help_box_scale = 0.8f;
                        _hand_spine.Draw(spriteBatch, 705f, 88 + i * 77 - 40);
                    }
                    break;
                case 15:
                    {
                      
                        // Step 15 has no overlay. The highlight is fixed at x 400 and at the
                        // vertical centre of row 4, and its 24.1 by 1.3 scale stretches it into a
                        // thin horizontal band across that row.
                        eyePostion = new Vector2(400, upperGap + 4 * imageHeight + imageHeight / 2);
                        eyeScale = new Vector2(24.10006f, 1.3f);
                        spriteBatch.Draw(SpriteArray[3], eyePostion, null,
                           Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2),
                          eyeScale, SpriteEffects.None, 0);
                        _help_text = "Click here to clear#elements of this row";
                        xHelp = 200; yHelp = 80;
                        help_box_scale = 1.0f;
                        // The hand is drawn at the band's centre point, taken from eyePostion,
                        // rather than at a cell through DrawHand.
                        _hand_spine.Draw(spriteBatch, eyePostion.X, eyePostion.Y);
                    }
                    break;
                case 16:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Scans rows from bottom to top and columns from left to right. Each cell
                        // whose _matrix entry is not "None" and whose _Bubble_matrix flag is set
                        // gets its gem drawn, then the Bubble sprite on top of it.
                        for (int row2 = rows - 1; row2 >= 0; row2--)
                        {
                            for (int col2 = 0; col2 < cols; col2++)
                            {
                                if (_matrix[row2, col2] != "None" && _Bubble_matrix[row2, col2])
                                {
                                    DrawGems(row2, col2);

                                    // The Bubble texture index, source rectangle, rotation, origin
                                    // and scale all come from the _image_mapping_data entry and
                                    // the _sprites entry named by its image_name. The sprite is
                                    // placed at the same cell-centre formula used for highlights.
                                    spriteBatch.Draw(_assets[_image_mapping_data["Bubble"].texture_index],
                           new Vector2(leftGap + col2 * imageWidth + imageWidth / 2, upperGap + row2 * imageHeight + imageHeight / 2),
                           new Rectangle?(_sprites[_image_mapping_data["Bubble"].image_name]._source),
                           Color.White, _sprites[_image_mapping_data["Bubble"].image_name].angle,
                           _sprites[_image_mapping_data["Bubble"].image_name].center, _image_mapping_data["Bubble"].scale,
                           SpriteEffects.None, 0.0f);
                                }
                            }
                        }
                        _help_text = "Make a match on the#Bubble to clear it";
                        xHelp = 10; yHelp = 80;
                        help_box_scale = 0.8f;
                        // The hand is fixed at (2,3) no matter which cells the scan found holding
                        // bubbles.
                        DrawHand(2, 3);
                        
                    }
                    break;
                case 17:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Slot 2, centred at y = 88 + 154 - 40 = 202.
                        i = 2;
                        spriteBatch.Draw(SpriteArray[18], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(SpriteArray[18].Width / 2, SpriteArray[18].Height / 2), 0.6f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(_assets[14 + i], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(_assets[14 + i].Width / 2, _assets[14 + i].Height / 2), 0.5f, SpriteEffects.None, 0.0f);
                        _help_text = "Click here to select#the Cross Rocket!";
                        xHelp = 325; yHelp = 150;
                        help_box_scale = 0.8f;
                        _hand_spine.Draw(spriteBatch, 705f, 88 + i * 77 - 40);
                    }
                    break;
                case 18:
                    {

                        // Step 18 has no overlay. It uses a small square highlight (1.7) on (4,4),
                        // with the hand on the same cell.
                        eyeScale = new Vector2(1.7f, 1.7f);
                        DrawEye(4, 4);
                       
                        _help_text = "Click here to clear#elements of this row#and column";
                        xHelp = 10; yHelp = 80;
                        help_box_scale = 0.9f;
                      
                        DrawHand(4, 4);

                    }
                    break;
                case 19:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Three cells in row 3 (cols 1 to 3) are redrawn, then "Fixed_Brick" is
                        // drawn above them. The hand points at the middle cell, (3,2).
                        DrawGems(3, 1);
                        DrawGems(3, 2);
                        DrawGems(3, 3);
                       
                        Draw_Help_element("Fixed_Brick");
                        _help_text = "Make a match next to#chocolate to collect it";
                        xHelp = 200; yHelp = 50;
                        help_box_scale = 0.8f;
                        DrawHand(3,2);
                    }
                    break;

                case 20:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Slot 3, centred at y = 88 + 231 - 40 = 279.
                        i = 3;
                        spriteBatch.Draw(SpriteArray[18], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(SpriteArray[18].Width / 2, SpriteArray[18].Height / 2), 0.6f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(_assets[14 + i], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(_assets[14 + i].Width / 2, _assets[14 + i].Height / 2), 0.5f, SpriteEffects.None, 0.0f);
                        _help_text = "Click here to select#the Ring!";
                        xHelp = 325; yHelp = 215;
                        help_box_scale = 0.8f;
                        _hand_spine.Draw(spriteBatch, 705f, 88 + i * 77 - 40);
                    }
                    break;
                case 21:
                    {
                        // Step 21 has no overlay and a 2 by 2 highlight on (3,4), where the hand
                        // also points.
                        eyeScale = new Vector2(2,2);
                        DrawEye(3, 4);
                        _help_text = "Click this cube to collect#or remove all same#color cubes";
                        xHelp =10; yHelp =140;
                        help_box_scale = 0.85f;
                        DrawHand(3, 4);
                    }
                    break;
                case 22:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        for (int row2 = rows - 1; row2 >= 0; row2--)
                        {
                            for (int col2 = 0; col2 < cols; col2++)
                            {
                                // Same bottom-up scan as step 16, but cells qualify through
                                // CheckForCage instead of a flag matrix. The cage sprite takes a
                                // fixed non-uniform scale multiplied by scale_for_orientation, not
                                // the scale stored in its mapping entry.
                                if (_matrix[row2, col2] != "None" && CheckForCage(row2, col2))
                                {
                                    DrawGems(row2, col2);

                                    spriteBatch.Draw(_assets[_image_mapping_data["Cage"].texture_index],
                           new Vector2(leftGap + col2 * imageWidth + imageWidth / 2, upperGap + row2 * imageHeight + imageHeight / 2),
                           new Rectangle?(_sprites[_image_mapping_data["Cage"].image_name]._source),
                           Color.White, _sprites[_image_mapping_data["Cage"].image_name].angle,
                           _sprites[_image_mapping_data["Cage"].image_name].center, new Vector2(0.74749994f * scale_for_orientation, 0.97499996f * scale_for_orientation),
                           SpriteEffects.None, 0.0f);
                                }
                            }
                        }

                        // (1,0) and (0,0) are drawn after the scan, so they land on top of
                        // anything the loop drew, including a cage at either cell.
                        DrawGems(1, 0);
                        DrawGems(0, 0);
                        _help_text = "Make a color match next#to a Cage to break it";
                        xHelp = 220; yHelp = 220;
                        help_box_scale = 0.85f;
                        DrawHand(1, 0);
                    }
                    break;
                case 23:
                    {

                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Slot 4, centred at y = 88 + 308 - 40 = 356. Here the icon is drawn at
                        // 0.6 instead of the 0.5 used by the other slots.
                        i = 4;
                        spriteBatch.Draw(SpriteArray[18], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(SpriteArray[18].Width / 2, SpriteArray[18].Height / 2), 0.6f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(_assets[14 + i], new Vector2(705f, 88 + i * 77 - 40),
                        new Rectangle?(), Color.White, 0f,
                        new Vector2(_assets[14 + i].Width / 2, _assets[14 + i].Height / 2), 0.6f, SpriteEffects.None, 0.0f);
                        _help_text = "Click here to select#the paint brush!";
                        xHelp = 325; yHelp = 290;
                        help_box_scale = 0.8f;
                        _hand_spine.Draw(spriteBatch, 705f, 88 + i * 77 - 40);
                    }
                    break;
                case 24:
                    {

                        // Step 24 has no overlay: a 3 by 3 highlight and the hand on (4,4).
                        eyeScale = new Vector2(3.0f, 3f);
                        DrawEye(4, 4);
                        _help_text = "Click this cube to#change its color";
                        xHelp = 40; yHelp = 220;
                        help_box_scale = 0.8f;
                        DrawHand(4, 4);
                    }
                    break;
                case 25:
                    {
                     
                        // Step 25 draws nothing of its own, neither overlay, highlight nor hand.
                        // Only the help box and text from the tail appear.
                        _help_text = "Choose a color here to#change cube's color";
                        xHelp = 440; yHelp = 220;
                        help_box_scale = 0.8f;
                    }
                    break;
                case 26:
                    {

                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Only the "Fixed_Ice" element is lifted above the 75% overlay, with no
                        // hand.
                        Draw_Help_element("Fixed_Ice");
                        _help_text = "Watch out for the ice.#If you don't clear it,#the ice will expand.";
                        xHelp = 200; yHelp = 150;
                        help_box_scale = 0.9f;
                    }
                    break;
                case 27:
                    {
                       
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Four separate brick-block keys are drawn one after another, each through
                        // its own lookup.
                        Draw_Help_element("Fixed_Brick_Block1");
                        Draw_Help_element("Fixed_Brick_Block2");

                        Draw_Help_element("Fixed_Brick_Block3");
                        Draw_Help_element("Fixed_Brick_Block4");
                        _help_text = "Make a color match next#to a Colored waffle#to collect it.";
                        xHelp = 200; yHelp = 80;
                        help_box_scale = 0.9f;
                        
                    }
                    break;
                case 28:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                     

                        // Four isolated cells are lifted above the overlay: (1,4), (4,1), (4,4)
                        // and (4,7). There is no highlight and no hand.
                        DrawGems(1, 4);
                        DrawGems(4, 1);
                        DrawGems(4, 4);
                        DrawGems(4, 7);
                        _help_text = "Clear the bomb before#it explodes.";
                        xHelp = 220; yHelp = 320;
                        help_box_scale = 0.8f;
                       
                    }
                    break;

                case 29:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                       
                        Draw_Help_element("Move_Pig_Bank");
                        _help_text = "Piggy Bank can be cleared#with Rocket or Bomb";
                        xHelp = 220; yHelp = 280;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 30:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                      
                        // Each entry in _listOfRotor draws itself with its own Draw. They are
                        // drawn in list order, so later entries land above earlier ones where they
                        // overlap.
                        for (int v = 0; v < this._listOfRotor.Count; v++)
                        {
                            this._listOfRotor[v].Draw(spriteBatch);
                        }
                        _help_text = "Match all colors next to#the Flower to collect it!";
                        xHelp = 20; yHelp = 140;
                        help_box_scale = 0.85f;

                    }
                    break;
                case 31:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // This case uses Draw_Help_Contains_String with a short fragment, not the
                        // full element keys other cases pass to Draw_Help_element.
                        Draw_Help_Contains_String("Hat");
                        _help_text = "Match same color next to#a Magic Bag to see#what's inside!";
                        xHelp = 220; yHelp = 70;
                        help_box_scale = 0.9f;
                    }
                    break;
                case 32:
                    {
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                      
                    Draw_Help_Contains_String("Crystal");
                        _help_text = "The Crystal cube changes#color after every move#you make!";
                        xHelp = 220; yHelp = 70;
                        help_box_scale = 0.9f;
                    }
                    break;
                case 33:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                      
                        Draw_Help_element("Move_Easter_Egg");
                        _help_text = "Make 2 matches next to#the Egg to collect#the chicken!";
                        xHelp = 220; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 34:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Each bowling object draws itself in list order. Step 44 reuses the same
                        // loop with different text and box position.
                        for (int v = 0; v < this._listOfBowling.Count; v++)
                        {
                            this._listOfBowling[v].Draw(spriteBatch);
                        }
                        _help_text = "Make matches next#to Bowling pins to#knock them down!";
                        xHelp = 20; yHelp = 70;
                        help_box_scale = 0.85f;

                    }
                    break;
                case 35:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Two vertically adjacent cells, (0,3) and (1,3), are redrawn, and the
                        // hand points at the lower one.
                        DrawGems(0, 3);
                        DrawGems(1, 3);
                        _help_text = "Match 2 containers#together to open it!";
                        xHelp = 220; yHelp = 250;
                        help_box_scale = 0.8f;
                        DrawHand(1, 3);
                    }
                    break;
                case 36:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Two horizontally adjacent cells, (1,3) and (1,4), are redrawn, and the
                        // hand points at the left one.
                        DrawGems(1, 3);
                        DrawGems(1, 4);
                        _help_text = "Match 2 open containers#to collect the fish!";
                        xHelp = 220; yHelp = 250;
                        help_box_scale = 0.9f;
                        DrawHand(1, 3);
                    }
                    break;
                case 37:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);


                        Draw_Help_element("Move_Thief_Pig");
                        _help_text = "Clear the Sneaky Piggy by#using Rocket or Bomb#two times!";
                        xHelp = 220; yHelp = 300;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 38:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        Draw_Help_element("Fixed_Igloo");
                        _help_text = "Watch out! The Igloo#generates ice and it#can not be cleared!";
                        xHelp = 220; yHelp = 280;
                        help_box_scale = 0.9f;

                    }
                    break;

                case 39:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Fixed items are drawn through Draw_Help_Fixed_Items, a separate helper
                        // from Draw_Help_element, and given a single key.
                        Draw_Help_Fixed_Items("Fixed_Toaster");
                        _help_text = "Make matches next to the#Cookie Jar and collect#the cookies!";
                        xHelp = 240; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 40:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Six jar keys are drawn one by one. Each is a separate lookup, so their
                        // layering follows this call order.
                        Draw_Help_element("Move_Jar1");
                        Draw_Help_element("Move_Jar2");
                        Draw_Help_element("Move_Jar3");
                        Draw_Help_element("Move_Jar4");
                        Draw_Help_element("Move_Jar5");
                        Draw_Help_element("Move_Jar6");
                        _help_text = "Make a color match next#to a Honey Jar to#collect it!";
                        xHelp = 240; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 41:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_Fixed_Items("Fixed_Canon_One");
                        _help_text = "Make 3 matches next#to the Acron-Generator#to create Acrons!";
                        xHelp = 240; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 42:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Move_Pumpkin_One");
                        _help_text = "Make 3 matches next#to the shell to#collect the Pearl!";
                        xHelp = 240; yHelp = 120;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 43:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_Fixed_Items("Fixed_Washer_One");
                        _help_text = "Make 3 matches next#to a Washer to#generate Bubbles!";
                        xHelp = 240; yHelp = 60;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 44:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        for (int v = 0; v < this._listOfBowling.Count; v++)
                        {
                            this._listOfBowling[v].Draw(spriteBatch);
                        }
                        _help_text = "Make a color match next#to Colored Bowling Pins#to knock them down!";
                        xHelp = 240; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 45:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Three different keys are drawn above the overlay, the metal brick and
                        // two other elements, with no highlight or hand.
                        Draw_Help_element("Fixed_Metal");
                        Draw_Help_element("Move_Bomb_Blast");
                        Draw_Help_element("Move_Vertical_Blast");

                        _help_text = "Metal Brick can be cleared#with Rocket or Bomb!";
                        xHelp = 240; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 46:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Move_Ufo_One");
                        _help_text = "Match cubes next to a#Light Bulb twice in a#row to collect it!";
                        xHelp = 240; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 47:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_Fixed_Items("Fixed_Carton_One");
                        _help_text = "Make 4 matches next#to an Egg-Carton to#generate eggs!";
                        xHelp = 240; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 48:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Two toaster keys are drawn in turn through the fixed-items helper.
                        Draw_Help_Fixed_Items("Fixed_Toaster1");
                        Draw_Help_Fixed_Items("Fixed_Toaster2");
                        _help_text = "Make a color match next#to Colored Cookie jar#to collect the cookies!";
                        xHelp = 240; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 49:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Move_Crab");
                        _help_text = "Crab swaps with a cube#on every move! It can be#cleared with Rocket or Bomb!";
                        xHelp = 240; yHelp = 60;
                        help_box_scale = 1.0f;

                    }
                    break;
                case 50:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);


                        // Each stack object draws itself in list order above the 75% overlay.
                        for (int v = 0; v < this._listOfStack.Count; v++)
                        {
                            this._listOfStack[v].Draw(spriteBatch);
                        }
                        _help_text = "Make a color match with#the topmost ring next#to the Stacker toys!";
                        xHelp = 240; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 51:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Move_Soap");
                        _help_text = "Clear Soap with Rocket or#Bomb to create Bubbles!";
                        xHelp = 200; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 52:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_Fixed_Items("Fixed_LaunchPad_One");
                        _help_text = "Make 3 matches next#to a Launch Pad to#launch Rocket Toy!";
                        xHelp = 140; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 53:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Uses the substring-based helper with the fragment "Fly".
                        Draw_Help_Contains_String("Fly");
                        _help_text = "Make 2 color matches next#to a closed Butterfly#to collect it!";
                        xHelp = 20; yHelp = 70;
                        help_box_scale = 0.9f;

                    }
                    break;
                case 54:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Uses the substring-based helper with the fragment "Teddy". The box sits
                        // lower, at y 190, with a scale of 0.8.
                        Draw_Help_Contains_String("Teddy");
                        _help_text = "Put Teddy Bear in the#box to collect it!";
                        xHelp = 20; yHelp = 190;
                        help_box_scale = 0.8f;

                    }
                    break;
            }

            // The box size is the SpriteArray[5] texture size times help_box_scale, truncated to
            // int. For example, a width of 333 at 0.85 gives 283.05, which becomes 283.
            int help_width = (int)(SpriteArray[5].Width * help_box_scale);
            int help_height = (int)(SpriteArray[5].Height * help_box_scale);
            // The box is drawn after all of the case content, so it covers any highlight or cell
            // it overlaps. Its top-left corner is (xHelp, yHelp).
            spriteBatch.Draw(SpriteArray[5], new Rectangle(xHelp, yHelp, help_width, help_height), Color.White);

            // Each '#' starts a new row. A string with two '#' yields three rows, and the vertical
            // centring below uses that count.
            string[] lines = _help_text.Split('#');
            for (i = 0; i < lines.Length; i++)
            {
                // x centres the line across the box width and then shifts it 50 pixels right: with
                // help_width 340, a measured width of 300 and scale_for_orientation 1, x = xHelp +
                // 50 + (340 - 180) / 2 = xHelp + 130. y centres a block of lines.Length rows, each
                // 0.6 times the height of "W", then steps 25 pixels per row.
                spriteBatch.DrawString(Bitmap_Font, lines[i], new Vector2(xHelp + 50 + (help_width - 0.6f * scale_for_orientation * Bitmap_Font.MeasureString(lines[i]).Width) / 2, yHelp + 10 + (help_height - lines.Length * (0.6f * Bitmap_Font.MeasureString("W").Height)) / 2 + i * 25), Color.Orange, 0, new Vector2(0, 0),
                0.6f * scale_for_orientation, SpriteEffects.None, 0);
            }
            // The Continue backdrop _assets[25] is right-aligned with the box's right edge. Its
            // top sits half its height above the box's bottom edge, so it straddles that edge.
            spriteBatch.Draw(_assets[25], new Vector2(xHelp + help_width - _assets[25].Width, yHelp + help_height - _assets[25].Height / 2), Color.White);
            // The "Continue" label is centred horizontally inside _assets[25] at a fixed 0.6
            // scale, without scale_for_orientation. It sits 13 pixels below the backdrop's top.
            spriteBatch.DrawString(Bitmap_Font, "Continue", new Vector2(xHelp + help_width - _assets[25].Width + ((_assets[25].Width - 0.6f * Bitmap_Font.MeasureString("Continue").Width) / 2), 
            yHelp + help_height - _assets[25].Height / 2 + 13), Color.White, 0, new Vector2(0, 0), 0.6f,
                SpriteEffects.None, 0);
        }
    }
}
