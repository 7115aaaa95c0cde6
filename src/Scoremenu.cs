/*
 * Shows the score screen: a wooden background and a back arrow that returns Game1 to the start
 * menu when clicked. Game1 calls UpdateStatus and Draw while its state is Score.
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
    class Scoremenu
    {
        Texture2D backgroundmenu;

        Texture2D backarrow;

        Vector2 backgroundPosition;

        Rectangle backarrPosition;


        public Scoremenu()
        {
            backgroundmenu = Game1._game1.Content.Load<Texture2D>("FilesImages/SettingsWood");
            backarrow = Game1._game1.Content.Load<Texture2D>("FilesImages/GoBack");
            backgroundPosition = new Vector2();
            // With the 800-pixel-wide viewport Game1 sets, X = 400 - 380 = 20, giving an 85x85 hit
            // box at (20, 30) that Draw also uses as the arrow's destination.
            backarrPosition = new Rectangle(Game1._game1.GraphicsDevice.Viewport.Width / 2 - 380, 30, 85, 85);
        }


        public void UpdateStatus(GameTime gameTime)
        {
            Point point = new Point(Mouse.GetState().X, Mouse.GetState().Y);
            // No press edge is tracked: any frame with the button down and the cursor inside
            // switches the state.
            if (Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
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
