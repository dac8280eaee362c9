/*
 * Runs one condition round in the crazy environment. onEnter switches the music and environment,
 * counts the round, resets controllers, places live players and shows the condition text. Update
 * calls the condition's run each tick, refreshes its text, flashes lightning when a player starts
 * dying and echoes button presses. The round ends when run returns false, or when the time limit
 * passes with nobody dying. onExit restores the normal environment, sets survivors to SAD and
 * pushes the victory state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using BUTTON.Graphics;

namespace BUTTON.States
{
    class RunCrazyCond : IButtonState
    {
        StateInfo stateInfo;
        SpriteManager spriteManger;
        DateTime startTime;
        int conditionTime;
        DateTime lightningEndTime;
        /// <summary>
        /// Lets the clock restart only once, on the first tick the condition reports an end-round
        /// value.
        /// </summary>
        bool once;

        public RunCrazyCond(StateInfo stateInfo,SpriteManager spriteManger)
        {
            this.stateInfo = stateInfo;
            this.spriteManger = spriteManger;
            once = true;
        }

        public void onEnter()
        {
            //load up evn stuff
            GlobalVars.getGame().musicManager.SwitchToCrazy();
            GlobalVars.setEnvInfo(EnviormentInfo.CRAZY);
            startTime = DateTime.Now;
            GlobalVars.setCurrentRoundNum(GlobalVars.getCurrentRoundNum()+1);
            // loop throug players and get them rearly to die or dance
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; ++i)
            {
                Player p = stateInfo.getGame().getPlayers()[i];
                // Clearing timers and press counts keeps presses made before the round out of it;
                // a player already holding the button gets its sprite shown at once.
                p.getController().clearTimer();
                p.getController().clearTimesPressed();
                if (p.getPlayerState() == PlayerActive.ALIVE && p.getController().buttonDown())
                {
                    spriteManger.buttonDown(p);
                }
            }
            int num;
            // Mega modes place up to eight players, the other modes only the first four.
            if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4)
            {
                num = 8;
            }
            else
            {
                num = 4;
            }
            for(int i = 0;i < num; ++i)
            {
                if (stateInfo.getGame().getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                {
                    spriteManger.addPlayer(stateInfo.getGame().getPlayers()[i]);
                }
            }
            spriteManger.drawCrazyCondition();
            // Reading the message before the timer matters for MoonWalk, whose first
            // getScreenMessage call sets its randomized timer length.
            spriteManger.formatAndDisplayConditionText(stateInfo.getConditionManger().getCondition().getScreenMessage());
            conditionTime = stateInfo.getConditionManger().getCondition().getTimerLength();
            stateInfo.funcOrder = funcToCall.UPDATE;
        }

        public void Update(GameTime gameTime)
        {
            //run the condition

            if(!stateInfo.getConditionManger().getCondition().run())
            {
                // A false run ends the round at once, skipping the timeout and dying checks.
                stateInfo.funcOrder = funcToCall.ON_EXIT;
                return;
            }

            spriteManger.formatAndDisplayConditionText(stateInfo.getConditionManger().getCondition().getScreenMessage());

            //check for lightning
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; ++i)
            {
                // Only the tick on which a player turns DIEING from another state starts
                // lightning; each new death pushes the end time to LIGHTNING_TIME seconds from
                // now.
                if (GlobalVars.getGame().getPlayers()[i].getPlayerState() == PlayerActive.DIEING &&
                    GlobalVars.getGame().getPlayers()[i].getPreviousPlayerState() != PlayerActive.DIEING)
                {
                    GlobalVars.setEnvInfo(EnviormentInfo.LIGHTNING);
                    lightningEndTime = DateTime.Now.Add(TimeSpan.FromSeconds(GlobalVars.LIGHTNING_TIME));
                }
                //check for lightning effect
                if (lightningEndTime <= DateTime.Now)
                {
                    // Until lightning first fires, lightningEndTime holds DateTime's minimum, so
                    // this runs on every pass, removing the lightning background and setting CRAZY
                    // again. It sits inside the player loop, so it repeats once per player.
                    spriteManger.removeCrazyLightningBackground();
                    GlobalVars.setEnvInfo(EnviormentInfo.CRAZY);
                }

            }

            //check for endround duration change sequnces 
            if (stateInfo.getConditionManger().getCondition().getEndRoundIn() != -1)
            {
                // An end-round value replaces the countdown and restarts the clock once; a value
                // of 4 reported 10 s into the round ends it at about 14 s.
                conditionTime = stateInfo.getConditionManger().getCondition().getEndRoundIn();
                if (once)
                {
                    startTime = DateTime.Now;
                    once = false;
                }
            }
            // A limit of -1 never times out, which leaves run returning false as the only exit.
            if (DateTime.Now.Subtract(startTime).TotalSeconds >= conditionTime && conditionTime != -1)
            {
                // While anyone is still dying, the round waits and button presses are not read.
                if(checkForDieingPlayers()) { return;}
                stateInfo.funcOrder = funcToCall.ON_EXIT;
            }
            else
            {
                //read buttons
                doButtonPress();
            }
        }

        bool checkForDieingPlayers()
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; ++i)
            {
                if (GlobalVars.getGame().getPlayers()[i].getPlayerState() == PlayerActive.DIEING)
                {
                    return true;
                }
            }
            return false;
        }

        public void draw()
        {
            
        }

        public void onExit()
        {
            int rounds = GlobalVars.getCurrentRoundNum();

            if (rounds > 0)
            {
                // The rainbow background switches every NUM_ROUND_FOR_SWITCH rounds, counting the
                // increment made in onEnter.
                if (rounds % MusicManager.NUM_ROUND_FOR_SWITCH == 0)
                {
                    stateInfo.GetSpriteManager().GetBGManager().GetRainbowBackground().Switch();
                }
            }
            
            spriteManger.markForClearScreen();
            GlobalVars.setEnvInfo(EnviormentInfo.NORMAL);
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; ++i)
            {
                if (GlobalVars.getGame().getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                {
                    // Survivors of the crazy round are set to SAD before the victory state takes
                    // over.
                    GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.SAD);
                }
            }
            stateInfo.addState(new VictoryState(stateInfo, spriteManger));
        }

        void doButtonPress()
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; ++i)
            {
                //do button press
                Player p = stateInfo.getGame().getPlayers()[i];
                //check and see if we are showing buttons
                if (p.getPlayerState() != PlayerActive.DEAD)
                {
                    // Dying players still echo presses; clearing each edge flag after handling it
                    // makes every transition show only once.
                    if (p.getController().isButtonUpToDown())
                    {
                        spriteManger.buttonDown(p);
                        p.getController().clearUpDown();
                    }
                    if (p.getController().isButtonDownToUp())
                    {
                        spriteManger.buttonUp(p);
                        p.getController().clearDownUp();
                    }
                }
            }
        }
    }
}
