/*
 * Runs an end condition in which the first living player to hold their button for a random 3 to 5
 * seconds either wins or dies, with the outcome picked by chance each round. init picks the hold
 * length and the outcome and builds the message, so it must run before run or getPastTenseMessage.
 * run polls every player's controller on each call. It uses playerHasPressed, which
 * numPreviousPressed also reads, so that only the first player to qualify gets the outcome. reset
 * clears that array for the next round.
 */
using System;

namespace BUTTON.Conditions.EndCondition
{
    class GenHoldButton:Condition
    {
        Game1 game;
        Random rand;
        /// <summary>
        /// One flag per player slot, set once that player reaches the hold length; a set flag stops
        /// the player from being handled again.
        /// </summary>
        bool[] playerHasPressed;
        int buttonHeld;
        int winLoseNum;

        public GenHoldButton()
        {
            game = GlobalVars.getGame();
            timerLength = END_CONDITION_DURATION_LONG;
            this.type = ConditionType.END_CONDITION;
            this.freqType = CondFreq.ENDCON_OFTEN;
            ticketCalc();

            playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
            for(int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                playerHasPressed[i] = false;
        }

        public override void reset()
        {
            playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                playerHasPressed[i] = false;
        }

        public override void init()
        {
            rand = new Random(DateTime.Now.Millisecond);
            // Next excludes its upper bound, so the hold length is 3, 4 or 5 seconds.
            buttonHeld = rand.Next(3, 6);
            if (rand.NextDouble() < CHANCE_WIN_END_CONDITION)
                winLoseNum = WIN;
            else
                winLoseNum = LOSE;

            screenMessage = "First player whose button is held for " + buttonHeld + " seconds " + GlobalVars.WIN_LOSE_WORDS[winLoseNum];

        }

        public override bool isValid()
        {
            return true; ;
        }

        public override String getPastTenseMessage()
        {
            return "First player whose button was held for " + buttonHeld + " seconds " + GlobalVars.WIN_LOSE_WORDS_PAST_TENSE[winLoseNum]; 
        }

        public override String getScreenMessage()
        {
            return screenMessage;
        }

        public override bool run()
        {
            bool stillValid = true;
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                if (game.getPlayers()[i].getController().howLongButtonHeldDown() >= buttonHeld 
                    && game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE
                    && !playerHasPressed[i])
                {
                    // Only the first player to qualify gets the outcome. Players are checked in
                    // index order, so if players 2 and 5 qualify in the same call, player 2 gets
                    // the outcome; player 5 then sees one previous press and is only marked.
                    if (numPreviousPressed() == 0)
                    {
                        if(winLoseNum == WIN)
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
                        else
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                        endRoundin = 1;
                    }
                    playerHasPressed[i] = true;
                }
            }
            // Always true; reaching the hold length shows up in player state and endRoundin, not
            // in the return value.
            return stillValid;
        }

        private int numPreviousPressed()
        {
            int value = 0;
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                if (playerHasPressed[i])
                    value++;
            }
            return value;
        }

    }
}
