/*
 * Shows a modal offer to buy three uses of one power-up for coins. A caller sets _selected_power
 * to a value from 0 to 7 and then calls ReInitialize, which picks the title and description for
 * that power; Update and Draw both index arrays with it, so values outside 0 to 7 throw. Update
 * reads taps on the Cancel and price buttons. On a purchase it deducts coins, adds three uses to
 * the right count array, saves the result and closes the pop-up; when coins are short it opens an
 * Android alert. Powers 0 to 4 are counted in MainPage and 5 to 7 in LevelPage.Instance.
 */
using System;
using MonoGame.Extended;
using MonoGame.Extended.BitmapFonts;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Toy_Blast.Code_Files;
using Shared;
using Android.App;
using Android.Content;

namespace Toy_Blast
{
    class PowerAddScreen:GameScreen
    {
        public int _selected_power;
        string power_title;
        /// <summary>
        /// Created lazily on first access to Instance and reused afterwards, so _selected_power and
        /// the chosen texts persist between showings until ReInitialize runs again.
        /// </summary>
        static PowerAddScreen _instance = null;
        Texture2D pop_up;
        string _power_description;
        float ygap_power_description;
        int power_gap;
        /// <summary>
        /// Coin price per power, indexed by _selected_power in the same order as the titles in
        /// ReInitialize: Hammer Tool 100, Row Cleaner 200, Column Cleaner 300, Magic Wand and
        /// Syringe 400, then Rocket 100, Bomb 200 and Magnet 300.
        /// </summary>
        int[] _power_rate = { 100, 200, 300, 400, 400, 100, 200, 300 };

        public static PowerAddScreen Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PowerAddScreen();
                }
                return _instance;
            }
        }

        public PowerAddScreen()
        {
            isBottomAddAvailable = true;
            myGestureType = GestureType.Tap;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The '#' in each description marks a line break, and Draw splits on it.
        /// ygap_power_description lifts the text by 10 pixels for some two-line descriptions, and
        /// power_gap nudges the icon up by a few pixels per power.
        /// </summary>
        public override void ReInitialize()
        {
            string[] _title = { "Hammer Tool", "Row Cleaner", "Column Cleaner", "Magic Wand", "Syringe", "Rocket", "Bomb", "Magnet" };
            power_title = _title[_selected_power];
            _power_description = "";
            switch (_selected_power){
                case 0:
                    _power_description = "Removes a single item.";
                    ygap_power_description = 0;
                    power_gap = -8;
                    break;
                case 1:
                    _power_description = "Removes all items in#a row.";
                    ygap_power_description = -10;
                    power_gap = -6;
                    break;
                case 2:
                    _power_description = "Removes all items in#a column.";
                    ygap_power_description = -10;
                    power_gap = -9;
                    break;
                case 3:
                    _power_description = "Removes all items of#same color.";
                    ygap_power_description = -10;
                    power_gap = -5;
                    break;
                case 4:
                    _power_description = "Changes color of a cube.";
                    ygap_power_description = 0;
                    power_gap = -8;
                    break;
                case 5:
                    _power_description = "Place a rocket at a random#place on the board";
                    ygap_power_description = 0;
                    power_gap = -8;
                    break;
                case 6:
                    _power_description = "Place a bomb at a random#place on the board.";
                    ygap_power_description = 0;
                    power_gap = -8;
                    break;
                case 7:
                    _power_description = "Place a color magnet#at a random place#on the board.";
                    ygap_power_description = 0;
                    power_gap = -8;
                    break;
            }
            base.ReInitialize();
        }
        public override void LoadContent()
        {

        }
        public override void Update(GameTime gameTime)
        {
            // Reads every queued gesture in the same frame, so old taps don't carry into later
            // frames; only taps are acted on.
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType == GestureType.Tap)
                {
                    // y_tem is a horizontal offset for the button row and y_move is its top edge;
                    // Draw puts the buttons at the same place in both orientations.
                    int y_tem, y_move;
                    if (screenManager.screen_orientation == Shared.ScreenManager.Orientation.Landscape)
                    {
                        y_tem = 0;
                        y_move = 515;
                    }
                    else
                    {
                        y_tem = 0; y_move = 515;
                    }

                    for (int i = 0; i < 2; i++)
                    {
                        // Button i starts at x = y_tem + 84 + i * 170 and is 135 wide and 50 tall.
                        // In portrait that is 84 to 219 for Cancel and 254 to 389 for the price
                        // button, both from y 515.
                        if (screenManager.checkPoints(Rectangle(y_tem + 84 + i * 170, y_move, 135, 50)))
                        {
                            switch (i)
                            {
                                case 0:
                                    screenManager.swapScreen();
                                    break;
                                case 1:
                                      // The price is checked before any change, so a short balance
                                      // leaves counts and coins untouched and only shows the
                                      // alert. Example: Bomb is index 6 and costs 200; with 250
                                      // coins, LevelPage count slot 1 gains 3 and coins drop to
                                      // 50.
                                      if (MainPage.TotalCoins >= _power_rate[_selected_power])
                                      {
                                          if (_selected_power < 5)
                                          {
                                              MainPage._power_count[_selected_power] += 3;
                                              MainPage.TotalCoins -= _power_rate[_selected_power];
                                              // Saved after the deduction, so the coin total
                                              // written by the helper is the new balance.
                                              UpdateDatabaseInfo(_selected_power, MainPage._power_count[_selected_power]);

                                          }

                                          else
                                          {
                                              // Powers 5 to 7 use slots 0 to 2 of LevelPage's
                                              // array, hence the subtraction of 5.
                                              LevelPage.Instance._power_count[_selected_power - 5] += 3;
                                               MainPage.TotalCoins -= _power_rate[_selected_power];
                                              MainPage.UpdateDatabaseInfo(_selected_power-5, LevelPage.Instance._power_count[_selected_power - 5], 3, 0);
                                               // Passes 5 and the new balance to the private
                                               // helper, which writes them through UpdatePowerInfo.
                                               UpdateDatabaseInfo(5, MainPage.TotalCoins);
                                          }
                                          // The pop-up closes here only after a successful
                                          // purchase; on the short-coins path it is closed from
                                          // the alert's Ok button instead.
                                          screenManager.swapScreen();
                                      }
                                      else
                                      {
                                          ShowMessage();
                                      }
                                    break;
                            }
                        }

                    }
                }
            }
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            // Dims the whole screen with black at 70 percent opacity behind the pop-up.
            spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);
            pop_up = GamePlay.Instance.SpriteArray[11];
            spriteBatch.Draw(pop_up, Vector2(Device_Width / 2, Device_Height / 2), null, Color.White, 0, Vector2(pop_up.Width / 2, pop_up.Height / 2), 1, SpriteEffects.None, 0);
            // Centred text: the measured width is scaled by the same factor used to draw, here
            // 0.75, so x = (Device_Width - 0.75 * width) / 2.
            spriteBatch.DrawString(Bitmap_Font, "BUY POWER", Vector2((Device_Width - 0.75f * Bitmap_Font.MeasureString("BUY POWER").Width) / 2, 192), Color.White, 0, Vector2(0, 0), 0.75f, SpriteEffects.None, 0);
            spriteBatch.DrawString(NEW_FONT, power_title, Vector2((Device_Width - 0.55f * NEW_FONT.MeasureString(power_title).Width) / 2, 260), Color.White, 0, Vector2(0, 0), 0.55f, SpriteEffects.None, 0);
            pop_up = GamePlay.Instance._assets[1];
            spriteBatch.Draw(pop_up, Vector2(Device_Width / 2, 360), null, Color.White, 0, Vector2(pop_up.Width / 2, pop_up.Height / 2), 0.75f, SpriteEffects.None, 0);
            // Powers 0 to 4 each have their own texture at _assets[14 + index], drawn at 0.5 * 1.7
            // = 0.85 scale. Powers 5 to 7 are cut by sprite name from the atlas in LevelPage's
            // texture 13.
            if (_selected_power < 5)
            {
                float[] _scale = { 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
                spriteBatch.Draw(GamePlay.Instance._assets[14 + _selected_power], Vector2(Device_Width / 2 - 30, 350 + power_gap + 20), null, Color.White, 0, Vector2(GamePlay.Instance._assets[14 + _selected_power].Width / 2, GamePlay.Instance._assets[14 + _selected_power].Height / 2), _scale[_selected_power] * 1.7f, SpriteEffects.None, 0);
            }
            else
            {
                float[] _scale = { 0.9f, 0.9f, 0.65f };
                string[] _title = { "Rotor", "Bomb", "Collect_Color_Blast" };
                spriteBatch.Draw(LevelPage.Instance._textures[13], Vector2(Device_Width / 2 - 30, 350 + power_gap + 20), GamePlay._sprites[_title[_selected_power - 5]]._source, Color.White, GamePlay._sprites[_title[_selected_power - 5]].angle, GamePlay._sprites[_title[_selected_power - 5]].center, _scale[_selected_power - 5], SpriteEffects.None, 0);
            }
            spriteBatch.DrawString(Bitmap_Font, "X 3", Vector2(250, 345), Color.Yellow, 0, Vector2(0, 0), 1, SpriteEffects.None, 0);
            // Each '#'-separated part is drawn 28 pixels below the previous one at 0.42 scale,
            // centred the same way as the title.
            string[] _description = _power_description.Split('#');
            for (int i = 0; i < _description.Length; i++)
            {
                spriteBatch.DrawString(NEW_FONT, _description[i], Vector2((Device_Width - 0.42f * NEW_FONT.MeasureString(_description[i]).Width) / 2, 415 + i * 28 + ygap_power_description + 20), Color.White, 0, Vector2(0, 0), 0.42f, SpriteEffects.None, 0);
            }
            // The second button's label is the price, taken from the same _power_rate entry that
            // Update charges.
            string[] _btn_name = { "Cancel", _power_rate[_selected_power] + "" };
            float[] _gap = { 3, 1 };
            for (int i = 0; i < 2; i++)
            {
                spriteBatch.Draw(GamePlay.Instance._assets[2], Rectangle(84 + i * 170, 515, 135, 50), Color.White);
                spriteBatch.DrawString(Bitmap_Font, _btn_name[i], Vector2(88 + i * 180 + 40, 540 + _gap[i] - 15), Color.White, 0, Vector2(0, 0), 0.65f + i * 0.1f, SpriteEffects.None, 0);
            }
            spriteBatch.Draw(GamePlay.Instance._assets[2], Vector2(10, 10), Color.White);
            spriteBatch.DrawString(Bitmap_Font, MainPage.TotalCoins + "", Vector2(85, 32), ColorUpdate(255, 247, 214), 0, Vector2(0, 0), 0.75f, SpriteEffects.None, 0);
            base.Draw(gameTime);
        }
        /// <summary>
        /// Writes the power's new count together with MainPage.TotalCoins through
        /// DatabaseHelperClass. Any exception is swallowed, so if the write fails the purchase
        /// stays in memory without a saved copy.
        /// </summary>
        private void UpdateDatabaseInfo(int power,int updatedValue)
        {
            try
            {
                DBHelper.DatabaseHelperClass databaseHelperClass = new DBHelper.DatabaseHelperClass();
                databaseHelperClass.UpdatePowerInfo(power, 2, updatedValue + "",MainPage.TotalCoins + "");
            }
            catch
            {

            }
        }
        private void ShowMessage()
        {
            // SetCancelable(false) means the dialog can only be closed with Ok. It is shown
            // through RunOnUiThread because Android dialogs must be shown on the UI thread, while
            // this method runs from the game's Update.
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Shared.Activity1._instance);
            alert.SetTitle("Not Enough Coins");
            alert.SetMessage("Earn Free coins by watching advertisement videos by clicking Free Coins gift box.");
            alert.SetPositiveButton("Ok", (senderAlert, args) =>
            {
                OnNoClick();
            });

            alert.SetCancelable(false);
            alert.SetOnCancelListener(screenManager._activiy);
            ((Activity)screenManager._activiy).RunOnUiThread(() => {
                alert.Show();
            });

        }
        /// <summary>
        /// Ok closes the pop-up and then calls Do_full_screen on the screen manager.
        /// </summary>
        void OnNoClick()
        {
            screenManager.swapScreen();
            screenManager.Do_full_screen();
        }
        /// <summary>
        /// Closes the pop-up and opens BuyCoinsScreen in its place.
        /// </summary>
        void OnYesClick()
        {
            screenManager.swapScreen();
            screenManager.setCurrentScreen(Toy_Blast.Code_Files.BuyCoinsScreen.Instance, true);

        }
    }
}
