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

		public BulletHole(Texture2D newtext, int val1, int val2)
		{
			texture = newtext;
			posX = val1;
			posY = val2;
			// The mark is drawn stretched into a fixed 51 by 50 box at the construction position
			// and never moves afterwards.
			rectangle = new Rectangle(posX, posY, 51, 50);
		}

		public void Upate()
		{

		}

		public void Draw(SpriteBatch sprite)
		{
			sprite.Draw(texture, rectangle, Color.White);
		}
	}
}
