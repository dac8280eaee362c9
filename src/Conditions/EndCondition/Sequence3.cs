/*
 * Plays a four-phase end condition. Phase 1 kills the first living player to reach a random press
 * count. Phase 2 kills anyone not holding the button, and phase 3 kills anyone pressing or
 * holding. In phase 4 the first player to reach the same count wins. run dispatches on tracker,
 * and each phase times itself from the shared time field; when its length has passed, Transition
 * advances tracker, restarts the clock and clears every press count.
 */
using System;
using BUTTON.Controller;
using Microsoft.Xna.Framework;
namespace BUTTON.Conditions.EndCondition
{
    class Sequence3 : SeqCondition
    {
        public Sequence3()
        {
            game = GlobalVars.getGame();
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_COMMON;
            ticketCalc();
            seq1Time = SUB_SEQUENCE_DURATION_SHORT;
            seq2Time = SUB_SEQUENCE_DURATION_SHORT;
            seq3Time = SUB_SEQUENCE_DURATION_SHORT;
            seq4Time = SUB_SEQUENCE_DURATION;
            // The phases run back to back, so the condition's timer is the sum of the four phase
            // lengths.
            timerLength = seq1Time+seq2Time+seq3Time+seq4Time;
        }
        /// <summary>
        /// Current phase, 1 to 4. Only Transition changes it, and phase 4 has no time-out that
        /// would call Transition.
        /// </summary>
        int tracker = 1;
        Game1 game;
        int numPresses;
        Random rand;
        DateTime time;
        int seq1Time;
        int seq2Time;
        int seq3Time;
        int seq4Time;
        /// <summary>
        /// Set when a player is caught in phase 1 or wins in phase 4, and it stops further checks
        /// in that phase; Transition clears it.
        /// </summary>
        bool roundOver = false;
        public override void init()
        {
            rand = new Random(DateTime.Now.Second);
            // numPresses is 10 to 15 (the upper bound is exclusive) and is the target in both
            // phase 1 and phase 4.
            numPresses = rand.Next(10, 16);
            time = DateTime.Now;
        }
        public override bool isValid()
        {
            return true;
        }
        public override string getScreenMessage()
        {
            return screenMessage;
        }
    
        public override bool run()
        {
            bool keepRunning = true;
            int playersDead = 0;
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                PlayerActive state = game.getPlayers()[i].getPlayerState();
                // Any state other than ALIVE or INACTIVE counts as out, so dying and winning
                // players both count. When the total matches numActivePLayers, endRoundin is set
                // and no phase runs.
                if (state != PlayerActive.ALIVE && state != PlayerActive.INACTIVE)
                {
                    ++playersDead;
                }
            }
            if (playersDead == GlobalVars.getGame().numActivePLayers)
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
            screenMessage = "First player whose button is pressed " + numPresses + " times " + GlobalVars.WIN_LOSE_WORDS[LOSE];
            // Whole seconds left in this phase, counted from when time was last set. It goes
            // negative only after seq1Time has fully passed.
            int time_left = seq1Time - (DateTime.Now.Subtract(time).Seconds);
            
            if(time_left < 0)
            {
                Transition();
                return;
            }
            // Presses are judged only after more than SUB_SEQUENCE_BUFFER_TIME_LONG whole seconds
            // have passed in this phase.
            if(time_left < seq1Time - SUB_SEQUENCE_BUFFER_TIME_LONG)
            {
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {
                    if(roundOver == true)
                    {
                        break;
                    }
                    IController pController = game.getPlayers()[i].getController();
                    if (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                    {
                        // Only the first matching player in slot order is set to DIEING; roundOver
                        // then stops the loop for the rest of this phase.
                        if(pController.numTimesPressed() == numPresses)
                        {
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                            roundOver = true;
                            
                        }
                    }
                }
            }
        }
        private void Subsequence2()
        {
            screenMessage = "Now hold your button";
            int time_left = seq2Time - (DateTime.Now.Subtract(time).Seconds);

            if (time_left < 0)
            {
                Transition();
                return;
            }
            if (time_left < seq2Time - SUB_SEQUENCE_BUFFER_TIME)
            {
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {
                    IController pController = game.getPlayers()[i].getController();
                    if (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                    {
                        // Every living player whose button is not down on this poll dies. Unlike
                        // phase 1, there is no limit on how many.
                        if (pController.buttonDown() == false)
                        {
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);

                        }
                    }
                }
            }
        }
        private void Subsequence3()
        {
            screenMessage = "Stop, don't press your button!";
            int time_left = seq3Time - (DateTime.Now.Subtract(time).Seconds);

            if (time_left < 0)
            {
                Transition();
                return;
            }
            if (time_left < seq3Time - SUB_SEQUENCE_BUFFER_TIME)
            {
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {
                    IController pController = game.getPlayers()[i].getController();
                    if (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                    {
                        // A held button counts as well as a press, so a player still holding from
                        // phase 2 dies once the buffer ends.
                        if (pController.isButtonUpToDown() || pController.buttonDown())
                        {
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);

                        }
                    }
                }
            }
        }
        private void Subsequence4()
        {
            screenMessage = "First player whose button is pressed " + numPresses + " times " + GlobalVars.WIN_LOSE_WORDS[WIN];
            int time_left = seq4Time - (DateTime.Now.Subtract(time).Seconds);

            // time_left drops below seq4Time once one whole second has passed, so only the first
            // second is ignored.
            if(time_left < seq4Time)
            {
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {
                    if (roundOver == true)
                    {
                        break;
                    }
                    IController pController = game.getPlayers()[i].getController();
                    if (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                    {
                        // Press counts were cleared on entering this phase, so presses made in
                        // earlier phases do not count here.
                        if (pController.numTimesPressed() == numPresses)
                        {
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
                            roundOver = true;
                            endRoundin = 1;
                        }
                    }
                }
            }
            
        }
        private void Transition()
        {
            tracker++;
            time = DateTime.Now;
            roundOver = false;
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                game.getPlayers()[i].getController().clearTimesPressed();
            }
        }
    }
}
