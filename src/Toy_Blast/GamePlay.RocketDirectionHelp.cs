/*
 * Draws the help panel explaining that a rocket switches between horizontal and vertical after
 * each move. It shows two centred text lines, then a row beneath them with a horizontal rocket
 * sprite, a "<==>" arrow and a vertical rocket sprite. Drawing goes through the shared
 * spriteBatch, so the method has to be called between the batch's Begin and End.
 */
using MonoGame.Extended.BitmapFonts;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;

namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
        #region  Bonus fonksiyonları
        /// <summary>
        /// All y values and both sprite x values are fixed pixel positions; only the text x values
        /// are computed, by centring on Device_Width.
        /// </summary>
        private void DrawRocketChangeDirectionHelp()
        {
            // '#' marks the line break, so the message splits into two lines drawn 25 pixels
            // apart.
            string[] help_text = "Rocket changes its direction#after every move".Split('#');
            // The measured width is multiplied by the same 0.75 * scale_for_orientation that is
            // used as the draw scale, so each line is truly centred. For example, with
            // Device_Width 480, scale 0.9 and a measured width of 300, x = (480 - 202.5) / 2 =
            // 138.75. Line i is drawn at y 650 + 25 * i.
            for (int i = 0; i < help_text.Length; i++)
                spriteBatch.DrawString(Bitmap_Font, help_text[i], new Vector2((Device_Width - 0.75f * scale_for_orientation * Bitmap_Font.MeasureString(help_text[i]).Width) / 2f, 550 + i * 25 + 100), Color.White, 0.0f, new Vector2(0, 0), 0.75f * scale_for_orientation, SpriteEffects.None, 0f);
            string sprite_name = "Horizontal";
            // Texture 13 of LevelPage is a sheet. _sprites gives the source rectangle, and its
            // angle and center fields are passed as rotation and origin. The sprite is drawn at
            // 0.6 of the orientation scale.
            spriteBatch.Draw(LevelPage.Instance._textures[13], new Vector2(150, 760), new Rectangle?(_sprites[sprite_name]._source), Color.White, _sprites[sprite_name].angle, _sprites[sprite_name].center, 0.6f * scale_for_orientation, SpriteEffects.None, 0f);
            // The arrow is centred like the text, at y 750, between the two rockets drawn at x 150
            // and x 335.
            spriteBatch.DrawString(Bitmap_Font, "<==>", new Vector2((Device_Width - 0.75f * scale_for_orientation * Bitmap_Font.MeasureString("<==>").Width) / 2f, 750), Color.White, 0.0f, new Vector2(0, 0), 0.75f * scale_for_orientation, SpriteEffects.None, 0f);
            sprite_name = "Vertical";
            spriteBatch.Draw(LevelPage.Instance._textures[13], new Vector2(335, 760), new Rectangle?(_sprites[sprite_name]._source), Color.White, _sprites[sprite_name].angle, _sprites[sprite_name].center, 0.6f * scale_for_orientation, SpriteEffects.None, 0f);
        }
        #endregion
    }
}
