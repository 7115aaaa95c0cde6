/*
 * Drives the player's tank: keyboard movement held inside the 800x600 screen, firing on J or the
 * left mouse button with a cooldown, life loss from queued hits, and the death explosion. Each
 * Update runs UpdateMovement, which calls Move then Ifcanmove, advances the shot bullets, then
 * drains hits queued through Addhit. When life drops to zero or below, movement and hits stop and
 * Draw shows the explosion; once it finishes, the shared Game1 instance is flagged gameover. The
 * constructor loads content through Game1._game1, so that field must already be set.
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
    class Mytank
    {
        /// <summary>
        /// Seconds left before another shot. It is only counted down inside Addshot, so the
        /// cooldown runs only while fire is held; starting at 0 lets the first press fire at once.
        /// </summary>
        private double timer = 0;
        private const double TIMER = 0.4;

        private Texture2D texture;

        private Texture2D Heart;

        private Texture2D rect;

        private AnimatedTexture Explosion;

        public Vector2 vectortank;

        private Vector2 vectorheart;

        private Vector2 vectorintheart;

        private Vector2 vectorscore;

        /// <summary>
        /// Pixels moved per Update call, not scaled by elapsed time, so with Game1's variable time
        /// step the speed per second follows the frame rate.
        /// </summary>
        private Vector2 tspeed;

        private KeyboardState kestate;

        private KeyboardState oldstate;

        public List<Bullet> listbullet;

        /// <summary>
        /// Bullets that have struck the tank, added by Addhit and emptied on the next
        /// UpdateMovement while the tank is alive; each entry costs 10 life.
        /// </summary>
        private List<Bullet> hittedme;

        SoundEffect shotsound;

        SoundEffectInstance playshot;       

        /// <summary>
        /// Set by the first Addshot call and never cleared here; until then the bullet update loop
        /// is skipped.
        /// </summary>
        bool shooted;

        SpriteFont spritefont;

        SoundEffect explosionsound;

        SoundEffectInstance playexplosion;

        private bool canright { get; set; }
        private bool canleft { get; set; }
        private bool candown { get; set; }
        private bool canup { get; set; }

        /// <summary>
        /// True once life is at or below zero; it freezes movement and hit processing and switches
        /// Draw to the explosion.
        /// </summary>
        public bool canexplode { get; set; }

        private int life { get; set; }
        public int score { get; set; }

        public Mytank(Texture2D newtext)
        {
            canright = true;
            canleft = true;
            candown = true;
            canup = true;


            Heart = Game1._game1.Content.Load<Texture2D>("FilesImages/Tank/Heart");
            vectorheart.X = 800 - Heart.Width;
            vectorheart.Y = 600 - Heart.Height;
            spritefont = Game1._game1.Content.Load<SpriteFont>("Consolas");
            vectorintheart.X = 800 - Heart.Width - 40;
            vectorintheart.Y = 575;
            vectorscore.X = 5;
            vectorscore.Y = 575;
            texture = newtext;
            listbullet = new List<Bullet>();
            hittedme = new List<Bullet>();
            tspeed = new Vector2(0.18f,0.18f);
            kestate = new KeyboardState();
            shotsound = Game1._game1.Content.Load<SoundEffect>("LaserShot");
            playshot = shotsound.CreateInstance();
            playshot.Volume = 1f;
            vectortank.X = Game1._game1.GraphicsDevice.Viewport.Width / 2 - texture.Width / 2;
            vectortank.Y = 450;
            life = 100;
            // Offset 10 pixels up and left of the tank; UpdateMovement keeps this offset each
            // frame so the explosion appears where the tank last stood.
            Explosion = new AnimatedTexture(Game1._game1.Content, "FilesImages/AnimatedTexture/explosion", vectortank.X - 10, vectortank.Y - 10);
            explosionsound = Game1._game1.Content.Load<SoundEffect>("Explosion");
            playexplosion = explosionsound.CreateInstance();
            playexplosion.Volume = 1f;
        }

        
        public void UpdateMovement(GameTime gametime)
        {
           
            if (!canexplode)
            {
                Explosion.Position.X = vectortank.X - 10;
                Explosion.Position.Y = vectortank.Y - 10;
                Move(gametime);
                Ifcanmove(gametime);          
                if (shooted)
                    foreach (Bullet a in listbullet.ToList())
                    {
                        a.UpdateMovement(gametime, 1);
                        if (a.overmap)
                            listbullet.Remove(a);

                    }
                foreach(Bullet b in hittedme.ToList())
                {
                    Damage();
                    hittedme.Remove(b);
                }
            }
            // Checked even while exploding, so gameover is raised on the frame the explosion
            // animation reports finished; with 100 life and 10 per hit, the tenth hit starts it.
            if (life <= 0)
            {
                canexplode = true;
                if (Explosion.finished)
                    Game1._game1.gameover = true;
            }
                    
        }

        public void Damage()
        {
            life -= 10;   
        }
       

        public void Move(GameTime game)
        {
            oldstate = kestate;
            kestate = Keyboard.GetState();
            // The else-if chain moves along one axis per frame with priority D, S, A, W, so
            // diagonal movement is not possible.
            if (kestate.IsKeyDown(Keys.D))
            {
                if (canright)
                    vectortank.X += tspeed.X;
            }
            else if (kestate.IsKeyDown(Keys.S))
            {
                if (candown)
                    vectortank.Y += tspeed.Y;
            }
            else if (kestate.IsKeyDown(Keys.A))
            {
                if (canleft)
                    vectortank.X -= tspeed.X;
            }
            else if (kestate.IsKeyDown(Keys.W))
            {
                if (canup)
                    vectortank.Y -= tspeed.Y;
            }

            if (kestate.IsKeyDown(Keys.J) || Mouse.GetState().LeftButton == ButtonState.Pressed)
                 Addshot(game);
                               
               
                
        }

        /// <summary>
        /// Recomputes the four flags from the position reached after Move, so they gate the next
        /// frame's step. The tank can pass an edge by less than one step: at X = 0.1 with A held, X
        /// becomes -0.08, and only then is canleft cleared.
        /// </summary>
        public void Ifcanmove(GameTime gt)
        {
            if (vectortank.X <= 0)
                canleft = false;
            else
                canleft = true;

            if (vectortank.X >= (800 - texture.Width))
                canright = false;
            else
                canright = true;

            if (vectortank.Y <= 0)
                canup = false;
            else
                canup = true;

            if (vectortank.Y >= (600 - texture.Height))
                candown = false;
            else
                candown = true;

        }
       

        public void Draw(SpriteBatch spriteBatch, GraphicsDeviceManager grp)
        {
            // Builds, on the first draw, the 800x30 black strip that the score and life text sit on
            // at y 570.
            if (rect == null)
                DrawRectangle(grp);
            spriteBatch.Draw(rect, new Vector2(0, 570), Color.Black);
            spriteBatch.DrawString(spritefont, life.ToString(), vectorintheart, Color.White);
            spriteBatch.DrawString(spritefont, "Score: " + score.ToString(), vectorscore, Color.White);
            spriteBatch.DrawString(spritefont, "Bullettest " + listbullet.Count.ToString(), new Vector2(170, 575), Color.White);
            if (!canexplode)
            {
                spriteBatch.Draw(Heart, vectorheart, Color.White);
                spriteBatch.Draw(texture, vectortank, Color.White);
                foreach (Bullet a in listbullet.ToList())
                    if (!a.overmap)
                        a.Draw(spriteBatch);
            }
            else
            {
                if (canexplode && !Game1._game1.gameover)
                {
                    Explosion.DrawAnim(spriteBatch, 100);
                    if (!Game1._game1.ispaused)
                        playexplosion.Play();
                }
                
            }
                      

        }

        public void DrawRectangle(GraphicsDeviceManager grp)
        {
            rect = new Texture2D(grp.GraphicsDevice, 800, 30);
            Color[] colorhelper = new Color[800 * 30];
            for (int i = 0; i < colorhelper.Length; i++)
            {
              colorhelper[i] = Color.Black;
            }
            rect.SetData(colorhelper);
           
        }

        public void Addhit(Bullet bls)
        {
            hittedme.Add(bls);
        }
        public void Addshot(GameTime gametime)
        {
            // At 60 fps elapsed is about 0.0167 s, so after a shot resets timer to 0.4, roughly 24
            // held frames pass before the next bullet.
            float elapsed = (float)gametime.ElapsedGameTime.TotalSeconds;
            timer -= elapsed;
            if (timer < 0)
            {
                listbullet.Add(new Bullet(vectortank.X + 28, vectortank.Y - 10, Game1._game1.Content, "FilesImages/Tank/bulletblue"));
                timer = TIMER;
                shotsound.Play(0.07f, 0, 0);
            }           
            shooted = true;
        }

       

      
    }
}
