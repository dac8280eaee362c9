/*
 * Tells nose-pickers to step forward. With a roll below 0.2, it then switches to telling them to
 * step back, once more than PRE_CONDITION_DURATION whole seconds have passed since run was first
 * called.
 */
using System;
using BUTTON;

namespace BUTTON.Conditions.PreCondition
{
    class NosePick : Condition
    {
        DateTime secondMessTimer;
        bool once;
        String altMessage;
        Random rand;
        double chance;
        public NosePick()
        {

            type = ConditionType.PRE_CONDITION;
            screenMessage = "Any player who picks their nose, take 1 step forward";
            altMessage = "Nosepickers now take 3 steps back";
            timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION_SHORT;
            freqType = CondFreq.PRECON_COMMON;

            ticketCalc();
            once = false;
        }

        public override bool isValid(){ return true; }

        public override bool run()
        {
            if (!once)
            {
                once = true;
                secondMessTimer = DateTime.Now;
                rand = new Random(DateTime.Now.Millisecond);
                chance = rand.NextDouble();
            }

            // The test is strictly less-than: a roll of 0.15 shows the alternate message, while
            // 0.2 or above keeps the first one for the whole timer.
            if (chance < 0.2)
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
