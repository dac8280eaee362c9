/*
 * A physical pre-condition asking for a random number of sit-ups; nothing is checked, and run
 * always returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    internal class DoSitUps : Condition
    {
        public DoSitUps(){

            type = ConditionType.PRE_CONDITION;
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
            isPhysical = true;
        }

        public override void init()
        {
            // The message is only built here, so it stays unset until init runs; Next(5, 11) gives
            // 5 to 10 sit-ups.
            Random rand = new Random(DateTime.Now.Millisecond);
            int numSitups = rand.Next(5, 11);
            screenMessage = "Do " + numSitups + " sit-ups";
        }

        public override bool isValid(){

            return true;
        }

        public override bool run(){

            return true;
        }
    }
}
