/*
 * End-of-round rule: any living player whose button stays held for a random 3 to 5 seconds is set
 * either to win or to die, with the outcome drawn once in init. When adult content is not CLEAN,
 * init has a 9% chance of first showing a joke message instead. run is polled repeatedly: it
 * suppresses all checks while the joke is showing, then applies the rule to each player once,
 * tracked in playerHasPressed. It sets endRoundin when the count of players who are neither ALIVE
 * nor INACTIVE equals the active player count.
 */
using System;
using BUTTON.Controller;

namespace BUTTON.Conditions.EndCondition
{
    class GenAnyHoldButtonTime : BUTTON.Conditions.Condition
    {
        private Game1 game;
        private Random rand;
        /// <summary>
        /// One flag per player slot, so a player's win or death is applied only once; reset
        /// replaces the array with all-false flags.
        /// </summary>
        private bool[] playerHasPressed;
        private int buttonHeld;
        private int winLoseNum;
        private String realText = "";
        /// <summary>
        /// DateTime.MinValue means no joke is showing; any other value is the moment the joke
        /// started.
        /// </summary>
        private DateTime jokeTimer = DateTime.MinValue;

        public GenAnyHoldButtonTime()
        {
            
            game = GlobalVars.getGame();
            timerLength = Condition.END_CONDITION_DURATION_LONG;
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_OFTEN;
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

            // Next(3, 6) excludes 6, so the hold time is 3, 4 or 5 seconds.
            buttonHeld = rand.Next(3, 6);

            if (rand.NextDouble() < CHANCE_WIN_END_CONDITION)
            {
                winLoseNum = WIN;
            }
            else
            {
                winLoseNum = LOSE;
            }

            // realText keeps the true rule so run can restore it once the joke ends.
            screenMessage = realText = "Any player whose button is held for " + buttonHeld + " seconds " + GlobalVars.WIN_LOSE_WORDS[winLoseNum];

            if (rand.NextDouble() < 0.09 && game.getSettings().adult != AdultContent.CLEAN)
            {
                jokeTimer = DateTime.Now;
                // Adds 6 seconds to whatever timerLength already holds, covering the time the joke
                // is on screen.
                timerLength += 6;
                screenMessage = "First two players to kiss each other win";
            }
            
        }

        public override bool isValid()
        {
            return true;
        }

        public override string getPastTenseMessage()
        {
            return "Any player whose button was held for " + buttonHeld + " seconds " + GlobalVars.WIN_LOSE_WORDS_PAST_TENSE[winLoseNum];
        }

        public override string getScreenMessage()
        {
            return screenMessage;
        }

        public override bool run()
        {
            bool toReturn = true;

            //update "endRounding"
            int eliminatedPlayers = 0;

            //for a joke to persist for a bit, this is checked first
            if (!jokeTimer.Equals(DateTime.MinValue))
            {
                DateTime now = DateTime.Now;
                TimeSpan seconds = now.Subtract(jokeTimer);
                // Seconds > 6 holds from 7 whole seconds on. Between 6 and 7 seconds the else
                // branch shows "Just kidding!", so players see the joke, then the retraction, then
                // the real rule.
                if (seconds.Seconds > 6)
                {
                    screenMessage = realText;
                    jokeTimer = DateTime.MinValue;
                }
                else if (DateTime.Now.Subtract(jokeTimer).Seconds > 5)
                {
                    screenMessage = "Just kidding!";
                }
                // Returning here skips every player check during the joke, so holding the button
                // then has no effect.
                return toReturn;
            }

            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {

                PlayerActive state = game.getPlayers()[i].getPlayerState();
                
                // The state was read before this iteration can change it, so a player who wins or
                // dies on this call is only counted as eliminated on the next call.
                if (state != PlayerActive.ALIVE && state != PlayerActive.INACTIVE)
                {
                    eliminatedPlayers++;
                }

                // Requires ALIVE and no earlier trigger, so a player who has already won or died
                // is never processed twice.
                if (game.getPlayers()[i].getController().howLongButtonHeldDown() >= buttonHeld && state == PlayerActive.ALIVE && !playerHasPressed[i])
                {

                    if (winLoseNum == WIN)
                    {
                        GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
                    }
                    else
                    {
                        GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                    }

                    playerHasPressed[i] = true;



                }
            }


            // For example, with 4 active players, endRoundin is set once all 4 are in a state
            // other than ALIVE or INACTIVE.
            if (eliminatedPlayers == GlobalVars.getGame().numActivePLayers)
            {
                endRoundin = 1;
            }

            return toReturn;
        }


    }



}
