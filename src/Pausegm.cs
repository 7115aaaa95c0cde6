/*
 * Toggles the pause flag that Game1 reads each frame, and draws the pause overlay. UpdatePause
 * compares this frame's keyboard state with the previous one, so holding P flips mypause once
 * rather than on every frame.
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
    class Pausegm
    {
        Texture2D background;

        Texture2D pauselogo;

        Vector2 vgbackgr;

        Vector2 vgpause;

        KeyboardState kestate;

        KeyboardState oldstate;


        public bool mypause { get; set; }

        public Pausegm()
        {
            background = Game1._game1.Content.Load<Texture2D>("FilesImages/Gameover/opacity");
            vgbackgr = new Vector2();
            pauselogo = Game1._game1.Content.Load<Texture2D>("FilesImages/Paused/Paused");
            vgpause = new Vector2(205, 200);
            kestate = new KeyboardState();
        }


        public void Draw(SpriteBatch spritebatch)
        {
            // The overlay texture is drawn at the origin before the logo, so the logo sits on top
            // of it.
            spritebatch.Draw(background, vgbackgr, Color.White);
            spritebatch.Draw(pauselogo,vgpause, Color.White);
        }

        public void UpdatePause(GameTime gmt)
        {
            
            oldstate = kestate;
            kestate = Keyboard.GetState();
            // True only on the frame P goes from up to down; without oldstate the flag would flip
            // on each frame the key stays held.
            if (kestate.IsKeyDown(Keys.P) && !oldstate.IsKeyDown(Keys.P))
            {
                if (mypause)
                    mypause = false;
                else
                    mypause = true;
            }
        }
    }
}
