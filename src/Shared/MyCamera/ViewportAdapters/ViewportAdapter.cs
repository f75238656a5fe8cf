using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyCamera.ViewportAdapters
{
    /// <summary>
    /// Places the game's virtual screen (the size the screens draw in) in the window.
    /// </summary>
    public abstract class ViewportAdapter
    {
        protected ViewportAdapter(int virtualWidth, int virtualHeight)
        {
            VirtualWidth = virtualWidth;
            VirtualHeight = virtualHeight;
        }

        public int VirtualWidth { get; private set; }
        public int VirtualHeight { get; private set; }

        /// <summary>The part of the window the virtual screen is drawn in.</summary>
        public abstract Viewport Viewport { get; }

        /// <summary>The matrix from virtual coordinates to pixels of that viewport.</summary>
        public abstract Matrix GetScaleMatrix();
    }
}
