using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using BUTTON.States;
using BUTTON.Graphics;

namespace BUTTON
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {

       

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Player[] players; //persitent players
        StateInfo stateInfo;
        Settings settings;
        public int numActivePLayers;
        SpriteManager spriteManager;
        public MusicManager musicManager;
        SoundManager soundFXManger;
        /// <summary>
        /// GlobalVars is populated here, before Initialize or any component can read it.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            GlobalVars.numControllers = 0;
            graphics.PreferredBackBufferHeight = GlobalVars.SCREEN_HEIGHT;
            graphics.PreferredBackBufferWidth = GlobalVars.SCREEN_WIDTH;

            graphics.IsFullScreen = GlobalVars.isFullScreen;
            GlobalVars.setEnvInfo(EnviormentInfo.NORMAL);
            GlobalVars.setIsPaused(false);
            GlobalVars.setGame(this);
            GlobalVars.setControllerMode(ControllerMode.MANY_CONTROLLER);
            // Four slots, matching activeControllers' length. -1 marks a slot with no controller
            // assigned.
            for (int i = 0; i < 4; i++) //init controller's to be -1
            {
                GlobalVars.activeControllers[i] = -1; 
            }
            numActivePLayers = 0;
            settings = new Settings();
            
            this.IsFixedTimeStep = true; //needed to get 60 hz

            // Gamer services are registered only for non-PC builds, which also turn keyboard input
            // off.
            if (!GlobalVars.isPcBuild) //enable Gamer Services
            {
                this.Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
                GlobalVars.isKeyboard = false; //xbox360 builds can not use the keyboard
            }
        }

        /// <summary>
        /// How we exit the game
        /// </summary>
        public void ExitGame()
        {
            Exit();
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            GlobalVars.isDemoMode = false;
            // All MAX_PLAYERS (8) slots are filled, and the four characters repeat for players
            // Five–Eight.
            players = new Player[GlobalVars.MAX_PLAYERS];
            players[0] = new Player(LJPlayerIndex.One, characters.OCTOPUS);
            players[1] = new Player(LJPlayerIndex.Two, characters.GOAT);
            players[2] = new Player(LJPlayerIndex.Three, characters.CAT);
            players[3] = new Player(LJPlayerIndex.Four, characters.OWL);

            players[4] = new Player(LJPlayerIndex.Five, characters.OCTOPUS);
            players[5] = new Player(LJPlayerIndex.Six, characters.GOAT);
            players[6] = new Player(LJPlayerIndex.Seven, characters.CAT);
            players[7] = new Player(LJPlayerIndex.Eight, characters.OWL);




            //componenets that we initialize an place in the runqueue
            soundFXManger = new SoundManager(this);
            // spriteManager must exist before StateInfo, which takes it as an argument. Components
            // added with equal UpdateOrder update in the order they are added.
            Components.Add(soundFXManger);
            spriteManager = new SpriteManager(this);
            stateInfo = new StateInfo(this,spriteManager);
            Components.Add(stateInfo);
            Components.Add(spriteManager);

            musicManager = new MusicManager(this);
            musicManager.Init();
            Components.Add(musicManager);

         
            // Runs after the components are added, so it initializes each of them.
            base.Initialize();





        }
        public Player[] getPlayers()
        {
            return players;
        }
        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
           

            // Trial status is read again on every frame.
            GlobalVars.isDemoMode = Guide.IsTrialMode;
            // Pause is cleared every frame before components update, so a pause set during one
            // frame lasts until the next Update begins.
            GlobalVars.setIsPaused(false);
           
           

            soundFXManger.Update(gameTime);

            //update players controllers
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
               // Player input is polled before base.Update, so components see this frame's input.
               players[i].update(gameTime);
            }
            // The isSlowMo check makes setSlowMo run once per slow-motion round; nothing here
            // turns it back off.
            if (GlobalVars.getIsSlowMoRound() &&  !spriteManager.isSlowMo) //so sprite manager can update sprites in slow motion
            {
                spriteManager.setSlowMo();
            }
            //count number of active controllers
            GlobalVars.numControllers = 0;
            // Only the first four players are counted, matching the four controller slots.
            for (int i = 0; i < 4; i++)
            {
                if (players[i].getController().isControllerValid())
                {
                    GlobalVars.numControllers++;
                }
            }

            base.Update(gameTime);

            // Checked after base.Update, so the current frame's components still run before exit.
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                Exit();
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.White);

            base.Draw(gameTime);
        }

        public Settings getSettings()
        {
            return settings;
        }
        public StateInfo getStateInfo()
        {
            return stateInfo;
        }
    }
}
