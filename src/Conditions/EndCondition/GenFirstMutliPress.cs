using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Conditions.EndCondition
{
    /// <summary>
    /// End condition for one round: the first alive player whose press count hits buttonPresses
    /// wins or dies, and later players are only marked as having reached it.
    /// </summary>
    class GenFirstMutliPress : Condition
    {
        private Game1 game;
        private Random rand;
        private bool[] playerHasPressed;        // Says if the the player has pressed enough times or not
        private int buttonPresses;              // The number of times to press the button until the player wins/loses
        private int winLoseNum;                 // Says whether the player wins or loses

        public GenFirstMutliPress() 
        {
            game = GlobalVars.getGame();

            timerLength = END_CONDITION_DURATION;
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_OFTEN;

            ticketCalc();

            // Sets up all players to be false so they haven't pressed yet
            playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];

            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                playerHasPressed[i] = false;
            }
        }

        public override void init()
        {
            // The seed uses only the millisecond part of the clock, so at most 1000 different
            // sequences can come out.
            rand = new Random(DateTime.Now.Millisecond);

            buttonPresses = rand.Next(5,16);    // Chooses the random number from 5 to 15
            if (rand.NextDouble() < CHANCE_WIN_END_CONDITION)         // Chance to win.
                winLoseNum = WIN;
            else
                winLoseNum = LOSE;


            screenMessage = "First player whose button is pressed " + buttonPresses + " times " + GlobalVars.WIN_LOSE_WORDS[winLoseNum];          
        }

        public override void reset()
        {
            // We need to reset it here as well just incase they are not all set to false at the start
            playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                playerHasPressed[i] = false;
            }
        }

        public override bool isValid()
        {
            return true;
        }

        public override string getPastTenseMessage()
        {
            return "First player whose button was pressed " + buttonPresses +" times " + GlobalVars.WIN_LOSE_WORDS_PAST_TENSE[winLoseNum];
        }

        public override string getScreenMessage()
        {
            return screenMessage;
        }

        public override bool run()
        {            
            bool returnBool = true;
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                // The count must equal buttonPresses exactly, so a player whose count passes it
                // between two runs is never matched.
                if ((game.getPlayers()[i].getController().numTimesPressed() == buttonPresses) && (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE) && (playerHasPressed[i] == false))
                {                    
                    // Only the first match decides a player's state; with equal counts in the same
                    // run, the lower index wins because it is marked first.
                    if ((numPreviousPressed() == 0))
                    {
                        if (winLoseNum == WIN)
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
                        else
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                        // Set only when a player's state was actually decided.
                        endRoundin = 1;
                    }

                    playerHasPressed[i] = true;
                }
            }

            // Always true; the condition ends the round through endRoundin instead.
            return returnBool;
        }

        /// <summary>
        /// Tells you how many players have already pressed the button 'X' amount of times
        /// </summary>
        /// <returns>How many players have already pressed the button 'X' amount of times</returns>
        private int numPreviousPressed()
        {
            int num = 0;
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                if (playerHasPressed[i])
                    num++;
            }
            return num;
        }
    }
}
