// Stand-in for MonoGame.Extended's bitmap fonts (BitmapFont, its content reader, SpriteBatch.DrawString extension)
// and Size2. A BitmapFont here draws with a SpriteFont: Content/custom_font.xnb and Content/font3.xnb are hand-made
// XNB files (header "XNB", platform 'd', version 5, flags 0, uint32 file size; one type reader
// "MonoGame.Extended.BitmapFonts.BitmapFontReader, Game" version 0; no shared resources; object = reader index 1 and
// a string) whose content is the name of the SpriteFont asset to draw with ("game_font" for both).
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame.Extended
{
    public struct Size2
    {
        public float Width;
        public float Height;

        public Size2(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }
}

namespace MonoGame.Extended.BitmapFonts
{
    public class BitmapFont
    {
        internal SpriteFont spriteFont;

        public BitmapFont(SpriteFont spriteFont)
        {
            this.spriteFont = spriteFont;
        }

        // Unscaled size; callers multiply by the scale they pass to DrawString.
        public Size2 MeasureString(string text)
        {
            Vector2 size = spriteFont.MeasureString(text);
            return new Size2(size.X, size.Y);
        }
    }

    public static class BitmapFontExtensions
    {
        public static void DrawString(this SpriteBatch spriteBatch, BitmapFont font, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effect, float layerDepth)
        {
            spriteBatch.DrawString(font.spriteFont, text, position, color, rotation, origin, scale, effect, layerDepth);
        }
    }

    public class BitmapFontReader : ContentTypeReader<BitmapFont>
    {
        protected override BitmapFont Read(ContentReader input, BitmapFont existingInstance)
        {
            return new BitmapFont(input.ContentManager.Load<SpriteFont>(input.ReadString()));
        }
    }
}
