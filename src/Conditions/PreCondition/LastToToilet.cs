/*
 * Shows a step-forward pre-condition for the whole timer. On about one run in five, it swaps in a
 * step-back message once the base pre-condition time has passed.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    class LastToToilet : Condition
    {

        DateTime secondMessTimer;
        Boolean once;
        string altMessage;

        Random rand;
        double chance;

        public LastToToilet() {

            type = ConditionType.PRE_CONDITION;
            screenMessage = "The player who last went to the toilet, take 1 step forward";
            altMessage = "Now take 3 steps back";
            // The timer covers both messages: the base pre-condition length plus the short extra
            // time in which the alternate message can appear.
            timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION_SHORT;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc(); 
            once = false;
        }


        public override Boolean isValid()
        { 
            return true; 
        }

        public override Boolean run()
        {
            // The first call fixes the start time and draws one random number, so the swap is
            // decided once per instance, not on every frame.
            if (once == false)
            {
                once = true;
                secondMessTimer = DateTime.Now;

                rand = new Random(DateTime.Now.Millisecond);
                chance = rand.NextDouble();
            }
            
            // NextDouble returns values in [0, 1), so this holds for about 20% of draws; e.g. 0.13
            // later switches the message, while 0.57 never does.
            if ( chance < 0.2)
            {
                if (DateTime.Now.Subtract(secondMessTimer).Seconds > PRE_CONDITION_DURATION)
                { 
                    screenMessage = altMessage;
                }
            }

            return true;
        }
    }
}
