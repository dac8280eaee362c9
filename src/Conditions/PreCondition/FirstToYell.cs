/*
 * Shows a yell-first instruction. In about one round in five, it replaces that with a step-back
 * message once more than PRE_CONDITION_DURATION whole seconds have passed since the first run
 * call. timerLength reserves the alternate time either way.
 */
using System;
using BUTTON;

namespace BUTTON.Conditions.PreCondition
{
    class FirstToYell : Condition
    {
        DateTime secondMessTimer;
        bool once;
        String altMessage;
        Random rand;
        double chance;

        public FirstToYell()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "First person to yell \"BUTTON\" take 2 steps forward";
            altMessage = "Now take 3 steps back";
            timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION_SHORT;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            once = false;
        }

        public override bool isValid() { return true; }

        public override bool run()
        {
            // The clock and the random roll are taken on the first run call, not in the
            // constructor, so the wait counts from when the condition starts running.
            if (!once)
            {
                once = true;
                secondMessTimer = DateTime.Now;
                rand = new Random(DateTime.Now.Millisecond);
                chance = rand.NextDouble();
            }

            if (chance <= 0.2)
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
