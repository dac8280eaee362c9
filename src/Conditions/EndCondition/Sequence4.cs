/*
 * Four-phase end condition. In a short first phase, any pressed button kills; in a short second
 * phase, players must keep tapping; a third phase asks for push-ups with no input checks; in the
 * last phase, the first player to reach a random 10 to 15 presses wins. tracker selects the phase,
 * and Transition advances it, restarting the phase clock and clearing every controller's press
 * count. timerLength is the sum of the four phase lengths. run is polled after init and ends the
 * round early once every active player is out.
 */
using System;
using Microsoft.Xna.Framework;
using BUTTON.Controller;

namespace BUTTON.Conditions.EndCondition
{
    class Sequence4 : SeqCondition
    {
        private Game1 game;
        private int numPresses;
        /// <summary>
        /// Current phase, from 1 to 4; it only ever increases.
        /// </summary>
        private int tracker = 1;
        /// <summary>
        /// Tells the tapping phase to seed prevTimes on its first enforced call; Transition sets it
        /// back to true.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// Per player, the last time a fresh press was seen during the tapping phase.
        /// </summary>
        private DateTime[] prevTimes;
        private Random rand;
        /// <summary>
        /// Start of the current phase; init sets it and Transition resets it.
        /// </summary>
        private DateTime time;
        private int seq1Time;
        private int seq2Time;
        private int seq3Time;
        private int seq4Time;
        /// <summary>
        /// Set when a player wins the last phase so that no second winner is chosen.
        /// </summary>
        private bool roundOver;

        public Sequence4()
        {
            game = GlobalVars.getGame();
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_COMMON;
            ticketCalc();

            isPhysical = true;
            seq1Time = Condition.SUB_SEQUENCE_DURATION_SHORT;
            seq2Time = Condition.SUB_SEQUENCE_DURATION_SHORT;
            seq3Time = Condition.SUB_SEQUENCE_DURATION;
            seq4Time = Condition.SUB_SEQUENCE_DURATION;
            timerLength = seq1Time + seq2Time + seq3Time + seq4Time;
        }

        public override void init()
        {
            rand = new Random(DateTime.Now.Second);
            // Next(10, 16) yields 10 to 15 presses.
            numPresses = rand.Next(10, 16);
            screenMessage = "Any player whose button is pressed loses";
            time = DateTime.Now;
            prevTimes = new DateTime[GlobalVars.MAX_PLAYERS];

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
            bool toReturn = true;

            //update "endRounding"
            int eliminatedPlayers = 0;

            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                PlayerActive state = game.getPlayers()[i].getPlayerState();
                if (state != PlayerActive.ALIVE && state != PlayerActive.INACTIVE)
                {
                    eliminatedPlayers++;
                }

            }

            // Checked before any phase runs, so a table of eliminated players ends the round
            // whatever phase it is in.
            if (eliminatedPlayers == GlobalVars.getGame().numActivePLayers)
            {
                endRoundin = 1;
                return toReturn;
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


            return toReturn;

        }

        private void Subsequence1()
        {

            screenMessage = "Any player whose button is pressed loses";

            // timeLeft turns negative only once the elapsed whole seconds exceed seq1Time; if
            // seq1Time were 3, the phase would last until 4 seconds had passed.
            int timeLeft = seq1Time - DateTime.Now.Subtract(time).Seconds;
            if (timeLeft < 0)
            {
                Transition();
                return;
            }

            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {

                PlayerActive state = game.getPlayers()[i].getPlayerState();
                //if it's dieing or win, that means they already have been hit for this condition
                //if it's something else, they probably did something illegal so they lost already

                IController controller = game.getPlayers()[i].getController();
                if (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                {
                    // Either a new press or a button already held counts, so a player still
                    // holding when this phase starts also loses.
                    if (controller.isButtonUpToDown() || controller.buttonDown())
                    {
                        GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                    }
                }

            }


        }

        private void Subsequence2()
        {
            screenMessage = "Now tap your button rapidly";
            int timeLeft = seq2Time - DateTime.Now.Subtract(time).Seconds;
            if (timeLeft < 0)
            {
                Transition();
                return;
            }

            // Grace period: tapping is enforced only after more than SUB_SEQUENCE_BUFFER_TIME_LONG
            // seconds of the phase have passed.
            if (timeLeft < seq2Time - Condition.SUB_SEQUENCE_BUFFER_TIME_LONG)
            {

                // Seeding at the end of the grace period, not at phase start, keeps the grace time
                // from counting against the RAPIDLY limit.
                if (firstTime)
                {
                    for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                    {
                        prevTimes[i] = DateTime.Now;
                    }
                    firstTime = false;
                }

                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {

                    if (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                    {
                        IController controller = game.getPlayers()[i].getController();

                        // Only an up-to-down edge refreshes the timestamp, so keeping the button
                        // held does not count as tapping.
                        if (controller.isButtonUpToDown())
                        {
                            prevTimes[i] = DateTime.Now;
                        }
                        // if the player hasn't pressed their button up to down in a while, they lose
                        if (DateTime.Now.Subtract(prevTimes[i]).TotalMilliseconds > SeqCondition.RAPIDLY)
                        {
                            GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
                        }
                    }

                }


            }



        }

        private void Subsequence3()
        {
            // Nothing is checked here; the phase just waits out seq3Time.
            screenMessage = "Do 5 push-ups";
            int timeLeft = seq3Time - DateTime.Now.Subtract(time).Seconds;
            if (timeLeft < 0)
            {
                Transition();
            }
        }

        private void Subsequence4()
        {
            screenMessage = "First player whose button is pressed " + numPresses + " times " + GlobalVars.WIN_LOSE_WORDS[WIN];
            int timeLeft = seq4Time - DateTime.Now.Subtract(time).Seconds;

            // True once at least one whole second of this phase has passed, so the win check
            // starts then. This phase never calls Transition, so it runs until the round ends.
            if (timeLeft < seq4Time)
            {
                for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                {
                    if (roundOver)
                    {
                        return;
                    }

                    IController controller = game.getPlayers()[i].getController();

                    // Needs an exact match with numPresses. Players are scanned from index 0 up,
                    // so if two players match on the same call, the lower index wins.
                    if (game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE && controller.numTimesPressed() == numPresses)
                    {
                        GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
                        roundOver = true;
                        endRoundin = 1;
                    }

                }

            }

        }

        /// <summary>
        /// Clearing every press count at each phase change means the final phase counts only
        /// presses made after it began.
        /// </summary>
        private void Transition()
        {
            tracker++;

            time = DateTime.Now;
            // Lets a later tapping phase reseed prevTimes at the end of its grace period.
            firstTime = true;

            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                game.getPlayers()[i].getController().clearTimesPressed();
            }

        }





    }
}
