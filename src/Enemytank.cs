/*
 * An enemy tank that patrols horizontally between x=0 and x=730 and fires bullets downward on a
 * randomized timer. It loses 25 life for each queued hit. At zero life it plays an explosion, then
 * removes itself from the level's list and adds one to the player's score. When the list becomes
 * empty it asks Game1 for a new level.
 */
using System;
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
	class Enemytank
	{
		Texture2D texture;
		AnimatedTexture Explosion;
		public Vector2 vectortank;
		Vector2 tspeed;
		public List<Bullet> enemybullets;
		/// <summary>
		/// timer counts down the seconds until the next shot. TIMER is the reload value that timer
		/// is reset to.
		/// </summary>
		double timer = 0, TIMER = 2.5;
		SoundEffect shotsound, explosionsound;
		SoundEffectInstance playexplosion, playshot;
		SpriteFont spritefont;
		Vector2 vectorscore;


		public int life { get; set; }
		public bool canexplode { get; set; }
		float Positiontank { get; set; }
		bool canright { get; set; }
		bool canleft { get; set; }

		public List<Bullet> hittedme;


		public bool shooted;

		Random rand;

		public Enemytank(Texture2D newtext, int x, int y)
		{
			life = 100;
			enemybullets = new List<Bullet>();
			hittedme = new List<Bullet>();
			vectortank.X = x;
			vectortank.Y = y;
			shooted = false;
			texture = newtext;
			shotsound = Game1._game1.Content.Load<SoundEffect>("LaserShot");
			playshot = shotsound.CreateInstance();
			playshot.Volume = 0.01f;
			explosionsound = Game1._game1.Content.Load<SoundEffect>("Explosion");
			playexplosion = explosionsound.CreateInstance();
			playexplosion.Volume = 1f;
			spritefont = Game1._game1.Content.Load<SpriteFont>("Consolas");
			vectorscore.X = 5;
			vectorscore.Y = 400;
			tspeed = new Vector2(0.06f, 0.06f);
			// The explosion sits 10 px up and left of the tank, and UpdateMovement repositions it
			// every call so it follows the moving tank.
			Explosion = new AnimatedTexture(Game1._game1.Content, "FilesImages/AnimatedTexture/explosion", vectortank.X - 10, vectortank.Y - 10);
			Positiontank = vectortank.X;
			rand = new Random();
			canleft = false;
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			if (canexplode == false)
			{
				spriteBatch.Draw(texture, vectortank, Color.White);
				spriteBatch.DrawString(spritefont, "Bullettest " + enemybullets.Count.ToString(), vectorscore, Color.White);
				foreach (Bullet bls in enemybullets.ToList())
				{
					if(bls.overmap==false)
						bls.Draw(spriteBatch);
				}
			}
			else
			{
				if (canexplode == true)
				{
					// Each Draw call while exploding advances the animation, so countermax 100
					// shows each frame for 101 draws. The sound's Play is called on every one of
					// those draws unless the game is paused.
					Explosion.DrawAnim(spriteBatch,100);
					if (Game1._game1.ispaused == false)
						playexplosion.Play();
				}
			}
		}
		public void UpdateMovement(GameTime gmt, List<Enemytank> listenemies, Enemytank enemyt, Mytank tank)
		{
			// The reload time is re-rolled to a value in [0,4) seconds on every call. A shot
			// therefore uses whatever value was drawn on the update that fired it.
			TIMER = rand.NextDouble() * 4;
			if (canexplode == false)
			{
				Move(gmt);
				Explosion.Position.X = vectortank.X - 10;
				Explosion.Position.Y = vectortank.Y - 10;
				Addshot(gmt);
				if (shooted)
				{
					foreach (Bullet bms in enemybullets.ToList())
					{
						bms.UpdateMovement(gmt, 0);
						if (bms.overmap)
							enemybullets.Remove(bms);
					}
				}
				// Hits are queued by AddHit and applied here. Four hits bring life from 100 to 0.
				foreach (Bullet xi in hittedme.ToList())
				{
					Damage();
					hittedme.Remove(xi);
				}
			}
			// This runs even while exploding, so removal and scoring wait until the explosion
			// animation reports finished.
			if (life <= 0)
			{
				canexplode = true;
				if (Explosion.finished)
				{
					listenemies.Remove(enemyt);
					tank.score++;
				}
			}
			if (listenemies.Count == 0)
				Game1._game1.Newlevel();
		}
		public void Move(GameTime game)
		{
			if (canleft)
				vectortank.X -= tspeed.X;
			else
				vectortank.X += tspeed.X;
			Ifcanmove();
		}
		public void Ifcanmove()
		{
			// Direction flips when x reaches 0 or 730, moving 0.06 per call.
			if (vectortank.X <= 0 || vectortank.X >= 730)
				canleft = !canleft;
		}
		public void AddHit(Bullet bls)
		{
			hittedme.Add(bls);
		}
		public void Damage()
		{
			life -= 25;
		}
		public void Addshot(GameTime gametime)
		{
			float elapsed = (float)gametime.ElapsedGameTime.TotalSeconds;
			timer -= elapsed;
			if (timer < 0)
			{
				// New bullets start 28 px right and 85 px below the tank's top-left corner.
				enemybullets.Add(new Bullet(vectortank.X + 28, vectortank.Y + 85, Game1._game1.Content, "FilesImages/Tank/bulletred"));
				timer = TIMER;
				playshot.Play();
			}
			// shooted is set whether or not a bullet was added, so existing bullets advance from
			// the first update on.
			shooted = true;
		}

	}
}
