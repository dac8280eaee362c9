/*
 * Pre-round instruction telling one player to step forward. In about one case in five, it later
 * switches to a second message telling them to step back. timerLength covers the main message plus
 * the short alternate time.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    class LastDidIt : Condition
    {

        /// <summary>
        /// Time of the first run call, used to decide when the alternate message appears.
        /// </summary>
        private DateTime secondMessTimer;
        private bool once;
        private String altMessage;
        private Random rand;
        private double chance;

        public LastDidIt()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "The player who last \"did it,\" take 1 step forward";
            altMessage = "Now take 3 steps back";
            timerLength = Condition.PRE_CONDITION_DURATION + Condition.PRE_CONDITION_ALT_DURATION_SHORT;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            once = false;
            over18 = AdultContent.DIRTY;
        }


        public override bool isValid()
        {
            return true;
        }

        public override bool run()
        {

            // The start time and the random roll are taken on the first run call and then kept, so
            // the 20% choice is made once per instance.
            if (!once)
            {
                once = true;
                secondMessTimer = DateTime.Now;
                rand = new Random(DateTime.Now.Millisecond);
                chance = rand.NextDouble();
            }

            if (chance < 0.2)
            {
                // Compares the Seconds component, so the switch happens once more than
                // PRE_CONDITION_DURATION whole seconds have passed.
                if (DateTime.Now.Subtract(secondMessTimer).Seconds > Condition.PRE_CONDITION_DURATION)
                {
                    screenMessage = altMessage;
                }
            }

            return true;


        }


    }
}
