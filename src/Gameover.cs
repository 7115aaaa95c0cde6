/*
 * The game-over overlay: a dimming background, a title and three buttons (play again, back to
 * menu, exit). UpdateHovermenu reads the mouse each call. A hovered button switches to a larger
 * hover texture and rectangle, and the plain one is restored otherwise. A left press on a button
 * changes Game1's state or exits. Choosing play or menu sets goingback, which stops Draw from
 * showing the overlay. Choosing play also sets playnewgame.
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
	class Gameover
	{
		/// <summary>
		/// bgopacity is drawn first, at the origin, so the title and buttons appear on top of it.
		/// </summary>
		Texture2D bgopacity, gameover, playagain, backtomenu, exit;
		Vector2 bgvector, vgover, vgplay, vgtomenu, vgexit;
		Rectangle rctplay, rctmenu, rctexit;

		public bool goingback { get; set; }
		public bool playnewgame { get; set; }
		public Gameover()
		{
			bgopacity = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/opacity");
			gameover = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/Gameover");
			playagain = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/playagain");
			backtomenu = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/Backtomenu");
			exit = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/exit");

			bgvector = Vector2.Zero;
			// Each button's hit rectangle starts at the same top-left point as its drawn position,
			// so hover and click areas line up with where the image is drawn.
			vgover = new Vector2(112.5f, 40);
			vgplay = new Vector2(219, 200);
			vgtomenu = new Vector2(161, 320);
			vgexit = new Vector2(231, 440);
			rctplay = new Rectangle(219, 200, 362, 70);
			rctmenu = new Rectangle(161, 320, 478, 70);
			rctexit = new Rectangle(231, 440, 338, 70);
		}
		public void Draw(SpriteBatch spriteBatch)
		{
			if (goingback == false)
			{
				spriteBatch.Draw(bgopacity, bgvector, Color.White);
				spriteBatch.Draw(gameover, vgover, Color.White);
				spriteBatch.Draw(playagain, vgplay, Color.White);
				spriteBatch.Draw(backtomenu, vgtomenu, Color.White);
				spriteBatch.Draw(exit, vgexit, Color.White);
			}
		}
		public void UpdateHovermenu(GameTime gmt)
		{
			Point cursor = new Point(Mouse.GetState().X, Mouse.GetState().Y);
			// The test uses the rectangle left by the previous call. Once a button is enlarged,
			// for example play at (180,193,440,85), it stays hovered until the cursor leaves the
			// larger area.
			if (rctplay.Contains(cursor))
			{
				playagain = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/Hover/Playhover");
				vgplay = new Vector2(180, 193);
				rctplay = new Rectangle(180, 193, 440, 85);
			}
			else
			{
				playagain = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/playagain");
				vgplay = new Vector2(219, 200);
				rctplay = new Rectangle(219, 200, 362, 70);
			}

			if (rctmenu.Contains(cursor))
			{
				backtomenu = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/Hover/backtohover");
				vgtomenu = new Vector2(110, 313);
				rctmenu = new Rectangle(110, 313, 580, 85);
			}
			else
			{
				backtomenu = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/Backtomenu");
				vgtomenu = new Vector2(161, 320);
				rctmenu = new Rectangle(161, 320, 478, 70);
			}

			if (rctexit.Contains(cursor))
			{
				exit = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/Hover/exithover");
				vgexit = new Vector2(195, 433);
				rctexit = new Rectangle(195, 433, 410, 85);
			}
			else
			{
				exit = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/exit");
				vgexit = new Vector2(231, 440);
				rctexit = new Rectangle(231, 440, 338, 70);
			}

			// Click tests use the rectangles just updated above. Vertically they span 193-278,
			// 313-398 and 433-518, which do not overlap, so a press triggers at most one action.
			// Play is checked first, then menu, then exit.
			if (Mouse.GetState().LeftButton == ButtonState.Pressed)
			{
				if (rctplay.Contains(cursor))
				{
					goingback = true;
					playnewgame = true;
					Game1._game1.gameState = Game1.GameState.Playing;
				}
				else
				{
					if (rctmenu.Contains(cursor))
					{
						Game1._game1.gameState = Game1.GameState.StartMenu;
						goingback = true;
					}
					else
					{
						if (rctexit.Contains(cursor))
						{
							Game1._game1.Exit();
						}
					}
				}
			}

		}
	}
}
