/*
 * Draws a texture stretched into a fixed 51x50 rectangle whose top-left corner is at the given
 * coordinates.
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
	class BulletHole
	{
		Texture2D texture;
		Rectangle rectangle;
		int posX, posY;

		public BulletHole(Texture2D newtext, int x, int y)
		{
			texture = newtext;
			posX = x;
			posY = y;
			rectangle = new Rectangle(posX, posY, 51, 50);
		}

		public void Update()
		{

		}

		public void Draw(SpriteBatch sprite)
		{
			sprite.Draw(texture, rectangle, Color.White);
		}
	}
}
