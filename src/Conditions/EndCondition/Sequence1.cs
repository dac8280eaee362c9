/*
 * Runs a four-phase end condition: tap rapidly, stop pressing, hold the button, then the first
 * alive player to reach numPresses presses wins. tracker selects the phase that run calls each
 * frame. Each phase times itself from the shared time field. Transition advances tracker, restarts
 * that clock, re-arms firstTime and clears every controller's press count. Before dispatching, run
 * ends the round when every active player is out. Phase 4 has no Transition and lasts until
 * someone wins or the round ends.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework;
using BUTTON.Controller;

namespace BUTTON.Conditions.EndCondition
{
    class Sequence1 : SeqCondition
    {
        Game1 game;
        int numPresses;
        /// <summary>
        /// Per-player time of the last fresh press in phase 1, compared with RAPIDLY.
        /// </summary>
        DateTime[] prevTimes;
        Random rand;

        DateTime time;
        int seq1Time;
        int seq2Time;
        int seq3Time;
        int seq4Time;

        int tracker = 1;
        /// <summary>
        /// Lets phase 1 seed prevTimes once, when its grace period ends.
        /// </summary>
        bool firstTime = true;
        /// <summary>
        /// Latches after the first winner so no other player can also win.
        /// </summary>
        bool roundOver = false;
        public Sequence1()
        {
            game = GlobalVars.getGame();
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_COMMON;
            ticketCalc();
            seq1Time = SUB_SEQUENCE_DURATION_SHORT;
            seq2Time = SUB_SEQUENCE_DURATION_SHORT;
            seq3Time = SUB_SEQUENCE_DURATION_SHORT;
            seq4Time = SUB_SEQUENCE_DURATION;
            timerLength = seq1Time + seq2Time + seq3Time + seq4Time;
        }
        public override void init()
        {
            rand = new Random(DateTime.Now.Second);
            numPresses = rand.Next(10, 16);
            screenMessage = "Tap your button rapidly";
            //populate last presses
            time = DateTime.Now;

            prevTimes = new DateTime[GlobalVars.MAX_PLAYERS];
        }

        public override bool isValid(){ return true; }
        public override string getScreenMessage(){ return screenMessage; }

        public override bool run()
        {
            bool keepRunning = true;
            int deadCount = 0;

            for( int i = 0; i < GlobalVars.MAX_PLAYERS; i++ )
            {
                PlayerActive pState = game.getPlayers()[i].getPlayerState();
                if (pState != PlayerActive.ALIVE && pState != PlayerActive.SPECTATOR)
                {
                    deadCount++;
                }
            }
            // When every active player is out, the round ends and no phase logic runs this frame.
            if (deadCount == GlobalVars.getGame().numActivePLayers)
            {
                endRoundin = 1;
                return keepRunning;
            }
            switch (tracker)
            {
                case 1:
                    Subsequence1();
                    break;
                case 2:
                    Subsequence2();
                    break;
                case 3:
                    Subsequence3();
                    break;
                case 4:
                    Subsequence4();
                    break;
            }


            return keepRunning;
        }

        private void Subsequence1()
        {
            screenMessage = "Tap your button rapidly";
            // Only the Seconds component is used, so the phase ends once the elapsed whole seconds
            // exceed seq1Time. If seq1Time were 5, the phase would end at 6 s.
            int timeRemain = seq1Time - DateTime.Now.Subtract(time).Seconds;
            if (timeRemain < 0)
            {
                Transition();
                return;
            }

            // Grace period: knockouts start only after more than SUB_SEQUENCE_BUFFER_TIME_LONG
            // whole seconds, giving players time to read the instruction.
            if( timeRemain < seq1Time - SUB_SEQUENCE_BUFFER_TIME_LONG )
            {
                if( firstTime )
                {
                    // Restarts every idle clock as checks begin, so nobody is out for not tapping
                    // during the grace period.
                    for( int i = 0; i < GlobalVars.MAX_PLAYERS; ++i )
                    {
                        prevTimes[i] = DateTime.Now;
                    }
                    firstTime = false;
                }
                for(int i = 0; i < GlobalVars.MAX_PLAYERS; ++i )
                {
                    if( game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE )
                    {
                        IController controller = game.getPlayers()[i].getController();
                        if( controller.isButtonUpToDown() )
                        {
                            prevTimes[i] = DateTime.Now;
                        }
                        // A player with no new press for longer than RAPIDLY ms is out. A press in
                        // this frame resets the clock first, so it never counts as idle.
                        if (DateTime.Now.Subtract(prevTimes[i]).TotalMilliseconds > RAPIDLY)
                        {
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                        }
                    }
                }
            }
        }
        private void Subsequence2()
        {
            screenMessage = "Stop, don't press your button!";
            int timeRemain = seq2Time - DateTime.Now.Subtract(time).Seconds;
            if (timeRemain < 0)
            {
                Transition();
                return;
            }
            if (timeRemain < seq2Time - SUB_SEQUENCE_BUFFER_TIME)
            {
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; ++i)
                {
                    IController controller = game.getPlayers()[i].getController();
                    if (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                    {
                        // Both a fresh press and a button still held count as pressing.
                        if (controller.isButtonUpToDown() || controller.buttonDown())
                        {
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                        }
                    }
                }
            }
        }
        private void Subsequence3()
        {
            screenMessage = "Now hold your button";
            int timeRemain = seq3Time - DateTime.Now.Subtract(time).Seconds;
            if (timeRemain < 0)
            {
                Transition();
                return;
            }
            if (timeRemain < seq3Time - SUB_SEQUENCE_BUFFER_TIME)
            {
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; ++i)
                {
                    IController controller = game.getPlayers()[i].getController();
                    if (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                    {
                        // Anyone not holding the button after the grace period is out.
                        if (!controller.buttonDown())
                        {
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                        }
                    }
                }
            }
        }
        private void Subsequence4()
        {
            screenMessage = "First player whose button is pressed " + numPresses + " times "+GlobalVars.WIN_LOSE_WORDS[WIN];
            // Holds once one whole second has passed, so presses are checked from about 1 s into
            // the phase.
            int timeRemain = seq4Time - DateTime.Now.Subtract(time).Seconds;
            if (timeRemain < seq4Time)
            {
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; ++i)
                {
                    if (roundOver)
                    {
                        return;
                    }
                    IController controller = game.getPlayers()[i].getController();
                    // Counts were cleared at the last Transition, so only presses in this phase
                    // count. Players are checked in index order, so in a same-frame tie the lower
                    // index wins.
                    if( game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE && controller.numTimesPressed() == numPresses)
                    {
                        GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
                        roundOver = true;
                        endRoundin = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Called once a phase's time is up. Clearing the press counts here is what makes phase 4
        /// count from zero.
        /// </summary>
        private void Transition()
        {
            ++tracker;
            time = DateTime.Now;
            firstTime = true;
            for( int i = 0; i < GlobalVars.MAX_PLAYERS; ++i )
            {
                game.getPlayers()[i].getController().clearTimesPressed();
            }

        }

    }
}
