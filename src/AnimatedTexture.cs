/*
 * Draws animations from a single sprite sheet laid out as a horizontal strip of 96x96 frames.
 * DrawFrame draws any chosen frame. DrawAnim plays the strip once, left to right, with its own
 * frame counter, and sets finished after the last frame.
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
	class AnimatedTexture
	{
		public Rectangle FrameSize;
		Texture2D sheet;
		public Vector2 Position;
		public bool finished { get; set; }
		public bool makescore { get; set; }
		int counter = 0;

		public AnimatedTexture(ContentManager contentManager, string SheetAssetName, float x, float y)
		{
			sheet = contentManager.Load<Texture2D>(SheetAssetName);
			Position.X = x;
			Position.Y = y;
			FrameSize.Height = 96;
			FrameSize.Width = 96;
		}

		public void DrawFrame(SpriteBatch spriteBatch, int frameNumber)
		{
			spriteBatch.Draw(sheet, Position, new Rectangle(FrameSize.Width * frameNumber, FrameSize.Y, FrameSize.Width, FrameSize.Height), Color.White);
		}

		public void DrawAnim(SpriteBatch spriteBatch, int countermax)
		{
			makescore = true;
			// Frames advance along the sheet. Once X reaches the sheet width, finished is set
			// and nothing is drawn.
			if (FrameSize.X < sheet.Width)
			{
				// Each frame is drawn for countermax+1 calls before X advances by one frame width.
				// For example, a 960-wide sheet with countermax 100 gives 10 frames of 101 draws
				// each, and finished is set on call 1011.
				if (counter == countermax)
				{
					spriteBatch.Draw(sheet, Position, FrameSize, Color.White);
					FrameSize.X += FrameSize.Width;
					counter = 0;
				}
				else
				{
					spriteBatch.Draw(sheet, Position, FrameSize, Color.White);
					counter++;
				}
			}
			else
				finished = true;
		}


	}
}
