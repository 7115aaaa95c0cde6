/*
 * A bullet sprite that moves a fixed distance vertically on each UpdateMovement call, whatever the
 * elapsed time. It sets overmap once it passes a vertical limit, and its owner reads that flag to
 * drop it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace WindowsGame2
{
	class Bullet
	{
		Texture2D texture;
		public Vector2 vector;
		public bool overmap;
		Vector2 vectzero = Vector2.Zero;
		public Bullet(float x,float y,ContentManager content,string assetName)
		{
			texture = content.Load<Texture2D>(assetName);
			vector.X = x;
			vector.Y = y;
		}
		
		public void Draw(SpriteBatch spritebatch)
		{
			spritebatch.Draw(texture, vector, Color.White);
		}
		/// <summary>
		/// direction = 1 moves up 0.23 per call, direction = 0 moves down 0.15. Any other value
		/// leaves the bullet in place.
		/// </summary>
		public void UpdateMovement(GameTime gametime,int direction)
		{
			if(direction==1)
			{
				vector.Y -= 0.23f;
				// Upward bullets are flagged only past a negative limit. With a 480-high viewport
				// that limit is Y < -392, so they keep travelling well above the top edge.
				if (vector.Y < -Game1._game1.GraphicsDevice.Viewport.Height+88)
					overmap = true;
			}
			else
			{
				if (direction == 0)
				{
					vector.Y += 0.15f;
					// Downward bullets are flagged as soon as their top-left Y passes the viewport
					// height.
					if (vector.Y > Game1._game1.GraphicsDevice.Viewport.Height)
						overmap = true;
				}
			}
		}
	}
}
