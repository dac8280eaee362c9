/*
 * An adult-flagged, rarely drawn pre-condition that asks players to step forward. When the roll
 * taken on the first run call is under 0.2, it switches to a step-back message after
 * PRE_CONDITION_DURATION whole seconds.
 */
using System;
using BUTTON;

namespace BUTTON.Conditions.PreCondition
{
    class TouchAMan : Condition
    {
        DateTime secondMessTimer;
        bool once;
        String altMessage;
        Random rand;
        double chance;
        public TouchAMan()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Any player who has ever touhced a man, take 1 step forward";
            altMessage = "Now take 3 steps back";
            timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION_SHORT;
            // Flags the condition as AdultContent.DIRTY, the same enum type that Settings stores
            // for its adult option.
            over18 = AdultContent.DIRTY;
            freqType = CondFreq.PRECON_RARE;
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

            if (chance < 0.2)
            {
                // Uses the Seconds component of the elapsed time, so the switch happens at the
                // first whole second beyond PRE_CONDITION_DURATION.
                if (DateTime.Now.Subtract(secondMessTimer).Seconds > PRE_CONDITION_DURATION)
                {
                    screenMessage = altMessage;
                }
                
            }
            return true;
        }
    }
}
