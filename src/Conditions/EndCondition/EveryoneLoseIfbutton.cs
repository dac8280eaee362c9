/*
 * An end condition that, on each run() call, checks every player slot and, when an alive player's
 * controller reports exactly one press, moves every alive player to the dying state and sets
 * endRoundin to 1. A per-slot flag stops the same player from triggering this again on later
 * frames while their count stays at one. reset() rebuilds those flags, and run() always returns
 * true.
 */
using System;

namespace BUTTON.Conditions.EndCondition
{
    class EveryoneLoseIfbutton : Condition
    {
        Game1 game;
        Random rand;
        /// <summary>
        /// One entry per player slot, set once that slot has triggered the loss, so a press count
        /// that remains 1 across frames fires only once.
        /// </summary>
        bool[] playerHasPressed;

        public EveryoneLoseIfbutton()
        {
            game = GlobalVars.getGame();
            timerLength = Condition.END_CONDITION_DURATION;
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_RARE;
            ticketCalc();
            playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                playerHasPressed[i] = false;
            }
        }

        public override void reset()
        {
            playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                playerHasPressed[i] = false;
            }
        }

        public override void init()
        {
            rand = new Random(DateTime.Now.Millisecond);
            screenMessage = "Everybody loses if any button is pressed";
        }

        public override bool isValid()
        {
            return true;
        }

        public override string getScreenMessage()
        {
            return screenMessage;
        }

        public override string getPastTenseMessage()
        {
            return "Everyone lost if any button was pressed";
        }

        public override bool run()
        {
            bool keepRunning = true;
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {

                // The three tests must all pass: press count exactly 1, player still ALIVE and not
                // already flagged.
                if (game.getPlayers()[i].getController().numTimesPressed() == 1 && game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE && !playerHasPressed[i])
                {
                    allPlayersLose();
                    endRoundin = 1;
                    playerHasPressed[i] = true;
                }
            }

            return keepRunning;
        }

        private void allPlayersLose()
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                // Only ALIVE players are switched to DIEING; players in any other state keep it.
                if (GlobalVars.getGame().getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                {
                    GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);

                }
            }
        }
    }
}
