/*
 * An adult pre-condition that shows its first instruction, then switches to nextMessage once
 * PRE_CONDITION_DURATION seconds have passed since the first run call. timerLength adds the
 * alternate duration so the timer covers both phases.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    class PlayersWhoHaveKissed : Condition
    {
        public PlayersWhoHaveKissed()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Any player who has kissed another player, take 2 steps forward";
            nextMessage = "(It is not too late to kiss now!)";
            timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            over18 = AdultContent.DIRTY;
        }
        public override bool isValid()
        {
            return true;
        }
        bool once = false;
        DateTime nextMessTimer;
       
        string nextMessage;
        public override bool run()
        {
            if(once == false)
            {
                once = true;
                nextMessTimer = DateTime.Now;
            }
            // Seconds is only the seconds part and the test is strict. With a duration of 5, the
            // switch waits until 6 whole seconds have passed.
            if (DateTime.Now.Subtract(nextMessTimer).Seconds > PRE_CONDITION_DURATION)
            {
                screenMessage = nextMessage;
            }
            return true;
        }
    }
}
