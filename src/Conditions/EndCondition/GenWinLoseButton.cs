/*
 * An end condition that singles out the player who presses in a chosen order (first, second and so
 * on) and makes that player win or die. init picks the position and whether the outcome is a win
 * or a loss. run watches for new presses and counts them through the per-player pressed flags.
 * reset clears those flags between uses.
 */
using System;


namespace BUTTON.Conditions.EndCondition
{
    internal class GenWinLoseButton : Condition
    {

        private Game1 game;
        private Random rand;
        private Boolean[] playerHasPressed;
        private int playerNum;
        private int winLoseNum;

        public GenWinLoseButton(){
            game = GlobalVars.getGame();
            timerLength = END_CONDITION_DURATION;
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_COMMON;
            ticketCalc();
            playerHasPressed = new Boolean[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++){
                playerHasPressed[i] = false;
            }
        }

        public override void reset(){
            playerHasPressed = new Boolean[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++){
                playerHasPressed[i] = false;
            }
        }

        public override void init(){
            rand = new Random(DateTime.Now.Millisecond);
            // Half the time the first presser is chosen; otherwise Next(1, n) gives a position
            // from 1 to n-1, e.g. 1 to 3 with four active players.
            if (rand.NextDouble() < .5){
                playerNum = 0;
            }else{
                playerNum = rand.Next(1, GlobalVars.getGame().numActivePLayers);
            }
            if (rand.NextDouble() < CHANCE_WIN_END_CONDITION){
                winLoseNum = WIN;
            }else{
                winLoseNum = LOSE;
            }
            screenMessage = GlobalVars.NUMBERED_WORDS[playerNum] + " player whose button is pressed " + GlobalVars.WIN_LOSE_WORDS[winLoseNum];
        }

        public override bool isValid(){

            return true;
        }

        public override String getPastTenseMessage(){
            return GlobalVars.NUMBERED_WORDS[playerNum] + " player whose button was pressed " + GlobalVars.WIN_LOSE_WORDS_PAST_TENSE[winLoseNum];
        }

        public override String getScreenMessage(){
            return screenMessage;
        }

        public override bool run(){
            bool ret = true;
            // Only an alive player's first press counts. Players pressing in the same call are
            // taken in index order, so the lower index counts as the earlier press.
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++){
                if (game.getPlayers()[i].getController().isButtonUpToDown() &&game.getPlayers()[i].getPlayerState()== PlayerActive.ALIVE && playerHasPressed[i] == false){
                    // The number of players already flagged is this presser's zero-based position;
                    // a match decides the outcome and sets endRoundin to 1.
                    if (numPreviousPressed() == playerNum){
                        if (winLoseNum == WIN){
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
                        }else{
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                        }
                        endRoundin = 1;
                    }
                    playerHasPressed[i] = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Counts the flags set so far across all MAX_PLAYERS slots.
        /// </summary>
        private int numPreviousPressed(){
            int numPressed = 0;
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++){
                if (playerHasPressed[i]){
                    numPressed++;
                }
            }
            return numPressed;
        }

    }
}
