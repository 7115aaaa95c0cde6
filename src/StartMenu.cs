/*
 * Shows the title menu and turns mouse input into menu actions. The constructor loads the textures
 * and lays out four buttons centred on the viewport width, so Game1._game1 and its Content and
 * GraphicsDevice must exist before a StartMenu is created. Each frame, UpdateHovermenu gives each
 * button its hover or normal texture. A fresh left click inside a button runs that button's
 * action, and while the button is held a bullet hole and shot sound are added at most once per
 * TIMER seconds. Draw paints the background, logo and buttons, then every recorded hole.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WindowsGame2
{
    class StartMenu
    {
        /// <summary>
        /// Mouse state from the previous update, compared with the current one to find the frame a
        /// click begins.
        /// </summary>
        private MouseState _previousMouseState;

        // The current mouse state
        private MouseState _currentMouseState;

        private Texture2D Logogame;
        private Texture2D Playbtn;
        private Texture2D Settingsbtn;
        private Texture2D Scorebtn;
        private Texture2D Exitbtn;
        private Texture2D backgroundmenu;
        private Vector2 BackgroundmenuPosition;
        private Vector2 LogogamePosition;
        /// <summary>
        /// These rectangles are both draw destinations and hit areas for the hover and click tests,
        /// so moving one also moves where it reacts to the mouse.
        /// </summary>
        private Rectangle ExitgamePosition;
        private Rectangle PlaygamePosition;
        private Rectangle SettingsgamePosition;
        private Rectangle ScoregamePosition;
        /// <summary>
        /// Seconds left before another hole may be added; starting at 0 lets the first press fire
        /// at once.
        /// </summary>
        private double timer = 0;
        private const double TIMER = 0.5;

        /// <summary>
        /// Holes only accumulate for the life of the menu; nothing here removes them.
        /// </summary>
        private List<BulletHole> ListBulletHoles;
        private int Xhole { get; set; }
        private int Yhole { get; set; }

        public StartMenu()
        {
            Logogame = Game1._game1.Content.Load<Texture2D>(@"FilesImages/Logoadattato");
            Playbtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/Menu/Playmenu");
            Settingsbtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/Menu/Settingsmenu");
            Scorebtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/Menu/Scoremenu");
            Exitbtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/Menu/EXITGAME");
            backgroundmenu = Game1._game1.Content.Load<Texture2D>(@"FilesImages/backgroundmenu");
            BackgroundmenuPosition = new Vector2(0, 0);
            LogogamePosition = new Vector2((Game1._game1.GraphicsDevice.Viewport.Width / 2) - 370, 2);
            // 332 / 2 is evaluated first, so the left edge is half the width minus 166; with an
            // 800-pixel viewport that is 234, centring the 332-wide button.
            PlaygamePosition = new Rectangle((Game1._game1.GraphicsDevice.Viewport.Width / 2) - 332 / 2,160,332,63);
            SettingsgamePosition = new Rectangle((Game1._game1.GraphicsDevice.Viewport.Width / 2) - 332 / 2,250,332,63);
            ScoregamePosition = new Rectangle((Game1._game1.GraphicsDevice.Viewport.Width / 2) - 332 / 2,340,332,63);
            ExitgamePosition = new Rectangle((Game1._game1.GraphicsDevice.Viewport.Width / 2) - 332 / 2, 460, 332, 63);
            ListBulletHoles = new List<BulletHole>();

            _currentMouseState = Mouse.GetState();
            // Starting both states equal means a button already held when the menu is built is not
            // read as a new click.
            _previousMouseState = _currentMouseState;
        }


        /// <summary>
        /// Holes are drawn last so they appear on top of the buttons and background.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {

            
            spriteBatch.Draw(backgroundmenu, BackgroundmenuPosition, Color.White);
            spriteBatch.Draw(Logogame, LogogamePosition, Color.White);
            spriteBatch.Draw(Playbtn, PlaygamePosition, Color.White);
            spriteBatch.Draw(Settingsbtn, SettingsgamePosition, Color.White);
            spriteBatch.Draw(Scorebtn, ScoregamePosition, Color.White);
            spriteBatch.Draw(Exitbtn, ExitgamePosition, Color.White);

            foreach(BulletHole x in ListBulletHoles)
            {
                x.Draw(spriteBatch);
            }

        }

        public void UpdateHovermenu(GameTime gametime)
        {
        #region Updatemenu
            // The old state must be saved before the new read, or the press check below would
            // compare a state with itself and never see a press.
            _previousMouseState = _currentMouseState;

            // Read the current state of the mouse and store it
            _currentMouseState = Mouse.GetState();
            // The cursor is packed into a Point because Rectangle.Contains is tested against it
            // for every button.
            Point cursor = new Point(Mouse.GetState().X, Mouse.GetState().Y);

            // The texture is chosen again on every update, so moving off a button restores its
            // normal image.
            if (PlaygamePosition.Contains(cursor))
                Playbtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/MenuHover/PlaymenuHover");
            else Playbtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/Menu/Playmenu");

            if (SettingsgamePosition.Contains(cursor))
                Settingsbtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/MenuHover/HoverSettings");
            else Settingsbtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/Menu/Settingsmenu");

            if (ScoregamePosition.Contains(cursor))
                Scorebtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/MenuHover/ScoremenuHover");
            else Scorebtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/Menu/Scoremenu");

            if (ExitgamePosition.Contains(cursor))
                Exitbtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/MenuHover/EXITGAMEhover");
            else Exitbtn = Game1._game1.Content.Load<Texture2D>(@"FilesImages/Menu/EXITGAME");

            // True only on the frame the left button goes from released to pressed, so holding it
            // does not repeat the action.
            if (_previousMouseState.LeftButton == ButtonState.Released && 
                _currentMouseState.LeftButton == ButtonState.Pressed )
            {
                if (PlaygamePosition.Contains(cursor))
                {
                    // Stops the menu loop music and plays the snare through loopmusic2 before
                    // Start is called.
                    Game1._game1.loopmusic.Stop();
                    Game1._game1.startlevelsd = Game1._game1.Content.Load<SoundEffect>(@"snare");
                    Game1._game1.loopmusic2 = Game1._game1.startlevelsd.CreateInstance();
                    Game1._game1.loopmusic2.Volume = 1f;
                    Game1._game1.loopmusic2.Play();
                    Game1._game1.Start();
                }
                else if (SettingsgamePosition.Contains(cursor))
                {
                    Game1._game1.gameState = Game1.GameState.Settings;
                }

                else if (ScoregamePosition.Contains(cursor))
                {
                    Game1._game1.gameState = Game1.GameState.Score;
                }

                else if (ExitgamePosition.Contains(cursor))
                {
                    Game1._game1.Exit();
                }
                
            }

            float time = (float)gametime.ElapsedGameTime.TotalSeconds;
            timer -= time;
            // The timer keeps falling while the button is up, so any press after the cooldown adds
            // a hole immediately.
            if (timer < 0)
            {
                if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                {
                    // Places the hole's top-left corner 25 pixels left and 24 pixels up from the
                    // cursor.
                    Xhole = Mouse.GetState().X - 25;
                    Yhole = Mouse.GetState().Y - 24;

                    Game1._game1.shotsound = Game1._game1.Content.Load<SoundEffect>(@"ShotSound");
                    Game1._game1.shotinstance = Game1._game1.shotsound.CreateInstance();
                    Game1._game1.shotinstance.Volume = 0.3f;
                    Game1._game1.shotinstance.Play();

                    ListBulletHoles.Add(new BulletHole(Game1._game1.Content.Load<Texture2D>(@"FilesImages/Bullethole"), Xhole, Yhole));
                    // Reset only after a hole is added, so while held from a fresh start holes
                    // appear at about 0, 0.5 and 1.0 seconds.
                    timer = TIMER;
                }

            }

            #endregion
        }

    }
}
