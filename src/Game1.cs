using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WindowsGame2
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        public enum GameState { StartMenu, Loading, Playing, Paused, Settings, Score}
        /// <summary>
        /// Set in Initialize. Constructors of the tank, level and menus read Content and
        /// GraphicsDevice through it.
        /// </summary>
        public static Game1 _game1;
        Mytank mytank;
        StartMenu startmenu;
        SettingsMenu settingsmenu;
        Scoremenu scoremenu;
        Level LevelGame;

        Gameover Overgm;

        Pausegm Pause;

        KeyboardState kestate;
        KeyboardState oldstate;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        public SoundEffect intromusic;
        public SoundEffect startlevelsd;
        public SoundEffect shotsound; 
        public SoundEffectInstance loopmusic;
        public SoundEffectInstance loopmusic2;
        public SoundEffectInstance shotinstance;
        public GameState gameState;

        public bool gameover { get; set; }
        public bool ispaused { get; set; }
        private int LEVEL { get; set; }

        Texture2D CursorMenu;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferHeight = 600;
            graphics.PreferredBackBufferWidth = 800;
            Content.RootDirectory = "Content";
            // With vsync off and a variable time step, Update runs as often as it can. Per-update
            // movement in Mytank therefore varies with machine speed.
            graphics.SynchronizeWithVerticalRetrace = false;
            this.IsFixedTimeStep = false;
            LEVEL = 1;
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // This has to come before base.Initialize, which calls LoadContent, whose objects read
            // _game1.
            _game1 = this;
            intromusic = Content.Load<SoundEffect>("Intro");
            shotsound = Content.Load<SoundEffect>("ShotSound");
            loopmusic = intromusic.CreateInstance();
            // The intro loops at 1% volume while the start menu is shown.
            loopmusic.Volume = 0.01f;
            loopmusic.IsLooped = true;
            gameState = GameState.StartMenu;
            kestate = new KeyboardState();
            base.Initialize();
        }

        /// <summary>
        /// LoadContent is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Rebuilds the level, tank, menus, game-over and pause objects, so calling it resets
            // everything except LEVEL.
            LevelGame = new Level(LEVEL);
            mytank = new Mytank(Content.Load<Texture2D>("FilesImages/Tank/Carro1"));
            startmenu = new StartMenu();
            settingsmenu = new SettingsMenu();
            scoremenu = new Scoremenu();
            Overgm = new Gameover();
            Pause = new Pausegm();
            CursorMenu = Content.Load<Texture2D>("FilesImages/Cursor");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            Content.Unload();
        }

        public void Start()
        {
            LoadContent();
            gameState = GameState.Playing;
        }
        public void Newlevel()
        {
            // Incremented first so the rebuilt Level receives the next number.
            LEVEL++;
            LoadContent();
            gameState = GameState.Playing;
        }
        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            
           
            oldstate = kestate;
            kestate = Keyboard.GetState();
            // Leaving the game-over screen clears the flag on this same update.
            if (Overgm.goingback)
                gameover = false;
           // While game over is set, only the game-over menu receives updates.
           if (!gameover)
           {
               if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                   this.Exit();
               if (gameState == GameState.StartMenu)
               {
                   loopmusic.Play();
                   startmenu.UpdateHovermenu(gameTime);
               }
               else if (gameState == GameState.Settings)
               {
                   settingsmenu.UpdateStatus(gameTime);
               }
               else if (gameState == GameState.Score)
               {
                   scoremenu.UpdateStatus(gameTime);
               }
               else if (gameState == GameState.Playing)
               {
                   if (!ispaused)
                   {
                       // A new-game request rebuilds every object instead of advancing play on
                       // this update.
                       if (!Overgm.playnewgame)
                       {
                           mytank.UpdateMovement(gameTime);
                           LevelGame.UpdateLevel(mytank.listbullet, gameTime, mytank);
                       }
                       else
                           LoadContent();

                       // ispaused follows Pause.mypause one update late, because UpdatePause runs
                       // after this check.
                       if (Pause.mypause)
                           ispaused = true;
                   }
                   else
                   {
                       if (ispaused)
                       {
                           if (!Pause.mypause)
                               ispaused = false;
                       }
                   }
                   // Runs whether paused or not, so P can also end the pause.
                   Pause.UpdatePause(gameTime);
               }
           }
           else
           {               
               Overgm.UpdateHovermenu(gameTime);        
           }
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.CornflowerBlue);      
            spriteBatch.Begin();
            if (gameState == GameState.StartMenu)
            {
                startmenu.Draw(spriteBatch);
            }
            else if (gameState == GameState.Settings)
            {
                settingsmenu.Draw(spriteBatch);
            }
            else if (gameState == GameState.Score)
            {
                scoremenu.Draw(spriteBatch);
            }
            else if (gameState == GameState.Playing)
            {
                LevelGame.Draw(spriteBatch);
                mytank.Draw(spriteBatch, graphics);
            }          
            // Overlays draw over the current screen. The pause overlay is hidden while game over
            // is shown.
            if (gameover)
                Overgm.Draw(spriteBatch);
            if (!gameover && ispaused)
                Pause.Draw(spriteBatch);
            // Drawn last so the cursor stays above every screen and overlay.
            spriteBatch.Draw(CursorMenu, new Vector2(Mouse.GetState().X - 15, Mouse.GetState().Y - 13), Color.White);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
