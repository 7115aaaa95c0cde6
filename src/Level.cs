/*
 * Builds a level from a number. Levels 1 and 2 load a terrain texture and 14 enemy tanks in two
 * rows. Numbers 3 and 4 set no texture, enemies or flag, so Draw shows nothing for them.
 * UpdateLevel is the per-frame step: it checks player bullets against enemies, then enemy bullets
 * against the player tank, then updates every enemy. _level refers to the most recently
 * constructed level.
 */
using System.Collections.Generic;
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
	class Level
	{
		Texture2D texture;
		Vector2 position;

		List<Enemytank> listenemies;

		bool level1, level2;
		public static Level _level;
		public Level(int number)
		{
			// vect grows by 110 before each pair of tanks, giving columns at x = 25, 135, 245,
			// 355, 465, 575 and 685. Each column has one tank at y=100 and one at y=0.
			int vect = -85;
			int linha = 100;
			_level = this;
			listenemies = new List<Enemytank>();
			position = Vector2.Zero;
			switch(number)
			{
				case 1:
					texture = Game1._game1.Content.Load<Texture2D>("FilesImages/Levels/Terrain2");
					for(int i = 0; i < 7; i++)
					{
						vect += 110;
						listenemies.Add(new Enemytank(Game1._game1.Content.Load<Texture2D>("FilesImages/Tank/EnemyTank"), vect, linha));
						listenemies.Add(new Enemytank(Game1._game1.Content.Load<Texture2D>("FilesImages/Tank/EnemyTank"), vect, 0));

					}
					level1 = true;

					break;
				case 2:
					texture = Game1._game1.Content.Load<Texture2D>("FilesImages/Levels/Terrain");
					for(int i = 0; i < 7; i++)
					{
						vect += 110;
						listenemies.Add(new Enemytank(Game1._game1.Content.Load<Texture2D>("FilesImages/Tank/EnemyTank"), vect, linha));
						listenemies.Add(new Enemytank(Game1._game1.Content.Load<Texture2D>("FilesImages/Tank/EnemyTank"), vect, 0));
					}
					level2 = true;
					break;
				case 3:
					break;
				case 4:
					break;
			}
		}

		public void Draw(SpriteBatch spritebatch)
		{
			if(level1==true || level2==true)
			{
				spritebatch.Draw(texture, position, Color.White);
				foreach(Enemytank etk in listenemies.ToList())
				{
					etk.Draw(spritebatch);
				}
			}
		}
		public void UpdateLevel(List<Bullet> lstbull,GameTime gametim,Mytank tank)
		{
			ShotToEnemy(lstbull,gametim,tank);
			ShotToMyTank(tank, gametim);
			// Loop over a snapshot, because UpdateMovement can remove the tank from listenemies.
			foreach(Enemytank enemyt in listenemies.ToList())
			{
				enemyt.UpdateMovement(gametim, listenemies, enemyt, tank);
			}
		}

		void ShotToEnemy(List<Bullet> lstbull,GameTime gametim,Mytank tank)
		{
			foreach (Enemytank enemyt in listenemies.ToList())
			{
				// Exploding tanks are skipped, so bullets pass through them.
				if (enemyt.canexplode == false)
				{
					foreach (Bullet bls in lstbull.ToList())
					{
						// Hit boxes are a 14x15 bullet and a 70x62 tank, each placed at its
						// top-left position truncated to int.
						Rectangle bulletbox = new Rectangle((int)bls.vector.X, (int)bls.vector.Y, 14, 15);
						Rectangle tankbox = new Rectangle((int)enemyt.vectortank.X, (int)enemyt.vectortank.Y, 70, 62);
						if (bulletbox.Intersects(tankbox))
						{
							// The hit is queued and the bullet removed from the player's list. The
							// immediate UpdateMovement applies the damage now, and the same tank
							// is updated again in UpdateLevel's loop on that frame.
							enemyt.AddHit(bls);
							lstbull.Remove(bls);
							enemyt.UpdateMovement(gametim, listenemies, enemyt, tank);
						}
					}
				}
			}
		}

		void ShotToMyTank(Mytank tk, GameTime gmt)
		{
			foreach (Enemytank enemyt in listenemies.ToList())
			{
				foreach (Bullet bls in enemyt.enemybullets.ToList())
				{
					Rectangle bulletbox = new Rectangle((int)bls.vector.X, (int)bls.vector.Y, 14, 15);
					Rectangle tankbox = new Rectangle((int)tk.vectortank.X, (int)tk.vectortank.Y, 70, 62);
					if (bulletbox.Intersects(tankbox))
					{
						// Enemy bullets that hit are handed to the player tank through Addhit,
						// removed from the firing enemy's list, and followed by an immediate
						// update of the player tank.
						tk.Addhit(bls);
						enemyt.enemybullets.Remove(bls);
						tk.UpdateMovement(gmt);
					}
				}
			}
		}

	}
}
