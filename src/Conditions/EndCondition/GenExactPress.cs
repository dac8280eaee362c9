/*
 * An end condition where any player whose press count reaches a random target from 5 to 15 wins,
 * but loses that win by pressing past it. init picks the target and the message. run is called
 * repeatedly: it checks every player's press count against the target and ends the round once the
 * number of players out of play equals the active player count. reset clears the per-player
 * pressed flags.
 */
using System;

namespace BUTTON.Conditions.EndCondition
{
    class GenExactPress : Condition
    {

        private Game1 game;
        private Random rand;
        private Boolean[] playerHasPressed;
        private int buttonPresses;
        private int winLoseNum;

        public GenExactPress(){
            game = GlobalVars.getGame();
            timerLength = END_CONDITION_DURATION;
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_OFTEN;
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
            buttonPresses = rand.Next(5, 16);
            // This condition is always a win condition; winLoseNum indexes the present and
            // past-tense word tables.
            winLoseNum = WIN;
            screenMessage = "Any player whose button is pressed exactly " + buttonPresses + " times " + GlobalVars.WIN_LOSE_WORDS[winLoseNum];
        }

        public override bool isValid()
        {

            return true;
        }

        public override String getScreenMessage(){
            return screenMessage;
        }

        public override String getPastTenseMessage(){
            return "Any player whose button was pressed EXACTLY " + buttonPresses + " times " + GlobalVars.WIN_LOSE_WORDS_PAST_TENSE[winLoseNum];
        }

        public override bool run(){

            bool ret = true;
            int howManyNotAlive = 0;
            PlayerActive state;
            // A player in any state other than ALIVE, INACTIVE or WIN counts as out. The state is
            // read before this iteration changes it, so a player set to DIEING below is only
            // counted on the next call.
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++){
                state = game.getPlayers()[i].getPlayerState();
                if (state != PlayerActive.ALIVE && state != PlayerActive.INACTIVE&&state!=PlayerActive.WIN){
                    howManyNotAlive++;
                }
                // Reaching the exact count turns an alive player to WIN; a winner whose count then
                // goes past it, e.g. 9 presses on a target of 8, becomes DIEING.
                if (game.getPlayers()[i].getController().numTimesPressed() == buttonPresses && state == PlayerActive.ALIVE){
                    GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
                }else if (game.getPlayers()[i].getController().numTimesPressed() > buttonPresses && state == PlayerActive.WIN){
                    GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                }
            }
            if (howManyNotAlive == GlobalVars.getGame().numActivePLayers){
                endRoundin = 1;
            }
            return ret;
        }
    }
}
