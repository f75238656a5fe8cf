/*
 * Dims the whole screen with black at 0.7 alpha and checks taps against six button rectangles
 * stacked 72 pixels apart from y 195, before passing control to the base screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input.Touch;
using Shared;

namespace Toy_Blast.Code_Files
{
    internal class BuyCoinsScreen : GameScreen
    {
        static BuyCoinsScreen _instance;
        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        public static BuyCoinsScreen Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BuyCoinsScreen();
                }
                return _instance;
            }
        }

        public BuyCoinsScreen()
        {
            myGestureType = GestureType.Tap;
        }

        public override void ReInitialize()
        {
            base.ReInitialize();
        }
        public override void Update(GameTime gameTime)
        {
            // Drains every queued gesture each update so that none carry over to later frames.
            // Button i sits at y = 195 + 72i; for example, i = 2 covers y 339 to 388 and x 245 to
            // 373.
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType == GestureType.Tap)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (screenManager.checkPoints(new Rectangle(245, 195 + i * 72, 129, 50)))
                        {
                            break;
                        }
                    }
                }
            }
            base.Update(gameTime);
        }
        void ReturnFromStoreCallback(string productId, string receipt, bool iserror)
        {

        }
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);
            base.Draw(gameTime);
        }
    }
}
