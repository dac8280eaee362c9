/*
 * A pre-condition that only shows a fixed instruction for the standard pre-condition time; it is
 * always valid and its run step just reports true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    class MostIntelligentPlayer : Condition
    {
        public MostIntelligentPlayer() 
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "The most intelligent player should take 1 step forward";

            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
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
