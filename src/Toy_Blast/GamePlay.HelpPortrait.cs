/*
 * Draws the portrait tutorial overlay for the help step chosen by helpTextNumber. It works in two
 * phases. First, a switch over the help_texts values draws that step's own scene. This is usually
 * a translucent black cover over the whole device area, then the cells, pieces or toolbar button
 * being taught drawn again on top, sometimes a stretched highlight sprite and the hand pointer.
 * Each case also sets the shared fields xHelp, yHelp and help_box_scale and the local text scale.
 * Second, shared code lays out the message box, the '#'-separated message lines and a Continue
 * button from those values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using System;
using Microsoft.Xna.Framework.Media;
using MonoGame.Extended;
using MonoGame.Extended.BitmapFonts;
using System.Xml.Linq;
using System.Timers;

using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;

//#MORE OBJECTS
// Spine animation
using Spine;

// TweenEngine

using Android.Content;
using Android.Gms.Ads;
using Microsoft.AppCenter.Analytics;
namespace Toy_Blast
{
    sealed partial class GamePlay : Shared.GameScreen
    {

        /// <summary>
        /// Every branch and the shared tail issue draw calls on spriteBatch, so this must run
        /// between that batch's Begin and End. The code relies on calls being drawn in the order
        /// they are made. Later calls in a case paint over earlier ones, and the box, text and
        /// Continue button come last so they sit above the scene.
        /// </summary>
        private void DrawHelpPortrait()
        {
            // Holds the message for the box. '#' marks line breaks and is split out after the
            // switch, so each concatenated piece becomes one centered line.
            String help_text = "";
            // Reset to full size before the switch. Each case then sets its own value, which
            // scales the box texture, the text region and the text offset together.
            help_box_scale = 1.0f;

            // Reused twice: as the toolbar slot index in the booster cases, and later as the line
            // index in the text loop at the end.
            int space_numbers;
            // Grid row and column returned by Draw_Help_element. The rocket case treats a returned
            // row of -1 as "piece not found" and falls back to another piece name.
            int row_value = -1, col_value = -1;
            // Font scale for the message lines. 0.4 is kept by every case that does not assign it,
            // such as Help1 to Help5, Help7, Help9, Help10 and Help25.
            float scale_element = 0.4f;
            // The scaled sizes of the text region and box texture. They are computed only after
            // the switch has chosen help_box_scale.
            int text_area_width, text_area_height, textureWidth, textureHeight;
            // Line pitch, plus the offset from the box's edges to the text region. Both are scaled
            // by help_box_scale except the vertical offset, which is zero.
            float height_gap, text_offset_x, text_offset_y;

            // Each case draws one tutorial step. If helpTextNumber matches no case, no scene is
            // drawn. The box then uses whatever xHelp and yHelp were last set and the reset
            // help_box_scale of 1.0.
            switch (helpTextNumber)
            {
                case (int)help_texts.Help1:
                    // Help1 draws no dimming cover. It places the highlight at fixed screen
                    // coordinates and stretches it 5.7 wide by 1.5 tall, giving a wide, flat band.
                    eyePostion = new Vector2(273, 367);
                    eyeScale = new Vector2(5.7f, 1.5f);

                    // Called after eyePostion and eyeScale are assigned, with grid row 1, column
                    // 5. The hand below points at the same cell.
                    DrawEye(1, 5);


                    // Three '#'-separated pieces, so the shared tail lays out three lines centered
                    // in the box.
                    help_text = "Tap on group of 2"
                                        + "#or more cubes to"
                                        + "#collect them!";

                    // Box position in screen pixels. The shared tail draws the box itself 70
                    // pixels below yHelp.
                    xHelp = 40;
                    yHelp = 100;
                    help_box_scale = 1.0f;
                    // Hand pointer on grid row 1, column 5, the same cell passed to DrawEye above.
                    DrawHand(1, 5);
                    break;
                case (int)help_texts.Help2:

                    // Help2 shows text and a highlight only: no cover, no redrawn cells and no
                    // hand.
                    help_text = "Collect required"
                                        + "#cubes to finish"
                                        + "#the level!";

                    xHelp = 10;
                    yHelp = 260;
                    help_box_scale = 1.0f;

                    // SpriteArray[3] is drawn with its origin at its own center. So eyePostion is
                    // the middle of the highlighted area, and eyeScale stretches the sprite
                    // outward from there, here 4.5 by 3.
                    eyePostion = new Vector2(230 , 230);
                    eyeScale = new Vector2(4.5f, 3.0f);

                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                                        new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                                        SpriteEffects.None, 0);
                    break;
                case (int)help_texts.Help3:
                    // Half-transparent black over the full device rectangle dims the board. It is
                    // drawn before the cells below so they appear undimmed on top of it.
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                    // Redraws the five cells of the five-match example over the cover: row 3,
                    // columns 2 to 4, and row 2, columns 3 and 4.
                    DrawGems(3, 2);
                    DrawGems(3, 3);
                    DrawGems(3, 4);
                    DrawGems(2, 3);
                    DrawGems(2, 4);

                    // Fixed screen point over those cells. The 4.6 by 4.0 stretch covers two rows
                    // of three columns.
                    eyePostion = new Vector2(258, 485);
                    eyeScale = new Vector2(4.6f, 4.0f);
                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                                       new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                                       SpriteEffects.None, 0);

                    help_text = "Try matching 5"
                                        + "#cubes to see"
                                        + "#what happens!";

                    xHelp = 40;
                    yHelp = 110;
                    help_box_scale = 1.0f;
                    // Hand on row 3, column 3, one of the five redrawn cells.
                    DrawHand(3, 3);
                    break;

                case (int)help_texts.Help4:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                    // Draws the horizontal rocket and reports its cell. If that comes back with
                    // row -1, the vertical rocket is drawn and looked up instead, and its cell
                    // overwrites both values.
                    Draw_Help_element("Move_Horizontal_Blast", out row_value, out col_value);
                    if (row_value == -1)
                    {
                        Draw_Help_element("Move_Vertical_Blast", out row_value, out col_value);
                    }
                    // Converts the found cell to its pixel center: leftGap plus col times
                    // imageWidth plus half a cell, and the same for rows using upperGap and
                    // imageHeight. For example, with leftGap 20, imageWidth 50 and col 3, X is 20
                    // + 150 + 25 = 195.
                    eyePostion = new Vector2(leftGap + col_value * imageWidth + imageWidth / 2, upperGap + row_value * imageHeight + imageHeight / 2);
                    // Slightly wider than tall (2.7 by 2.6), so the highlight frames a single cell
                    // around the center computed above.
                    eyeScale = new Vector2(2.6f+0.1f, 2.6f);
                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                        new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                        SpriteEffects.None, 0);
                    help_text = "Great! Now click"
                                        + "#the Rocket to"
                                        + "#see what it does!";

                    xHelp = 40;
                    yHelp = 140;


                    help_box_scale = 1.0f;
                    // Hand on the same cell the highlight was centered on.
                    DrawHand(row_value, col_value);

                    // Extra rocket-related drawing, called after the hand so it is drawn over it.
                    DrawRocketChangeDirectionHelp();
                    break;

                case (int)help_texts.Help5:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                    // Seven cells forming the seven-match example: three in row 3, three in row 2,
                    // and row 1 column 3 on top.
                    DrawGems(3, 2);
                    DrawGems(3, 3);
                    DrawGems(3, 4);
                    DrawGems(2, 2);
                    DrawGems(2, 3);
                    DrawGems(2, 4);
                    DrawGems(1, 3);

                    eyePostion = new Vector2(253, 444);
                    // Fixed center chosen to cover those three rows, stretched 5.0 by 4.7.
                    eyeScale = new Vector2(5.0f, 4.7f);
                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                                       new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                                       SpriteEffects.None, 0);

                    help_text = "Now click a"
                                        + "#match of 7"
                                        + "#cubes";

                    xHelp = 80;
                    yHelp = 120;
                    // The box is shrunk to 0.9. The shared tail shrinks the text region and its
                    // offset by the same factor.
                    help_box_scale = 0.9f;
                    DrawHand(2, 3);
                    break;
                case (int)help_texts.Help6:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                    // The bomb lookup has no fallback, unlike the rocket step. The returned row
                    // and column drive both the highlight center and the hand.
                    Draw_Help_element("Move_Bomb_Blast", out row_value, out col_value);

                    eyePostion = new Vector2(leftGap + col_value * imageWidth + imageWidth / 2, upperGap + row_value * imageHeight + imageHeight / 2);

                    eyeScale = new Vector2(2.6f + 0.1f, 2.6f);
                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                        new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                        SpriteEffects.None, 0);

                    help_text = "Excellent! Click"
                                        + "#the BOMB to clear"
                                        + "#its neighbours!";

                    xHelp = 40;
                    yHelp = 160;
                    help_box_scale = 1.0f;
                    // Smaller font for this message while the box stays at full scale, giving the
                    // three lines more margin.
                    scale_element = 0.35f;
                    DrawHand(row_value, col_value);
                    break;

                case (int)help_texts.Help7:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                    // A 3 by 3 block in rows 2 to 4 and columns 3 to 5, the nine-match example.
                    DrawGems(4, 3);
                    DrawGems(4, 4);
                    DrawGems(4, 5);
                    DrawGems(3, 3);
                    DrawGems(3, 4);
                    DrawGems(3, 5);
                    DrawGems(2, 3);
                    DrawGems(2, 4);
                    DrawGems(2, 5);

                    eyePostion = new Vector2(248, 425);
                    // A tall stretch (4.6 by 6.1) so the highlight spans all three rows of the
                    // block.
                    eyeScale = new Vector2(4.6f, 6.1f);
                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                                       new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                                       SpriteEffects.None, 0);

                    help_text = "Match 9 cubes to"
                                        + "#create a very"
                                        + "#special item!";

                    xHelp = 50;
                    yHelp = 110;
                    help_box_scale = 1.0f;
                    // Hand on the block's center cell, row 3, column 4.
                    DrawHand(3, 4);
                    break;

                case (int)help_texts.Help8:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                    // Finds the color magnet piece. The highlight and hand are then centered on
                    // its cell, using the same cell-to-pixel formula as the rocket and bomb steps.
                    Draw_Help_element("Move_Color_Blast_2", out row_value, out col_value);

                    eyePostion = new Vector2(leftGap + col_value * imageWidth + imageWidth / 2, upperGap + row_value * imageHeight + imageHeight / 2);
                    eyeScale = new Vector2(2.6f + 0.1f, 2.6f);

                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                                       new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                                       SpriteEffects.None, 0);

                    // Four pieces, so the message has four lines. The vertical centering in the
                    // shared tail accounts for the extra line pitch.
                    help_text = "Amazing! Click the"
                                       + "#Color Magnet to"
                                       + "#collect every cubes"
                                       + "#of that color!";

                    xHelp = 40;
                    yHelp = 180;
                    help_box_scale = 1f;
                    scale_element = 0.35f;
                    DrawHand(row_value, col_value);

                    break;

                case (int)help_texts.Help9:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                    // Both special pieces are drawn without reading back their cells. The
                    // highlight uses fixed coordinates and the hand a fixed cell, row 4, column 5.
                    Draw_Help_element("Move_Horizontal_Blast");
                    Draw_Help_element("Move_Bomb_Blast");

                    eyePostion = new Vector2(274, 480);
                    eyeScale = new Vector2(3.7f, 2.6f);

                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                                       new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                                       SpriteEffects.None, 0);

                    help_text = "Click 2 special"
                                      + "#items to make"
                                      + "#a special effect";

                    xHelp = 40;
                    yHelp = 180;
                    help_box_scale = 1f;
                    DrawHand(4, 5);
                    break;

                case (int)help_texts.Help10:

                    // A stronger cover, 75 percent black, used from this step on, except the steps
                    // that draw no cover at all.
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Two toy pieces drawn over the cover. No highlight or hand is drawn for this
                    // step.
                    Draw_Help_element("Move_Toy_One");
                    Draw_Help_element("Move_Toy_Two");
                    help_text = "Bring the Wooden"
                                        + "#toys to the ground"
                                        + "#to collect them";

                    xHelp = 20;
                    yHelp = 320;
                    help_box_scale = 1.05f;
                    break;
                case (int)help_texts.Help11:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Toolbar slot 0. The slot's texture is _assets[14 + slot], and its center is
                    // at x = 88 + slot * 74 - 30, y = 770. For slot 0 that is x = 58, and each
                    // later slot is 74 pixels further right.
                    space_numbers = 0;


                    // The button texture is drawn centered on the slot point at 0.75 scale, so it
                    // shows through the cover at the toolbar position.
                    spriteBatch.Draw(_assets[14 + space_numbers], new Vector2(88 + space_numbers * 74 - 30, 770), null, Color.White, 0,
                                          new Vector2(_assets[14 + space_numbers].Width / 2, _assets[14 + space_numbers].Height / 2), 0.75f,
                                          SpriteEffects.None, 0);

                    help_text = "Click here to"
                                         + "#select the"
                                         + "#Hammer!";

                    // Negative x puts the box's left edge 100 pixels off screen. At scale 0.7 the
                    // text region starts 168 * 0.7 = 117.6 pixels into the box, so the text begins
                    // at x = 17.6.
                    xHelp = -100;
                    yHelp = 500;
                    help_box_scale = 0.7f;
                    scale_element = 0.3f;
                    // Hand drawn at the slot center. slot * 74 + (88 - 30) equals 88 + slot * 74 -
                    // 30, so the hand and button share the same x.
                    _hand_spine.Draw(spriteBatch, (space_numbers * 74 + (88 - 30)), 770);


                    break;

                case (int)help_texts.Help12:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                    // One cell at row 4, column 4. eyeScale is set to 3 by 3 before DrawEye, and
                    // the hand targets the same cell.
                    DrawGems(4, 4);
                    eyeScale = new Vector2(3f, 3f);
                    DrawEye(4, 4);

                    help_text = "Click this cube"
                                    + "#to blast it";

                    xHelp = 40;
                    yHelp = 190;
                    help_box_scale = 0.8f;
                    scale_element = 0.35f;
                    DrawHand(4, 4);

                    break;

                case (int)help_texts.Help13:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);

                    // Three cells of row 4, columns 3 to 5, then a wide, flat highlight (5 by 1.5)
                    // through their middle cell.
                    DrawGems(4, 3);
                    DrawGems(4, 4);
                    DrawGems(4, 5);
                    eyeScale = new Vector2(5, 1.5f);
                    DrawEye(4, 4);


                    // The balloon piece is drawn after the match cells so it appears next to them
                    // above the cover.
                    Draw_Help_element("Move_Beach");

                    help_text = "Make a match next"
                                        + "#to a Balloon to"
                                        + "#collect it"; ;

                    xHelp = 40;
                    yHelp = 180;
                    help_box_scale = 1.0f;
                    scale_element = 0.37f;

                    DrawHand(4, 4);

                    break;
                case (int)help_texts.Help14:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Toolbar slot 1: center x = 88 + 74 - 30 = 132, the same x the hand uses
                    // below.
                    space_numbers = 1;

                    spriteBatch.Draw(_assets[14 + space_numbers], new Vector2(88 + space_numbers * 74 - 30, 770), null, Color.White, 0,
                                        new Vector2(_assets[14 + space_numbers].Width / 2, _assets[14 + space_numbers].Height / 2), 0.75f,
                                        SpriteEffects.None, 0);

                    help_text = "Click here to"
                                        + "#select the"
                                        + "#Row Cleaner!";

                    // The box sits higher on screen than in the hammer step (y 460 instead of 500)
                    // and starts 5 pixels from the left edge.
                    xHelp = 5;
                    yHelp = 460;
                    help_box_scale = 0.8f;
                    scale_element = 0.35f;
                    _hand_spine.Draw(spriteBatch, (space_numbers * 74 + (88 - 30)), 770);
                    break;
                case (int)help_texts.Help15:
                    // Help15 draws no cover. A 24.1 by 1.3 stretch makes a thin band across the
                    // board centered at (240, 505), and the hand is placed at the band's center
                    // point.
                    eyePostion = new Vector2(240, 505);
                    eyeScale = new Vector2(24.1f, 1.3f);
                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                                       new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                                       SpriteEffects.None, 0);

                    help_text = "Click here to"
                                        + "#clear elements"
                                        + "#of this row";

                    xHelp = 40;
                    yHelp = 200;
                    help_box_scale = 0.8f;
                    scale_element = 0.35f;
                    _hand_spine.Draw(spriteBatch, eyePostion.X, eyePostion.Y);

                    break;
                case (int)help_texts.Help16:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Scans every cell, bottom row first and left to right. Each qualifying cell
                    // is drawn again, then a bubble sprite is laid over the same cell center. The
                    // bubble's texture, source rectangle, angle, origin and scale all come from
                    // the "Bubble" entry of _image_mapping_data and its sprite.
                    for (int row = rows - 1; row >= 0; row--)
                    {
                        for (int col = 0; col < cols; col++)
                        {
                            // "None" marks an empty cell. Both tests must pass, so a bubble flag
                            // on an empty cell draws nothing.
                            if ((_matrix[row, col] != "None") && _Bubble_matrix[row, col] == true)
                            {
                                DrawGems(row, col);
                                spriteBatch.Draw(_assets[_image_mapping_data["Bubble"].texture_index],
                                    new Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight + imageHeight / 2),
                                    _sprites[_image_mapping_data["Bubble"].image_name]._source, Color.White,
                                        _sprites[_image_mapping_data["Bubble"].image_name].angle,
                                        _sprites[_image_mapping_data["Bubble"].image_name].center,
                                    _image_mapping_data["Bubble"].scale, SpriteEffects.None, 0);
                            }
                        }
                    }


                    help_text = "Make a match"
                                        + "#on the Bubble"
                                        + "#to clear it";

                    xHelp = 40;
                    yHelp = 120;
                    help_box_scale = 0.83f;
                    scale_element = 0.35f;
                    // The hand uses a fixed cell, row 2, column 3, rather than one found by the
                    // scan.
                    DrawHand(2, 3);


                    break;
                case (int)help_texts.Help17:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Toolbar slot 2: center x = 206.
                    space_numbers = 2;

                    spriteBatch.Draw(_assets[14 + space_numbers], new Vector2(88 + space_numbers * 74 - 30, 770), null, Color.White, 0,
                                        new Vector2(_assets[14 + space_numbers].Width / 2, _assets[14 + space_numbers].Height / 2), 0.75f,
                                        SpriteEffects.None, 0);

                    help_text = "Click here to"
                                        + "#select the"
                                        + "#Column Cleaner!";

                    xHelp = 80;
                    yHelp = 480;
                    help_box_scale = 0.8f;
                    scale_element = 0.33f;
                    _hand_spine.Draw(spriteBatch, (space_numbers * 74 + (88 - 30)), 770);
                    break;

                case (int)help_texts.Help18:
                    // Help18 is the column counterpart of Help15. It draws no cover, a 1.3 by 12.1
                    // stretch gives a tall, thin band at (247, 445), and the hand is on row 4,
                    // column 4.
                    eyePostion = new Vector2(247, 445);
                    eyeScale = new Vector2(1.3f, 12.1f);
                    spriteBatch.Draw(SpriteArray[3], eyePostion, null, Color.White, 0,
                                       new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale,
                                       SpriteEffects.None, 0);

                    help_text = "Click here to clear"
                                        + "#elements of this"
                                        + "#column";

                    xHelp = 50;
                    yHelp = 190;
                    help_box_scale = 0.85f;
                    scale_element = 0.33f;
                    DrawHand(4, 4);
                    break;

                case (int)help_texts.Help19:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Three cells of row 3, columns 1 to 3, are drawn before the brick so the
                    // brick appears beside the match. The hand is on the middle cell, column 2.
                    DrawGems(3, 1);
                    DrawGems(3, 2);
                    DrawGems(3, 3);
                    Draw_Help_element("Fixed_Brick");

                    help_text = "Make a match"
                                        + "#next to Brick"
                                        + "#to break it";

                    xHelp = 20;
                    yHelp = 130;
                    help_box_scale = 0.89f;
                    scale_element = 0.33f;
                    DrawHand(3, 2);
                    break;

                case (int)help_texts.Help20:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Toolbar slot 3: center x = 280.
                    space_numbers = 3;

                    spriteBatch.Draw(_assets[14 + space_numbers], new Vector2(88 + space_numbers * 74 - 30, 770), null, Color.White, 0,
                                        new Vector2(_assets[14 + space_numbers].Width / 2, _assets[14 + space_numbers].Height / 2), 0.75f,
                                        SpriteEffects.None, 0);


                    help_text = "Click here to"
                                        + "#select the Magic"
                                        + "#Wand!";


                    xHelp = 90;
                    yHelp = 480;
                    help_box_scale = 0.83f;
                    scale_element = 0.3f;
                    _hand_spine.Draw(spriteBatch, (space_numbers * 74 + (88 - 30)), 770);
                    break;

                case (int)help_texts.Help21:

                    // Help21 draws no cover. A 2 by 2 highlight is set before DrawEye on row 3,
                    // column 4, and the hand points at the same cell.
                    eyeScale = new Vector2(2, 2);
                    DrawEye(3, 4);

                    help_text = "Click this cube to"
                                        + "#collect or remove"
                                        + "#all same color cubes";

                    xHelp = 40;
                    yHelp = 150;
                    help_box_scale = 0.88f;
                    scale_element = 0.3f;
                    DrawHand(3, 4);

                    break;

                case (int)help_texts.Help22:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Same bottom-up scan as the bubble step, but it picks non-empty cells for
                    // which CheckForCage returns true. Each one is drawn again with an ice-shine
                    // frame at 0.55 scale on its center.
                    for (int row = rows - 1; row >= 0; row--)
                    {
                        for (int col = 0; col < cols; col++)
                        {
                            if ((_matrix[row, col] != "None") && CheckForCage(row, col) == true)
                            {
                                DrawGems(row, col);
                                _ice_shine.Draw(spriteBatch, 0,
                                    new Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight + imageHeight / 2), 0.55f);
                            }
                        }
                    }
                    // Two more cells in column 0 (rows 1 and 0) are drawn outside the scan. The
                    // hand points at row 1 of that column.
                    DrawGems(1, 0);
                    DrawGems(0, 0);

                    help_text = "Make a color match"
                                        + "#next to Ice to"
                                        + "#break it";

                    xHelp = 40;
                    yHelp = 380;
                    help_box_scale = 0.85f;
                    scale_element = 0.31f;
                    DrawHand(1, 0);

                    break;
                case (int)help_texts.Help23:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Toolbar slot 4: center x = 354, the furthest right of the slots these steps
                    // use.
                    space_numbers = 4;

                    spriteBatch.Draw(_assets[14 + space_numbers], new Vector2(88 + space_numbers * 74 - 30, 770), null, Color.White, 0,
                                        new Vector2(_assets[14 + space_numbers].Width / 2, _assets[14 + space_numbers].Height / 2), 0.75f,
                                        SpriteEffects.None, 0);


                    help_text = "Click here to"
                                        + "#select the"
                                        + "#Syringe!";


                    xHelp = 120;
                    yHelp = 480;
                    help_box_scale = 0.8f;
                    scale_element = 0.3f;
                    _hand_spine.Draw(spriteBatch, (space_numbers * 74 + (88 - 30)), 770);
                    break;
                case (int)help_texts.Help24:

                    // Help24 draws no cover. It follows the same pattern as Help21, on row 4,
                    // column 4.
                    eyeScale = new Vector2(2, 2);
                    DrawEye(4, 4);

                    help_text = "Click this cube"
                                        + "#to change"
                                        + "#its color";

                    xHelp = 40;
                    yHelp = 190;
                    help_box_scale = 0.8f;
                    scale_element = 0.33f;
                    DrawHand(4, 4);
                    break;
                case (int)help_texts.Help25:

                    // Help25 only shows a two-line message at (140, 320). No cover, highlight or
                    // pointer is drawn.
                    help_text = "Choose a color syringe to"
                                        + "#change cube's color";

                    xHelp = 140;
                    yHelp = 320;
                    help_box_scale = 1f;
                    break;
                case (int)help_texts.Help26:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Draws each cell whose _matrix value is exactly "Fixed_Ice", using that
                    // name's mapping entry for texture, source rectangle, angle and center. The
                    // angle gets an extra quarter turn (ToRadians(90) is pi/2), and the height
                    // scale an extra factor of 1.1, both times scale_for_orientation. For a
                    // mapping scale of 0.5 and an orientation factor of 1, the sprite is scaled
                    // 0.5 wide and 0.55 tall.
                    for (int row = rows - 1; row >= 0; row--)
                    {
                        for (int col = 0; col < cols; col++)
                        {
                            if (_matrix[row, col] == "Fixed_Ice")
                            {
                                string image_name = _image_mapping_data[_matrix[row, col]].image_name;
                                int texture_index = _image_mapping_data[_matrix[row, col]].texture_index;
                                spriteBatch.Draw(_assets[texture_index],
                                    new Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight + imageHeight / 2),
                                    _sprites[image_name]._source, Color.White,
                                        _sprites[image_name].angle + MathHelper.ToRadians(90),
                                        _sprites[image_name].center,
                                    new Vector2((_image_mapping_data[_matrix[row, col]].scale) * scale_for_orientation,
                                                (_image_mapping_data[_matrix[row, col]].scale) * 1.1f * scale_for_orientation),
                                    SpriteEffects.None, 0);
                            }
                        }
                    }
                    // Four pieces, so four lines. No hand or highlight is drawn for this step.
                    help_text = "Watch out for the" +
                                         "#Spider-Web.If you" +
                                         "#don't clear it,the" +
                                         "#web will expand.";

                    xHelp = 40;
                    yHelp = 260;
                    help_box_scale = 0.9f;
                    scale_element = 0.35f;

                    break;


                case (int)help_texts.Help27:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Four separately named brick blocks, each drawn by its own name.
                    Draw_Help_element("Fixed_Brick_Block1");
                    Draw_Help_element("Fixed_Brick_Block2");
                    Draw_Help_element("Fixed_Brick_Block3");
                    Draw_Help_element("Fixed_Brick_Block4");

                    help_text = "Make a color match" +
                                         "#next to a Color" +
                                         "#Brick to break it.";


                    xHelp = 40;
                    yHelp = 170;
                    help_box_scale = 1.0f;
                    scale_element = 0.35f;

                    break;


                case (int)help_texts.Help28:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Four scattered cells: row 1 column 4, and row 4 columns 1, 4 and 7. No hand
                    // is drawn.
                    DrawGems(1, 4);
                    DrawGems(4, 1);
                    DrawGems(4, 4);
                    DrawGems(4, 7);

                    help_text = "Clear the bomb" +
                                        "#cube before it" +
                                        "#explodes.";

                    xHelp = 40;
                    yHelp = 460;
                    help_box_scale = 0.8f;
                    scale_element = 0.33f;


                    break;
                case (int)help_texts.Help29:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // A single named piece over the 75 percent cover. The box is placed low, at y
                    // 500.
                    Draw_Help_element("Move_Pig_Bank");

                    help_text = "Ice-Cream can" +
                                        "#be cleared with" +
                                        "#Rocket or Bomb";

                    xHelp = 40;
                    yHelp = 500;
                    help_box_scale = 0.9f;
                    scale_element = 0.33f;


                    break;

                case (int)help_texts.Help30:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Each rotor object in _listOfRotor draws itself over the cover, in list
                    // order.
                    for (int gear = 0; gear < _listOfRotor.Count; gear++)
                    {
                        _listOfRotor[gear].Draw(spriteBatch);
                    }

                    help_text = "Match all colors" +
                                        "#next to the" +
                                        "#Glass-Tray to" +
                                        "#collect it!";

                    xHelp = 40;
                    yHelp = 130;
                    help_box_scale = 0.9f;
                    scale_element = 0.33f;


                    break;

                case (int)help_texts.Help31:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Draws what Draw_Help_Contains_String selects for the string "Hat". No hand
                    // or highlight follows.
                    Draw_Help_Contains_String("Hat");
                    help_text = "Match same color" +
                                        "#next to a Gift" +
                                        "#Box to see" +
                                        "#what's inside!";

                    xHelp = 40;
                    yHelp = 120;
                    help_box_scale = 0.9f;
                    scale_element = 0.32f;

                    break;

                case (int)help_texts.Help32:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Same helper, selecting by "Crystal". The box is placed near the top, at y
                    // 60.
                    Draw_Help_Contains_String("Crystal");
                    help_text = "These crystal cubes" +
                                        "#changes color after" +
                                        "#every move you" +
                                        "#make!";

                    xHelp = 40;
                    yHelp = 60;
                    help_box_scale = 1.0f;
                    scale_element = 0.35f;

                    break;

                case (int)help_texts.Help33:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // A single named piece. The three-line message uses the 0.33 text scale.
                    Draw_Help_element("Move_Easter_Egg");
                    help_text = "Make 2 matches next" +
                                        "#to the Easter Egg" +
                                        "#to get the chocolate!";

                    xHelp = 40;
                    yHelp = 100;
                    help_box_scale = 1f;
                    scale_element = 0.33f;

                    break;
                case (int)help_texts.Help34:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Each object in _listOfBowling draws itself. The same list is drawn again for
                    // Help44.
                    for (int Bowling = 0; Bowling < _listOfBowling.Count; Bowling++)
                    {
                        _listOfBowling[Bowling].Draw(spriteBatch);
                    }

                    help_text = "Make matches next" +
                                        "#to Plate to collect" +
                                        "#Nachos Dish!";

                    xHelp = 20;
                    yHelp = 160;
                    help_box_scale = 1f;
                    scale_element = 0.35f;

                    break;

                case (int)help_texts.Help35:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Two cells in column 3, rows 0 and 1. The hand is on row 1.
                    DrawGems(0, 3);
                    DrawGems(1, 3);
                    help_text = "Match 2 Glass-Case" +
                                        "#together to break" +
                                        "#the glass!";

                    xHelp = 40;
                    yHelp = 90;
                    help_box_scale = 0.9f;
                    scale_element = 0.33f;
                    DrawHand(1, 3);
                    break;
                case (int)help_texts.Help36:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Row 1, columns 3 and 4. The hand stays on column 3.
                    DrawGems(1, 3);
                    DrawGems(1, 4);
                    help_text = "Now match 2" +
                                        "#breaked Glass-Case" +
                                        "#to collect the" +
                                        "#Butterfly!";

                    xHelp = 40;
                    yHelp = 90;
                    help_box_scale = 1.0f;
                    scale_element = 0.33f;
                    DrawHand(1, 3);
                    break;

                case (int)help_texts.Help37:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // A single named piece with no hand. The box is at y 500, as in Help29.
                    Draw_Help_element("Move_Thief_Pig");

                    help_text = "Collect Ice-Cream" +
                                        "#by using Rocket or" +
                                        "#Bomb two times!";


                    xHelp = 20;
                    yHelp = 500;
                    help_box_scale = 1f;
                    scale_element = 0.33f;


                    break;

                case (int)help_texts.Help38:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Only the upper layer of each item in _list_of_fixed_items is drawn over the
                    // cover.
                    for (int i = 0; i < _list_of_fixed_items.Count; i++)
                    {
                        _list_of_fixed_items[i].DrawUpperLayer(spriteBatch);
                    }

                    help_text = "Watch out! The Spider" +
                                        "#generates web and it" +
                                        "#can not be cleared!";

                    xHelp = 20;
                    yHelp = 370;
                    help_box_scale = 1f;
                    scale_element = 0.32f;

                    break;

                case (int)help_texts.Help39:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Draw_Help_Fixed_Items selects fixed items by the name "Fixed_Toaster". The
                    // same helper is called with other names in later steps.
                    Draw_Help_Fixed_Items("Fixed_Toaster");
                    help_text = "Make matches next" +
                                        "#to the Carrot Field" +
                                        "#to collect Carrots!";

                    xHelp = 40;
                    yHelp = 110;
                    help_box_scale = 0.9f;
                    scale_element = 0.32f;

                    break;

                case (int)help_texts.Help40:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Six numbered jar pieces, each drawn by its own name before the message.
                    Draw_Help_element("Move_Jar1");
                    Draw_Help_element("Move_Jar2");
                    Draw_Help_element("Move_Jar3");
                    Draw_Help_element("Move_Jar4");
                    Draw_Help_element("Move_Jar5");
                    Draw_Help_element("Move_Jar6");
                    help_text = "Make a color match" +
                                        "#next to Wax Doll" +
                                        "#to collect it!";


                    xHelp = 30;
                    yHelp = 70;
                    help_box_scale = 0.95f;
                    scale_element = 0.33f;

                    break;

                case (int)help_texts.Help41:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Fixed items selected by "Fixed_Canon_One". The message has four lines at
                    // 0.35 scale.
                    Draw_Help_Fixed_Items("Fixed_Canon_One");

                    help_text = "Make 3 matches" +
                                        "#next to the" +
                                        "#Acorn-Generator" +
                                        "#to create Acorns!";

                    xHelp = 40;
                    yHelp = 100;
                    help_box_scale = 0.9f;
                    scale_element = 0.35f;

                    break;

                case (int)help_texts.Help42:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // A single named piece. The four-line message box sits high, at y 60.
                    Draw_Help_element("Move_Pumpkin_One");

                    help_text = "Make 3 matches next" +
                                        "#to the empty Glass" +
                                        "#to collect Filled" +
                                        "#Glass!";

                    xHelp = 20;
                    yHelp = 60;
                    help_box_scale = 1f;
                    scale_element = 0.33f;

                    break;

                case (int)help_texts.Help43:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Fixed items selected by "Fixed_Washer_One".
                    Draw_Help_Fixed_Items("Fixed_Washer_One");
                    help_text = "Make 3 matches" +
                                        "#next to a Washer" +
                                        "#to generate" +
                                        "#Bubbles!";

                    xHelp = 20;
                    yHelp = 60;
                    help_box_scale = 0.9f;
                    scale_element = 0.35f;

                    break;

                case (int)help_texts.Help44:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Draws the same bowling list as Help34, with a different message and box
                    // position.
                    for (int Bowling = 0; Bowling < _listOfBowling.Count; Bowling++)
                    {
                        _listOfBowling[Bowling].Draw(spriteBatch);
                    }

                    help_text = "Make a color match" +
                                        "#next to Bowling Pins" +
                                        "#to knock them down!";

                    xHelp = 20;
                    yHelp = 120;
                    help_box_scale = 1f;
                    scale_element = 0.33f;

                    break;

                case (int)help_texts.Help45:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Three named pieces drawn in turn: the metal block, then a bomb and a
                    // vertical rocket.
                    Draw_Help_element("Fixed_Metal");
                    Draw_Help_element("Move_Bomb_Blast");
                    Draw_Help_element("Move_Vertical_Blast");
                    help_text = "This Brick can" +
                                        "#be cleared with" +
                                        "#Rocket or Bomb!";

                    xHelp = 40;
                    yHelp = 160;
                    help_box_scale = 0.9f;
                    scale_element = 0.35f;


                    break;

                case (int)help_texts.Help46:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // A single named piece. The four-line message is at 0.35 scale in a 0.9 box.
                    Draw_Help_element("Move_Ufo_One");
                    help_text = "Match cubes next" +
                                        "#to Lamps twice" +
                                        "#in a row to" +
                                        "#collect them!";

                    xHelp = 40;
                    yHelp = 130;
                    help_box_scale = 0.9f;
                    scale_element = 0.35f;


                    break;


                case (int)help_texts.Help47:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Fixed items selected by "Fixed_Carton_One".
                    Draw_Help_Fixed_Items("Fixed_Carton_One");
                    help_text = "Make 3 matches" +
                                        "#next to an Egg" +
                                        "#Maker to generate" +
                                        "#Easter eggs!";

                    xHelp = 40;
                    yHelp = 80;
                    help_box_scale = 0.9f;
                    scale_element = 0.33f;

                    break;
                case (int)help_texts.Help48:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Two fixed-item names are drawn, each by a separate helper call.
                    Draw_Help_Fixed_Items("Fixed_Toaster1");
                    Draw_Help_Fixed_Items("Fixed_Toaster2");
                    help_text = "Make a color match" +
                                        "#next to Cookie jar" +
                                        "#to collect the" +
                                        "#cookies!";

                    xHelp = 20;
                    yHelp = 55;
                    help_box_scale = 1f;
                    scale_element = 0.33f;

                    break;
                case (int)help_texts.Help49:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // A single named piece. A box scale of 1.05, the largest used here alongside
                    // Help10, makes room for four long lines.
                    Draw_Help_element("Move_Crab");
                    help_text = "Butterfly swaps with a" +
                                        "#cube on every move." +
                                        "#It can be cleared" +
                                        "#with Rocket or Bomb!";

                    xHelp = 10;
                    yHelp = 120;
                    // At 1.05 the text region becomes (int)(208 * 1.05) = 218 by (int)(146 * 1.05)
                    // = 153 pixels.
                    help_box_scale = 1.05f;
                    scale_element = 0.33f;

                    break;

                case (int)help_texts.Help50:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Each stack object in _listOfStack draws itself, in list order.
                    for (int stack_index = 0; stack_index < _listOfStack.Count; stack_index++)
                        _listOfStack[stack_index].Draw(spriteBatch);

                    help_text = "Make a color match" +
                                        "#with the topmost" +
                                        "#ring next to" +
                                        "#the Stacker toys!";

                    xHelp = 20;
                    yHelp = 150;
                    help_box_scale = 1f;
                    scale_element = 0.33f;

                    break;

                case (int)help_texts.Help51:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // A single named piece. The box is placed at (40, 180).
                    Draw_Help_element("Move_Soap");

                    help_text = "Clear Soap with" +
                                        "#Rocket or Bomb" +
                                        "#to create Bubbles!";

                    xHelp = 40;
                    yHelp = 180;
                    help_box_scale = 0.9f;
                    scale_element = 0.33f;

                    break;
                case (int)help_texts.Help52:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Fixed items selected by "Fixed_LaunchPad_One".
                    Draw_Help_Fixed_Items("Fixed_LaunchPad_One");

                    help_text = "Make 3 matches" +
                                        "#next to a Launch-" +
                                        "#Pad to launch" +
                                        "#Rocket Toy!";

                    xHelp = 40;
                    yHelp = 150;
                    help_box_scale = 0.9f;
                    scale_element = 0.33f;
                    break;
                case (int)help_texts.Help53:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Items selected by the string "Fly" through Draw_Help_Contains_String.
                    Draw_Help_Contains_String("Fly");
                    help_text = "Make 2 color" +
                                        "#matches next to" +
                                        "#a box to break it!";

                    xHelp = 20;
                    yHelp = 60;
                    help_box_scale = 1f;
                    scale_element = 0.35f;
                    break;
                case (int)help_texts.Help54:

                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                    // Items selected by "Teddy". The box is shrunk to 0.8.
                    Draw_Help_Contains_String("Teddy");
                    help_text = "Put Teddy Bear" +
                                        "#in the box" +
                                        "#to collect it!";

                    xHelp = 40;
                    yHelp = 80;
                    help_box_scale = 0.8f;
                    scale_element = 0.33f;

                    break;
            }

            // The text region is a fixed 208 by 146 area of the unscaled box, truncated to whole
            // pixels after scaling. At 0.8 it becomes 166 by 116 (from 166.4 and 116.8).
            text_area_width = (int)(208 * help_box_scale);
            text_area_height = (int)(146 * help_box_scale);
            // The box texture's own size, scaled the same way. It sets the drawn box size and the
            // Continue button's corner.
            textureWidth = (int)(SpriteArray[5].Width * help_box_scale);
            textureHeight = (int)(SpriteArray[5].Height * help_box_scale);
            // Line pitch: the font's height for "W" at the chosen text scale, plus 10 percent.
            // With a "W" height of 40 at scale 0.35, each line advances 15.4 pixels.
            height_gap = scale_element * NEW_FONT.MeasureString("W").Height * 1.1f;

            // The text region starts 168 scaled pixels right of the box's left edge, 134.4 at
            // scale 0.8. The vertical offset stays zero at any scale.
            text_offset_x = 168 * help_box_scale;
            text_offset_y = 0 * help_box_scale;

            // The box is drawn 70 pixels below yHelp. The text loop adds the same 70 so it stays
            // inside the box.
            spriteBatch.Draw(SpriteArray[5], new Rectangle(xHelp, yHelp + 70, textureWidth, textureHeight), Color.White);
            // Splitting on '#' turns the concatenated message into lines. Three pieces give three
            // entries, four give four.
            string[] lines = help_text.Split('#');
            // space_numbers is reused here as the line index, so its earlier slot value is no
            // longer needed.
            for (space_numbers = 0; space_numbers < lines.Length; space_numbers++)
            {
                // Each line is centered in the text region. x adds half the leftover width (region
                // width minus the scaled measured width). y centers a block of lines.Length *
                // height_gap inside the region height, then steps down one pitch per line. For
                // three lines with a pitch of 15.4 in a 146-high region, the block is 46.2 tall,
                // so the first line starts 49.9 below the region top.
                spriteBatch.DrawString(NEW_FONT, lines[space_numbers], new Vector2(xHelp + text_offset_x + ((text_area_width - scale_element * NEW_FONT.MeasureString(lines[space_numbers]).Width) / 2),
                                    70 + yHelp + text_offset_y + ((text_area_height - (lines.Length * height_gap)) / 2) + space_numbers * height_gap), Color.White, 0, new Vector2(0, 0), scale_element, SpriteEffects.None, 0);
            }

            // The Continue button's right edge lines up with xHelp + textureWidth. Its top is half
            // its height above yHelp + textureHeight. This uses yHelp rather than the box's yHelp
            // + 70, so the button's top sits 70 pixels plus half its height above the box's bottom
            // edge.
            spriteBatch.Draw(_assets[25], new Vector2(xHelp + textureWidth - _assets[25].Width, yHelp + textureHeight - _assets[25].Height / 2), Color.White);

            // The label is drawn at a fixed 0.4 scale whatever help_box_scale is. It is centered
            // across the button's width and placed 13 pixels below the button's top.
            spriteBatch.DrawString(NEW_FONT, "Continue", new Vector2(xHelp + textureWidth - _assets[25].Width + ((_assets[25].Width - 0.4f * NEW_FONT.MeasureString("Continue").Width) / 2),
             yHelp + textureHeight - _assets[25].Height / 2 + 13), Color.White, 0, new Vector2(0, 0), 0.4f, SpriteEffects.None, 0);
        }
    }
}
