/*
 * End-of-round state that tallies winners, losers and ties, shows the result, and steps through
 * timed captions before handing over to the attract state. onEnter counts player states, registers
 * active players with the sprite manager, and starts the victory drawing and the round-over
 * caption. Update then compares the seconds elapsed since entry with three thresholds. At 6 s it
 * shows a sequence-round verdict or an intro line. At 10 s it explains the ending condition and
 * plays a jingle once, or ends a sequence round at 13 s. At 20 s it requests exit. onExit resets
 * slow motion, mute flags, controller edges and player states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using BUTTON.Graphics;
using BUTTON.Conditions;
using BUTTON.Conditions.EndCondition;
using BUTTON.Conditions.backup;

namespace BUTTON.States
{
    class VictoryState : IButtonState
    {/* The victory state of the game. 
     * When one of the coniditions statements defines a win/loss, with associated
     * state info on who won and lost. This function also calls the drawing on who won 
     * and lost.*/

        private StateInfo stateInfo;
        private SpriteManager spriteManger;
        private DateTime startTime;
        
        //TIMERS
        private const int roundOverTimer = 6;
        /// <summary>
        /// Seconds between the intro caption stage and the explanation stage.
        /// </summary>
        private const int whatHappendTimer = 4;
        /// <summary>
        /// Seconds the explanation stays up; the exit threshold is the sum of all three timers, 6 +
        /// 4 + 10 = 20.
        /// </summary>
        private const int endConTimer = 10;
        /// <summary>
        /// Thresholds in seconds since startTime; -1 means not yet armed, and each one is armed by
        /// the stage before it.
        /// </summary>
        private int conditionTime;
        private int whatHappenCounter;
        private int endConCounter;

        /// <summary>
        /// Filled in onEnter: DEAD counts as a loss, WIN as a win and SAD as a tie; other states
        /// are not counted.
        /// </summary>
        private int numWinners;
        private int numLosers;
        private int numTied;

        private string overMsg;

        /// <summary>
        /// Keeps the result jingle to one play, even though its stage runs on every update.
        /// </summary>
        private bool jingleOnce;

        public VictoryState(StateInfo stateInfo, SpriteManager spriteManger)
        {
            this.stateInfo = stateInfo;
            this.spriteManger = spriteManger;
        }
        
        public void onEnter()
        {
            startTime = DateTime.Now;
            GlobalVars.getGame().musicManager.Stop();
            SoundManager.PlaySound(SfxType.ROUND_END, .9f);

            //do logic on who won and who lost
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                // Every slot up to MAX_PLAYERS is visited, active or not, so each player's
                // handleVictory runs.
                Player player = stateInfo.getGame().getPlayers()[i];

                player.handleVictory();

                if (player.getPlayerState() != PlayerActive.INACTIVE)
                {
                    // Shows a button that is already held when the state starts as pressed, so the
                    // sprite matches the controller.
                    if (player.getController().buttonDown())
                    {
                        spriteManger.buttonDown(player);
                    }
                }

                PlayerActive state = player.getPlayerState();
                if (state == PlayerActive.DEAD)
                {
                    numLosers++;
                }
                else if (state == PlayerActive.WIN)
                {
                    numWinners++;
                }
                else if (state == PlayerActive.SAD)
                {
                    numTied++;
                }
            }

            // Mega modes register eight player slots with the sprite manager and other modes four;
            // only slots that are not inactive are added.
            int playersNum = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode()==ControllerMode.MEGA_MODE_4 ? 8 : 4;
            for(int i = 0; i < playersNum; i++){
                if (stateInfo.getGame().getPlayers()[i].getPlayerState() != PlayerActive.INACTIVE)
                {
                    spriteManger.addPlayer(stateInfo.getGame().getPlayers()[i]);
                }
            }
           

            spriteManger.drawVictory();
            WriteRoundOver();

            // Arms only the first stage; the later thresholds stay -1 until the stage before them
            // fires.
            conditionTime = roundOverTimer;
            whatHappenCounter = -1;
            endConCounter = -1;

            stateInfo.funcOrder = funcToCall.UPDATE;

            
        }

        public void Update(GameTime gameTime)
        {
            // Button edges are handled before the timing checks, so presses still update the
            // sprites even on the frame that requests exit.
            doButtonPress();

            DateTime now = DateTime.Now;
            TimeSpan howLong = now.Subtract(startTime);

                // Stages are checked latest first and each one returns, so once a later stage is
                // due the earlier ones stop re-running. The -1 guard matters because elapsed
                // seconds are always at least -1.
                if (howLong.Seconds >= endConCounter && endConCounter != -1)
                {
                    stateInfo.funcOrder = funcToCall.ON_EXIT;
                    
                    return;
                }

                DateTime now2 = DateTime.Now;
                TimeSpan howLong2 = now2.Subtract(startTime);
                // Runs on every update from its threshold until exit, re-setting endConCounter to
                // the same 20 and redisplaying the message; jingleOnce keeps the sound to a single
                // play.
                if (howLong2.Seconds >= whatHappenCounter && whatHappenCounter != -1)
                {
                    Condition con = stateInfo.getConditionManger().getCondition();

                    // Sequence rounds already showed their verdict in the earlier stage, so they
                    // leave here, 3 seconds later than the normal explanation time.
                    if (con is SeqCondition)
                    {
                        stateInfo.funcOrder = funcToCall.ON_EXIT;
                        return;
                    }

                    PlayJingle();

                    endConCounter = endConTimer + whatHappendTimer + conditionTime;
                    
                    String msg;

                    msg = con.getPastTenseMessage();
                    // Some conditions need extra detail: SameAsLastTime reports the previous end
                    // condition's message, PressNow names its countdown, and OneAtATime gives the
                    // press count with the past-tense win/lose word picked by winLoseNum.
                    if (con is SameAsLastTime)
                    {
                        msg =  stateInfo.getConditionManger().getLastEndCondition().getPastTenseMessage();
                    }
                    else if (con is PressNow)
                    {
                        msg = "Any player whose button was pressed in exactly " + ((PressNow)con).countDown + " seconds won";
                    }
                    else if (con is OneAtATime)
                    {
                        OneAtATime lcon = (OneAtATime)con;

                        msg = "Any player whose button was pressed " + lcon.numPresses + " times " + GlobalVars.WIN_LOSE_WORDS_PAST_TENSE[lcon.winLoseNum];
                    }
                    
                    
                    spriteManger.formatAndDisplayConditionText(msg);
                    return;
                }//end  whatHappenCounter


                // Fires on every update from 6 s until the next stage is due. whatHappenCounter is
                // recomputed before the += 3 each time, so it stays at 10, or 13 for sequence
                // rounds, instead of growing.
                if (DateTime.Now.Subtract(startTime).Seconds >= conditionTime && conditionTime != -1)
                {
                    whatHappenCounter = conditionTime + whatHappendTimer;         

                    if (stateInfo.getConditionManger().getCondition() is SeqCondition)
                    {

                        String msg;

                        // Order decides the verdict: no winners takes priority over ties, and ties
                        // over the plain line; e.g. 1 winner with 2 tied shows the crying message.
                        if (numWinners == 0)
                        {
                            msg = "Better luck next time...";
                        }
                        else if (numTied > 0)
                        {
                            msg = "Aw, they look so sad when they cry...";
                        }
                        else
                        {
                            msg = "gg";
                        }

                        spriteManger.formatAndDisplayConditionText(msg);
                        PlayJingle();

                        whatHappenCounter += 3;
                    }
                    else
                    {
                        spriteManger.formatAndDisplayConditionText("Here's what happened:");
                    }
                }

        }

        private void WriteRoundOver()
        {
            overMsg = "Round over";

            if (stateInfo.getConditionManger().getCondition() is SeqCondition)
            {
                overMsg = "Sequence round over";
            }

            // Exactly two winners overrides either round-over text, including the sequence one.
            if (numWinners == 2)
            {
                overMsg = "Double rainbow!!";
            }

             spriteManger.formatAndDisplayConditionText(overMsg);
        }

        private void PlayJingle()
        {
            if (jingleOnce == true)
            {
                return;
            }

            // The first matching branch picks the jingle; e.g. 2 winners and 1 loser out of 4
            // active players skips the nobody, all and zero-loser cases and plays JINGLE5 because
            // winners are at least losers. Ties are not counted, so an all-tied round counts as
            // nobody.
            if (numWinners == 0 && numLosers == 0)//nobody
            {
                SoundManager.PlaySound(SfxType.JINGLE6, 1);
            }
            else if (numWinners == GlobalVars.getGame().numActivePLayers)//all
            {
                SoundManager.PlaySound(SfxType.JINGLE0, 1);
            }
            else if (numLosers == GlobalVars.getGame().numActivePLayers)//all
            {
                SoundManager.PlaySound(SfxType.JINGLE2, 1);
            }
            else if (numLosers == 0 && numWinners == 1)//edge case
            {
                SoundManager.PlaySound(SfxType.JINGLE0, 1);
            }
            else if (numLosers == 0 && numWinners > 0)//edge case
            {
                SoundManager.PlaySound(SfxType.JINGLE3, 1);
            }
            else if (numWinners == 0 && numLosers > 0)//edge case
            {
                SoundManager.PlaySound(SfxType.JINGLE2, 1);
            }
            else if (numWinners >= numLosers)//more winners
            {
                SoundManager.PlaySound(SfxType.JINGLE5, 1);
            }
            else if(numWinners < numLosers)//more losers
            {
                SoundManager.PlaySound(SfxType.JINGLE1, 1);
            }

            jingleOnce = true;
        }

        public void draw()
        {

        }

        public void onExit()
        {
            // Clears the screen and queues the attract state first; the lines after it reset the
            // round-wide slow-motion, mute and controller state.
            spriteManger.markForClearScreen();
            stateInfo.addState(new AttractState(stateInfo, spriteManger));

            GlobalVars.setIsSlowMoRound(false);
            spriteManger.setNormalMo();
          
            SoundManager.SetMuteWeak(false);
            SoundManager.SetSlowMo(false);

            GlobalVars.getGame().musicManager.SetMuteWeak(false);
            GlobalVars.getGame().musicManager.SetSlowMo(false);
            
            GlobalVars.muteGO = false;

            // Clearing both edge flags for every slot stops presses made during this state from
            // carrying into the next one, and every player is set inactive.
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                GlobalVars.getGame().getPlayers()[i].getController().clearDownUp();
                GlobalVars.getGame().getPlayers()[i].getController().clearUpDown();
                GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.INACTIVE);
            }

            GlobalVars.getGame().musicManager.StartWaitMusic();
        }

        //prevent screen transitiosn from missing buttons presses
        private void doButtonPress()
        {

            // Consumes each up/down edge once: the sprite is updated and the flag is cleared, so
            // the same edge is not handled again on the next frame.
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                Player player = stateInfo.getGame().getPlayers()[i];

                if (player.getPlayerState() != PlayerActive.INACTIVE)
                {
                    if (player.getController().isButtonUpToDown())
                    {
                        spriteManger.buttonDown(player);
                        player.getController().clearUpDown();
                    }

                    if (player.getController().isButtonDownToUp())
                    {
                        spriteManger.buttonUp(player);
                        player.getController().clearDownUp();
                    }
                    
                }
            }
        }
        /// <summary>
        /// Builds winner and loser lists as numbered words but then replaces the text: it returns
        /// the no-one message when nobody won or lost, and an empty string otherwise.
        /// </summary>
        private string createStatMessage()
        {
            String str = "";
            Boolean noOne= true;

            List<Player> candidates = new List<Player>();

            candidates = numPlayersWho(PlayerActive.WIN);
            if (candidates.Count > 0)
            {
                str += "Winners: ";

                foreach (Player winner in candidates)
                {
                    str += GlobalVars.NUMBERED_WORDS[(int)winner.getPlayerNum()];
                    str += " ";
                }

                noOne = false;
            }

            candidates = numPlayersWho(PlayerActive.DEAD);
            if (candidates.Count > 0)
            {
                str += "Losers: ";

                foreach (Player loser in candidates)
                {
                    str += GlobalVars.NUMBERED_WORDS[(int)loser.getPlayerNum()];
                    str += " ";
                }
                
                noOne = false;
            }

            if (noOne)
            {
                 str = "No players won or lost";
            }
            else
            {
                str = "";
            }
            
            return str;
        }

        /// <summary>
        /// Scans all of the game's players in order and returns those in the given state, or an
        /// empty list if there are none.
        /// </summary>
        private List<Player> numPlayersWho(PlayerActive playerState)
        {
            List<Player> candidates = new List<Player>();
            foreach (Player player in GlobalVars.getGame().getPlayers())
            {
                if (player.getPlayerState() == playerState)
                {
                    candidates.Add(player);
                }
            }
            return candidates;
        }

    }
}
