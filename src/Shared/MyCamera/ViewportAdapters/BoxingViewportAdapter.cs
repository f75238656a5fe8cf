using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyCamera.ViewportAdapters
{
    /// <summary>
    /// Scales the virtual screen into the window as large as it fits keeping its shape, centred,
    /// with black bars on the sides or at the top and bottom, and draws into that box by setting
    /// the GraphicsDevice viewport to it.
    /// </summary>
    public class BoxingViewportAdapter : ViewportAdapter
    {
        private readonly GameWindow _window;
        private readonly GraphicsDevice _graphicsDevice;

        public BoxingViewportAdapter(GameWindow window, GraphicsDevice graphicsDevice, int virtualWidth, int virtualHeight)
            : base(virtualWidth, virtualHeight)
        {
            _window = window;
            _graphicsDevice = graphicsDevice;
            _graphicsDevice.Viewport = Viewport;
        }

        public override Viewport Viewport
        {
            get
            {
                Rectangle window = _window.ClientBounds;
                float scale = Math.Min((float)window.Width / VirtualWidth, (float)window.Height / VirtualHeight);
                int width = (int)(VirtualWidth * scale + 0.5f);
                int height = (int)(VirtualHeight * scale + 0.5f);
                return new Viewport((window.Width - width) / 2, (window.Height - height) / 2, width, height);
            }
        }

        public override Matrix GetScaleMatrix()
        {
            // The device resets its viewport when the window changes size, so it is set again
            // each time the screens ask for their matrix.
            Viewport viewport = Viewport;
            _graphicsDevice.Viewport = viewport;
            return Matrix.CreateScale((float)viewport.Width / VirtualWidth, (float)viewport.Height / VirtualHeight, 1f);
        }
    }
}
