using System;
using Microsoft.Xna.Framework;
using BUTTON.Conditions;
using BUTTON.Graphics;

namespace BUTTON.States
{
    /**
     * This state runs the condition, while the condition is running some of the members of this must do stuff with
     */
    class RunConditionState : IButtonState
    {
        private StateInfo stateInfo;
        private SpriteManager spriteManger;
        private DateTime startTime;
        private float conditionTime;
        /// <summary>
        /// Lets startTime be reset only once, when the first timer override from the condition
        /// appears.
        /// </summary>
        private Boolean once;
        
        public RunConditionState(StateInfo stateInfo, SpriteManager spriteManger)
        {
            this.stateInfo = stateInfo;
            this.spriteManger = spriteManger;
            once = true;
        }
        public void draw()
        {

        }
        /// <summary>
        /// Advances the condition manager and initialises the new condition before reading its
        /// type, message or timers, since init can change them.
        /// </summary>
        public void onEnter()
        {
            startTime = DateTime.Now;
            stateInfo.getConditionManger().nextCondition();
            stateInfo.getConditionManger().getCondition().init();

            if (stateInfo.getConditionManger().getCondition().getConditionType() == ConditionType.END_CONDITION) //what happens if this condition is the END
            {
                // The end condition skips all sprite and timer setup and goes straight to onExit.
                stateInfo.funcOrder = funcToCall.ON_EXIT;  //we have to shortcircuit everyting becasue the end conditoin does not have normal properities
            }
            else //the rest of the conditions
            {
                //determine if the game can start witht the first condition being Hey You Buttons
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {
                    Player pl = stateInfo.getGame().getPlayers()[i];
                    // ALIVE players whose button is already held when the condition starts get
                    // their pressed sprite straight away.
                    if (pl.getPlayerState() == PlayerActive.ALIVE && pl.getController().buttonDown())
                    {
                        spriteManger.buttonDown(pl);
                    }
                }
                //normal condition setup
                int playersNum = (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4) ? 8 : 4;
                for (int i = 0; i < playersNum; i++)
                {
                    if (stateInfo.getGame().getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                    {
                        spriteManger.addPlayer(stateInfo.getGame().getPlayers()[i]);
                    }
                }
                spriteManger.drawNormalCondition();
                spriteManger.formatAndDisplayConditionText(stateInfo.getConditionManger().getCondition().getScreenMessage()); 
                // Converts the condition's timer length from seconds to milliseconds: a length of
                // 4 gives 4000 ms.
                conditionTime = stateInfo.getConditionManger().getCondition().getTimerLength() * 1000;
                stateInfo.funcOrder = funcToCall.UPDATE;
            } 
        }
        public void Update(GameTime gameTime)
        {
            doButtonPress();

            //update conditions
            if (!stateInfo.getConditionManger().getCondition().run())
            {
                stateInfo.funcOrder = funcToCall.ON_EXIT;
                return;
            }

            //update string
            spriteManger.formatAndDisplayConditionText(stateInfo.getConditionManger().getCondition().getScreenMessage());
            // -1 means no override. Otherwise conditionTime is rewritten every frame in seconds
            // times 1000, while startTime is reset only the first time.
            if (stateInfo.getConditionManger().getCondition().getEndRoundIn() != -1)
            {
                conditionTime = stateInfo.getConditionManger().getCondition().getEndRoundIn() * 1000;
                if (once)
                {
                    startTime = DateTime.Now;
                    once = false;
                }
            }
            // Used only while once is still true, so if an end-round time has already claimed
            // once, the float timer is ignored. A float timer of 8500 ends the condition 8.5 s
            // after the first Update, not after onEnter.
            if (stateInfo.getConditionManger().getCondition().getFloatTimerMS() != -1 && once)
            {
                conditionTime = stateInfo.getConditionManger().getCondition().getFloatTimerMS();
                startTime = DateTime.Now; //every new condition
                once = false;
            }

            //check timing
            float elapsedMs;
            DateTime now = DateTime.Now;
            TimeSpan elapsed = now.Subtract(startTime);
            elapsedMs = (float)elapsed.TotalMilliseconds;
            // A conditionTime of -1 disables the time limit.
            if ((elapsedMs >= conditionTime) && conditionTime != -1)
            {
                stateInfo.funcOrder = funcToCall.ON_EXIT;
            }
            
        }
        public void onExit()
        {
            // The end condition hands over to RunCrazyCond. Any other condition is followed by a
            // fresh RunConditionState, whose onEnter pulls the next condition, so conditions run
            // one after another.
            if (stateInfo.getConditionManger().getCondition().getConditionType() == ConditionType.END_CONDITION)  
            {
                spriteManger.markForClearScreen();
                stateInfo.addState(new RunCrazyCond(stateInfo, spriteManger));
            }
            else
            {
                spriteManger.markForClearScreen();
                stateInfo.addState(new RunConditionState(stateInfo, spriteManger));
            }
        }
        private void doButtonPress()
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                Player pl = stateInfo.getGame().getPlayers()[i];
                // Only ALIVE players update their button sprites. Each edge flag is cleared after
                // it is handled, so a press or release is acted on once.
                if (pl.getPlayerState() == PlayerActive.ALIVE)
                {
                    if (pl.getController().isButtonUpToDown())
                    {                    
                        spriteManger.buttonDown(pl);

                        pl.getController().clearUpDown();
                    }
                    if (pl.getController().isButtonDownToUp())
                    {
                        spriteManger.buttonUp(pl);
                        
                        pl.getController().clearDownUp();
                    }
                }
            }
        }
    }
}
