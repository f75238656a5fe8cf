using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MyCamera.ViewportAdapters;

namespace MyCamera
{
    /// <summary>
    /// The view the screens draw with: the virtual screen, zoomed by Zoom, placed in the window by
    /// the viewport adapter. The camera does not move.
    /// </summary>
    public class Camera2D
    {
        private readonly ViewportAdapter _viewportAdapter;

        public Camera2D(ViewportAdapter viewportAdapter)
        {
            _viewportAdapter = viewportAdapter;
            Zoom = 1f;
        }

        public float Zoom { get; set; }

        /// <summary>
        /// The matrix for SpriteBatch.Begin. parallaxFactor scales the camera's movement, and the
        /// camera does not move, so it changes nothing.
        /// </summary>
        public Matrix GetViewMatrix(Vector2 parallaxFactor)
        {
            return Matrix.CreateScale(Zoom, Zoom, 1f) * _viewportAdapter.GetScaleMatrix();
        }

        /// <summary>Turns a window point (a tap) into virtual-screen coordinates.</summary>
        public Vector2 ScreenToWorld(Vector2 screenPosition)
        {
            Viewport viewport = _viewportAdapter.Viewport;
            return Vector2.Transform(screenPosition - new Vector2(viewport.X, viewport.Y), Matrix.Invert(GetViewMatrix(Vector2.Zero)));
        }
    }
}
