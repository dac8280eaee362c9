/*
 * Runs the attract screen, where players join by pressing their button. Once enough have joined, a
 * seven-step countdown leads into StartConditionState. Before that, a start-button press leads to
 * the main menu. Update picks a branch by the number of active players, then each frame polls for
 * new mega-mode controllers and handles button edges. onExit reads the toMainMenu flag, set in
 * Update, to choose the next state.
 */
using BUTTON.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
namespace BUTTON.States
{
    class AttractState : IButtonState
    {
        /// <summary>
        /// Length in seconds of one countdown step.
        /// </summary>
        private const int RESET_TIME = 1;
        private SpriteManager spriteManger;
        private StateInfo stateInfo;
        /// <summary>
        /// Marks which players have joined, so each player raises numActivePLayers at most once.
        /// </summary>
        private Boolean[] wasButtonPress;
        /// <summary>
        /// Steps left before auto start. onEnter sets it to 7.
        /// </summary>
        private int counter;
        private String counterText;
        private DateTime startTimeCounter;
        private DateTime enteredState;

        /// <summary>
        /// Once set, it also makes the menu sound play only on the first start press.
        /// </summary>
        private Boolean toMainMenu;

        public AttractState(StateInfo stateInfo, SpriteManager spriteManger)
        {
            this.stateInfo = stateInfo;
            this.spriteManger = spriteManger;
            wasButtonPress = new Boolean[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < 4; i++)
            {
                wasButtonPress[i] = false;
            }
            // handlebuttonpress counts joins up from here, so each new attract screen begins with
            // nobody active.
            stateInfo.getGame().numActivePLayers = 0;
            counterText = "Game auto starts in:";

            toMainMenu = false;

            
        }
        public void Update(GameTime gameTime)
        {   
            //minimum number of players before countdown
            int minPlayers = (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4) ? 5 : 2;
            //max players before immediate start
            int maxPlayers = (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4) ? 8 : 4;
            
            //update countdown
            if (stateInfo.getGame().numActivePLayers >= minPlayers) //if we have enough players start countdown
            {
                // Only in this branch is the start button ignored, so the main menu can be reached
                // only before the countdown begins.
                counterText = "Game auto starts in: " + counter;
                spriteManger.gameCountDownText(counterText);

                spriteManger.removeTypeOfSprite(typeof(PressStartFont));

                // A default DateTime means the countdown clock is not running; onEnter resets the
                // field to this value.
                if (startTimeCounter.Equals(default(DateTime)))
                {
                    //start the countdown
                    startTimeCounter = DateTime.Now;
                }
                // TimeSpan.Seconds is the whole-seconds part, so 1.9 s reads as 1.
                int secondsPassed = DateTime.Now.Subtract(startTimeCounter).Seconds;
                //after a certain amount of time if there have been enough players start the countdown
                if (secondsPassed >= RESET_TIME)
                {
                    
                    // Restarting the clock at Now drops any leftover fraction, so each step takes
                    // at least one second. A two-second stall between frames removes two steps at
                    // once.
                    counter -= secondsPassed;
                    

                    startTimeCounter = DateTime.Now;
                }
                // Exits when the countdown reaches zero, or at once when every seat is filled:
                // four players normally, or eight in a mega mode.
                if ((counter <= 0 || maxPlayers <= stateInfo.getGame().numActivePLayers)) //are we gonna start the game?
                {
                    stateInfo.funcOrder = funcToCall.ON_EXIT;
                    
                }
            }
            else if (stateInfo.getGame().numActivePLayers != 0) //if we have at least 1 players then waiting for more
            {
                // In a mega mode the minimum is 5, so three active players gives 2 and the plural
                // text.
                int neded = minPlayers - stateInfo.getGame().numActivePLayers;
                //if someone puts there finger down remove pressstart
                spriteManger.removeTypeOfSprite(typeof(PressStartFont));
                if (neded > 1)
                    counterText = "Waiting for " + neded + " more players...";
                else
                    counterText = "Waiting for " + neded + " more player...";

                spriteManger.gameCountDownText(counterText);

                //puting your finger on this state also allows us to go to the main
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {
                    if (GlobalVars.getGame().getPlayers()[i].getController().startButton())
                    {
                        if (!toMainMenu)
                            SoundManager.PlaySound(SfxType.BUTTON4, SoundManager.MENU_BUTTON_VOLUME);
                        toMainMenu = true;
                        stateInfo.funcOrder = funcToCall.ON_EXIT;
                    }
                }
            }
            else //otherwise no one is ready
            {
                //puting your finger on this state also allows us to go to the main
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {
                    if (GlobalVars.getGame().getPlayers()[i].getController().startButton())
                    {
                        if (!toMainMenu)
                            SoundManager.PlaySound(SfxType.BUTTON4, SoundManager.MENU_BUTTON_VOLUME);
                        toMainMenu = true;
                        stateInfo.funcOrder = funcToCall.ON_EXIT;
                    }
                }
            }

            // These run every frame after the branch above, so joins and controller detection
            // continue during the countdown.
            controllerCheck();
            handlebuttonpress();
        }
        public void draw()
        {

        }
        public void onEnter()
        {
            spriteManger.drawAttractMode();
            stateInfo.funcOrder = funcToCall.UPDATE;
            // Resetting to default makes Update start a fresh countdown clock the first time
            // enough players are present.
            startTimeCounter = new DateTime(); //no time
            counter = 7;
            enteredState = DateTime.Now;

            controllerCheck();
            handlebuttonpress();
        }
        private void handlebuttonpress()
        {
            // Only the first four players can join outside the mega modes.
            int playersNum = (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4) ? 8 : 4;
            for (int i = 0; i < playersNum; i++)
            {
                Player pl = stateInfo.getGame().getPlayers()[i];
                if (pl.getController().isButtonUpToDown())
                {

                    // clearUpDown is called only in the else branch, not on the joining press.
                    if (!wasButtonPress[i]) //did we add this player already
                    {
                        
                        wasButtonPress[i] = true;
                        spriteManger.removeFinger(pl); //remove finger so that it will not be drawn
                        spriteManger.addPlayer(pl);
                        spriteManger.buttonDown(pl);
                        stateInfo.getGame().numActivePLayers++;

                        // Players marked ALIVE here are the ones RunConditionState later adds to
                        // the screen.
                        stateInfo.getGame().getPlayers()[i].setPlayerState(PlayerActive.ALIVE);

                    }
                    else
                    {
                        spriteManger.buttonDown(pl);
                        pl.getController().clearUpDown();
                    }
                }
                if (pl.getController().isButtonDownToUp())
                {
                    spriteManger.buttonUp(pl);
                    pl.getController().clearDownUp();
                }
            }
        }
        public void onExit()
        {
            // The menu path marks every player inactive and resets their win streaks. The other
            // path keeps the joined players ALIVE for StartConditionState.
            if (toMainMenu)
            {
                stateInfo.addState(new MainMenu(stateInfo,spriteManger));
                stateInfo.getConditionManger().buildFreshQueue();
                spriteManger.markForClearScreen();
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {
                    GlobalVars.getGame().getPlayers()[i].resetWLinARow();
                    GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.INACTIVE);
                }
                spriteManger.removeMetals();
            }
            else
            {
                spriteManger.markForClearScreen();
                stateInfo.addState(new StartConditionState(stateInfo, spriteManger));
            }
        }

        /**
         * This code see if a controller is not a valid controller if it is not then it will check the controller's buttons
         * for letting us know what the controller state should be for
         */
        private void controllerCheck()
        {
            int activeControllers = 0;
            // Keyboard builds skip controller detection entirely.
            if (GlobalVars.isKeyboard) //does not run code if it is keyboard build
                return;

            for(int i = 0; i < GlobalVars.activeControllers.Length; i++) 
            {
                // Game1 fills the slots with -1, so any other value counts as an assigned
                // controller.
                if(GlobalVars.activeControllers[i] != -1) 
                {
                    activeControllers++;
                }
            }

         
            // Only MEGA_MODE polls, not MEGA_MODE_4. Polling stops once two slots are assigned:
            // after pad 0 is set, the count is 1 and polling goes on; after pad 1 is set, it
            // returns early.
            if(GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE)
            {
                if(activeControllers > 1)
                {
                    return;
                }
                allControllerButtonCheck();
            }
        }

        private Boolean allControllerButtonCheck()
        {
            GamePadState controller1;
            controller1 = new GamePadState();
            for(int i = 0; i < GlobalVars.activeControllers.Length; i++) 
            {
                // Only unassigned slots are read, so setting a slot to 2 also stops it being
                // polled again.
                if(GlobalVars.activeControllers[i] == -1) //see if controlller was set
                {
                    // Slot i is read as the gamepad with the same PlayerIndex.
                    controller1 = GamePad.GetState((PlayerIndex)i);
                    bool button = false;
                    if( controller1.IsButtonDown(Buttons.X) || controller1.IsButtonDown(Buttons.Y) || controller1.IsButtonDown(Buttons.A) || controller1.IsButtonDown(Buttons.B)) 
                    {
                        GlobalVars.activeControllers[i] = 2;
                        button = true;
                    }
                    if(button) 
                    {
                        // Only players from index 4 up are switched, once per detected pad.
                        for(int j = 4; j < GlobalVars.MAX_PLAYERS; j++)
                        {
                            Player player = stateInfo.getGame().getPlayers()[j];
                            player.setControllerMode();
                        }
                    }
                }
            }
            // Always false, and controllerCheck ignores the result.
            return false;
        }
    }
}
