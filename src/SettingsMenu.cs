/*
 * Shows the settings screen, which holds only a wooden background and a back arrow; clicking the
 * arrow sets Game1's state back to StartMenu. Game1 drives it through UpdateStatus and Draw while
 * in the Settings state.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WindowsGame2
{
    class SettingsMenu
    {
        Texture2D backgroundmenu;

        Texture2D backarrow;

        Vector2 backgroundPosition;

        Rectangle backarrPosition;


        public SettingsMenu()
        {
            backgroundmenu = Game1._game1.Content.Load<Texture2D>("FilesImages/SettingsWood");
            backarrow = Game1._game1.Content.Load<Texture2D>("FilesImages/GoBack");
            backgroundPosition = new Vector2();
            // Same hit box as the score screen: 800 / 2 - 380 = 20, so the arrow spans x 20 to 105
            // and y 30 to 115.
            backarrPosition = new Rectangle(Game1._game1.GraphicsDevice.Viewport.Width / 2 - 380, 30, 85, 85);
        }
        

        public void UpdateStatus(GameTime gameTime)
        {
            Point point = new Point(Mouse.GetState().X, Mouse.GetState().Y);
            if (Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                // Rectangle.Contains treats the right and bottom edges as outside, so a click at x
                // 105 or y 115 misses.
                if (backarrPosition.Contains(point))
                {
                    Game1._game1.gameState = Game1.GameState.StartMenu;

                }
            }
        }

        
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(backgroundmenu, backgroundPosition, Color.White);
            spriteBatch.Draw(backarrow, backarrPosition, Color.White);
        }
    }
}
