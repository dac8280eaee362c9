/*
 * Runs an end-of-round countdown. init picks a random target of 6 to 11 seconds and records the
 * start time. Each poll of run recomputes the seconds left and updates the message. A new press
 * from a living player wins only during the one second in which the count reads zero, and that win
 * also sets endRoundin.
 */
using System;
using BUTTON.Controller;
namespace BUTTON.Conditions.EndCondition
{
    class PressNow : Condition
    {
        public PressNow()
        {
            game = GlobalVars.getGame();
            timerLength = END_CONDITION_DURATION;
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_COMMON;
            ticketCalc();
            playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                playerHasPressed[i] = false;
            }
        }
        Game1 game;
        Random rand;
        bool[] playerHasPressed;
        public int countDown;
        DateTime startTime;
        public override void init()
        {
            
            rand = new Random(DateTime.Now.Millisecond);
            // Next's upper bound is exclusive, so countDown is 6 to 11. timerLength gets one extra
            // second so that the zero second still falls inside the condition's timer.
            countDown = rand.Next(6, 12);
            timerLength = countDown+1;
            screenMessage = "Any player whose button is pressed in exactly " + countDown + " seconds wins";
            startTime = DateTime.Now;
        }
        public override void reset()
        {
            startTime = DateTime.Now;
        }
        public override bool isValid()
        {
            return true;
        }
        public override string getScreenMessage()
        {
            return screenMessage;
        }
        public void setScreenMessage(string s)
        {
            screenMessage = s;
        }
        public override bool run()
        {
            bool keepRunning = true;
            // This uses the whole-seconds component of the elapsed span: with countDown 8 and 3.4
            // s elapsed, Seconds is 3, so 5 is shown.
            int actualTimeLeft = (countDown -(DateTime.Now.Subtract(startTime).Seconds));
            screenMessage = "Any player whose button is pressed in " + actualTimeLeft + " seconds wins";
            if (actualTimeLeft == 0)
            {
                screenMessage = "Now!";
            }
            else if (actualTimeLeft < 0)
            {
                screenMessage = "";
            }
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                if (actualTimeLeft == 0)
                {
                    // Both the zero-second window and the ALIVE state must hold. The loop does not
                    // stop at the first winner, so several players can win in the same poll.
                    if (game.getPlayers()[i].getController().isButtonUpToDown() && game.getPlayers()[i].getPlayerState() == PlayerActive.ALIVE)
                    {
                        GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
                        endRoundin = 1;
                    }
                }
               
            }
            return keepRunning;
        }
    }
}
