/*
 * A pre-condition that shows a fixed sit-down instruction for the standard pre-condition time and
 * is marked physical; it is always valid and run only returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    class SitCrossLegged : Condition
    {
        public SitCrossLegged() 
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Sit cross legged";

            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            isPhysical = true;
        }

        public override Boolean isValid()
        { 
            return true; 
        }

        public override Boolean run()
        {
            return true;
        }
    }
}
