/*
 * Ends a round by picking a random position in the press order and a random win-or-lose outcome.
 * run records each alive player's first press. When the press that lands at the chosen position
 * comes in, every other alive player gets the outcome. reset clears the record of presses.
 */
using System;

namespace BUTTON.Conditions.EndCondition {
    class GenAllWinLoseMinus1 : Condition {
        Game1 game;
        Random rand;
        /// <summary>
        /// One flag per player slot, set on the first counted press so that each player is counted
        /// only once.
        /// </summary>
        bool[] playerHasPressed;
        int playerButtNum;

        int winLoseNum;

        public GenAllWinLoseMinus1()
            : base() {
            game = GlobalVars.getGame();

            timerLength = END_CONDITION_DURATION;
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_COMMON;
            ticketCalc();
            playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++) {
                playerHasPressed[i] = false;
            }
        }
        /// <summary>
        /// Fresh flags, so presses from an earlier use of this condition don't shift the press
        /// order.
        /// </summary>
        public override void reset() {
            playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++) {
                playerHasPressed[i] = false;
            }
        }

        public override void init() {
            rand = new Random(DateTime.Now.Millisecond);

            // Zero-based position in the press order; Next excludes numActivePLayers, so with 4
            // players it is 0 to 3.
            playerButtNum = rand.Next(0, GlobalVars.getGame().numActivePLayers);
            // Fifty-fifty choice between making the others win and making them die.
            if (rand.NextDouble() < .5) {
                winLoseNum = WIN;
            }
            else {
                winLoseNum = LOSE;
            }

            screenMessage = "Everyone " + GlobalVars.WIN_LOSE_WORDS[winLoseNum] + " except the player whose button is pressed " + GlobalVars.NUMBERED_WORDS[playerButtNum].ToLower();
        }

        public override bool isValid() {
            return true;
        }

        public override string getPastTenseMessage() {
            return "Everyone " + GlobalVars.WIN_LOSE_WORDS_PAST_TENSE[winLoseNum] + " except the player whose button was pressed " + GlobalVars.NUMBERED_WORDS[playerButtNum].ToLower();
        }

        public override string getScreenMessage() {
            return screenMessage;
        }

        public override bool run() {
            bool keepRunning = true;

            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++) {
                // A press counts only when the controller reports exactly one press, the player is
                // ALIVE and the player hasn't been recorded yet.
                if (game.getPlayers()[i].getController().numTimesPressed() == 1 && game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE && !playerHasPressed[i]) {
                    // Counted before slot i is flagged, so this is the number of earlier pressers:
                    // with playerButtNum 2, the third recorded presser triggers the outcome.
                    // Players who press in the same frame are ordered by slot index.
                    if (numPreviousPressed() == playerButtNum) {
                        victoryOtherPlayers(i);
                        endRoundin = 1;
                    }
                    playerHasPressed[i] = true;
                }
            }
            return keepRunning;
        }


        /// <summary>
        /// Gives every ALIVE player except skip the chosen outcome; the presser and anyone not
        /// ALIVE are left unchanged.
        /// </summary>
        private void victoryOtherPlayers(int skip) {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++) {
                if (i != skip && GlobalVars.getGame().getPlayers()[i].getPlayerState() == PlayerActive.ALIVE) {
                    if (winLoseNum == WIN) {
                        GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);

                    }
                    else {
                        GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                    }
                }

            }
        }

        /// <summary>
        /// Counts the flagged slots across all MAX_PLAYERS entries.
        /// </summary>
        private int numPreviousPressed() {
            int num = 0;

            for (int k = 0; k < GlobalVars.MAX_PLAYERS; k++) {
                if (playerHasPressed[k]) {
                    num++;
                }
            }

            return num;
        }
    }
}
