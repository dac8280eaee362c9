using System;
using System.Linq;
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Controller
{
    /// <summary>
    /// Reads one gamepad for one player, latches press and release edges of that player's button,
    /// and counts completed presses.
    /// </summary>
    class Xbox360Controller : IController
    {
        private const int MAX_BUTTONS = 4;              // 4 is for 4 buttons - A,B,X,Y. If I want to add more buttons I change this constant
        private GamePadState gamePadState;              // This is the variable used to retrieve the state of the controller
        private GamePadState lastGamePadState;          // This is the previous state of the controller
        private LJPlayerIndex playerIndex;              // This is the players number;
        private System.DateTime time;                   // This is the time variable. It gives me the current time and how long the button has been pressed
        private int timesPressed;                       // This is integer to know how many times the button has been pressed
        private bool bUp;                               // This is the private member variable that lets us know if the player is up or not
        private bool bDown;                             // This is the private member variable that lets up know if the player is pressing down or not
        private bool bLeft;
        private bool bRight;
        private bool bStickUp;
        private bool bStickDown;
        private bool bAccept;
        private bool bBack;

        private LJPlayerIndex controllerNum;            // This is which controller number we are looking for 
        private Buttons[] playerButton;                 // This is the array that keeps track of which button to check
        private ControllerMode controllerMode;          // This is the mode of the controller, which tells us how we need to check and which button need to be checked
        private bool customButtons;
        private bool isActive;                          // This tells us if this controller is currently controlling the menu

        /// <summary>
        /// This constructor is used for the MULTIPLE CONTROLLER mode
        /// </summary>
        /// <param name="playerIndex"> This is the player number for which controller this is instance is connected to. For example Controller Two will have playerIndex of Two </param>
        /// <param name="controllerMode"> Tells us what mode the game is currently in. Which determines how the controller will check for button presses </param>
        /// <param name="controllerNum"> This tells us which actual controller we are checking for. Useful for MEGA_MODE and GAME_CONTROLLER modes which don't need to have the
        ///                              same controller be looked up as the playerNumber. For example in MEGA_MODE 2 we have the times when controller PlayerThree and PlayerFour 
        ///                              are using the same controller which is controller number 2 </param>
        public Xbox360Controller(LJPlayerIndex playerIndex, ControllerMode controllerMode, LJPlayerIndex controllerNum) : this(playerIndex,controllerMode)
        {
            // The two-argument constructor runs first, so this value replaces the controllerNum it
            // chose.
            this.controllerNum = controllerNum;
        }
        
        /// <summary>
        /// This constructor is used to catch all other normal constructors 
        /// </summary>
        /// <param name="playerIndex"></param>
        /// <param name="controllerMode"></param>
        public Xbox360Controller(LJPlayerIndex playerIndex, ControllerMode controllerMode)
        {
            customButtons = GlobalVars.isCustomController;

            // Initialize different controllers
            gamePadState = new GamePadState();
            // The first update compares against this default state, so a button held at startup
            // reads as a fresh press.
            lastGamePadState = gamePadState;

            this.playerIndex = playerIndex;
            this.controllerMode = controllerMode;

            // If multiple controller mode, check what controllers are connected to the world and see which one has a 1 
            if (controllerMode == ControllerMode.MANY_CONTROLLER)
            {
                // The last active index wins, so with several active controllers the highest one
                // is used; with none, controllerNum keeps its default value.
                for (int i = 0; i < 4; i++)
                {
                    if (GlobalVars.activeControllers[i] == 1)
                    {
                        controllerNum = (LJPlayerIndex)i;
                    }
                }
            }
            // otherwise controller iterates from one to four since we are only concerned with controller 1 
            else
            {                                
                controllerNum = LJPlayerIndex.One;
            }
            
            // initailize booleans, integers, time
            time = new DateTime();
            timesPressed = 0;
            bUp = false;
            bDown = false;
            bLeft = false;
            bRight = false;
            playerButton = new Buttons[MAX_BUTTONS];


            
            // Map out different buttons on the controller for different players
            if (!customButtons)
            {
                // playerIndex picks the entry, so player 0 uses X here and Y in the custom layout.
                // It must be 0–3 when indexed, and update folds it only while the pad is
                // connected.
                playerButton[0] = Buttons.X;
                playerButton[1] = Buttons.Y;
                playerButton[2] = Buttons.A;
                playerButton[3] = Buttons.B;
            }
            else
            {
                playerButton[3] = Buttons.A;
                playerButton[2] = Buttons.X;
                playerButton[1] = Buttons.B;
                playerButton[0] = Buttons.Y;
            }
           
            isActive = false;
        }

        /// <summary>
        /// Checks if the gamepad (controller) is switched on 
        /// </summary>
        /// <returns></returns>
        public bool isControllerValid()
        {            
            return gamePadState.IsConnected;
        }
        /// <summary>
        /// Checks if the button (player's button) is currently down
        /// </summary>
        /// <returns></returns>
        public bool buttonDown()
        {
            if (gamePadState.IsButtonDown(playerButton[(int)playerIndex]))
                { return true; }
            return false;
        }
        /// <summary>
        /// Checks if the button (player's button) is currently up
        /// </summary>
        /// <returns></returns>
        public bool buttonUp()      // Checks if the button is currently up
        {
            if (gamePadState.IsButtonUp(playerButton[(int)playerIndex]))
                { return true; }
            return false;
        }
        /// <summary>
        /// Checks if the button (player's button) was in the up position, and then is now down
        /// </summary>
        /// <returns></returns>
        public bool isButtonUpToDown()      // Checks if the button's state was up and is now down
        {
            return bDown;
        }
        /// <summary>
        /// Checks if the button (player's button) was in the down position and is now up
        /// </summary>
        /// <returns></returns>
        public bool isButtonDownToUp()      //Checks if the button's state was down and is now up
        {
            return bUp;
        }
        /// <summary>
        /// Returns how long the button has been held down, in seconds
        /// </summary>
        /// <returns></returns>
        public int howLongButtonHeldDown()      // Returns how long the button has been held down since button was last up
        {      
            // TimeSpan.Seconds is only the seconds part (0–59), so a 75-second hold reads as 15.
            int timeLeng = System.DateTime.Now.Subtract(time).Seconds;              // Subtract current time to time that the button should have been last lifted. This is how long button has been held            
            return timeLeng;
        }



        /// <summary>
        /// This tells us how many times the button has been pressed or how many updates (60*second) have gone since the last update
        /// </summary>
        /// <returns></returns>
        public int numTimesPressed()
        {        
            // Incremented on release, not on press, so a button still held is not counted yet.
            return timesPressed;
        }

        public void clearTimesPressed()
        {
            timesPressed = 0;
        }

        public void clearTimer()
        {         
            time = System.DateTime.Now;
        }

        public void update()
        {
            gamePadState = new GamePadState();                                          // Create new gamePadState

            if (controllerMode == ControllerMode.MANY_CONTROLLER)
            {
                // In this mode every player uses A on their own pad, which is read by playerIndex
                // rather than controllerNum.
                for (int i = 0; i < MAX_BUTTONS; i++)
                {                    
                    playerButton[i] = Buttons.A;
                    gamePadState = GamePad.GetState((Microsoft.Xna.Framework.PlayerIndex)playerIndex);
                }
            }
            else if (controllerMode == ControllerMode.MEGA_MODE)
            {
                gamePadState = GamePad.GetState((Microsoft.Xna.Framework.PlayerIndex)controllerNum);
            }
            else if (controllerMode == ControllerMode.MEGA_MODE_4)
            {
                for (int i = 0; i < MAX_BUTTONS; i++)
                {
                    // Two players share one pad here: even playerIndex uses X, odd uses B.
                    playerButton[i] = (int)(playerIndex) % 2 == 0 ? Buttons.X : Buttons.B;
                }                
                gamePadState = GamePad.GetState((Microsoft.Xna.Framework.PlayerIndex)controllerNum);
            }
            else 
            {                
                gamePadState = GamePad.GetState((Microsoft.Xna.Framework.PlayerIndex)controllerNum);
            }
            
            if (gamePadState.IsConnected)                                               // If the gamePadState is connected
            {
                // Keeps the index in 0–3 for playerButton, for example 5 becomes 1; the change is
                // permanent for this object.
                playerIndex = (LJPlayerIndex)((int)playerIndex % 4);

                // bDown and bUp are latched: set here and cleared only by clearUpDown and
                // clearDownUp, so the edge stays visible until a consumer clears it.
                if ((lastGamePadState.IsButtonUp(playerButton[(int)playerIndex])) && gamePadState.IsButtonDown(playerButton[(int)playerIndex]))
                {
                    bDown = true;
                }
                if ((gamePadState.IsButtonUp(playerButton[(int)playerIndex])) && lastGamePadState.IsButtonDown(playerButton[(int)playerIndex]))
                {
                    bUp = true;
                }
                // The stick flags, unlike bDown and bUp, are recomputed every update, so each is
                // true only on the update where the axis crosses 0.5.
                if( ( gamePadState.ThumbSticks.Left.X > .5 ) && ( lastGamePadState.ThumbSticks.Left.X < .5 ) )
                {
                    bRight = true;
                }
                else
                {
                    bRight = false;
                }
                if ((gamePadState.ThumbSticks.Left.X < -.5) && (lastGamePadState.ThumbSticks.Left.X > -.5))
                {
                    bLeft = true;
                }
                else
                {
                    bLeft = false;
                }
                if ((gamePadState.ThumbSticks.Left.Y < -.5) && (lastGamePadState.ThumbSticks.Left.Y > -.5))
                {
                    bStickDown = true;
                }
                else
                {
                    bStickDown = false;
                }
                if ((gamePadState.ThumbSticks.Left.Y > .5) && (lastGamePadState.ThumbSticks.Left.Y < .5))
                {
                    bStickUp = true;
                }
                else
                {
                    bStickUp = false;
                }

                // Accept fires when A goes down, but back fires when B is released.
                bAccept = ( ( lastGamePadState.IsButtonUp( Buttons.A ) == true ) && ( gamePadState.IsButtonDown( Buttons.A ) == true ) );
                bBack = ( ( gamePadState.IsButtonUp( Buttons.B ) == true ) && ( lastGamePadState.IsButtonDown( Buttons.B ) == true ) );

                // time is reset on every update while the button is up, so the hold duration
                // counts from the last update it was seen up.
                if (gamePadState.IsButtonUp(playerButton[(int)playerIndex]))            // If the button (player's button) is up
                {
                    time = System.DateTime.Now;                                             // Set time to be the current time
                    if (lastGamePadState.IsButtonDown(playerButton[(int)playerIndex]))      // If the button was previously down
                    {
                        timesPressed++;                                                     // Increment a counter for how many times the button has been pressed
                    }
                }
            }

            // Stored on every update, including while the pad is disconnected.
            lastGamePadState = gamePadState;
        }

        public bool isNewRight()
        {
            return bRight;
        }
        public bool isNewLeft()
        {
            return bLeft;
        }
        public bool isNewUp()
        {
            return bStickUp;
        }
        public bool isNewDown()
        {
            return bStickDown;
        }
        public bool acceptButton()
        {
            return bAccept;
        }
        public bool backButton()
        {
            return bBack;
        }
        public bool startButton()
        {
            // This is a level, not an edge: true on every update while Start is held.
            return gamePadState.IsButtonDown( Buttons.Start );
        }

        public void loseRumble(LJPlayerIndex playerIndex)
        {
            // Vibrates the pad given by the argument, not necessarily the one this object reads.
            GamePad.SetVibration((Microsoft.Xna.Framework.PlayerIndex)playerIndex, (float)0.4, (float)0.4);
        }

        public void turnOffRumble(LJPlayerIndex playerIndex)
        {
            GamePad.SetVibration((Microsoft.Xna.Framework.PlayerIndex)playerIndex, 0.0f, 0.0f);
        }

        public void clearUpDown()
        {
            bDown = false;
        }
        public void clearDownUp()
        {
            bUp = false;
        }


        public void setIsActive(bool a)
        {
            isActive = a;
        }

        public bool getIsActive()
        {
            return isActive;
        }
    }
}
