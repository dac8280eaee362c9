/*
 * Only displays a wait-three-seconds instruction for PRE_CONDITION_DURATION and sets isCrazy. run
 * itself enforces nothing and returns true.
 */
using BUTTON;

namespace BUTTON.Conditions.PreCondition
{
    class WaitOnGo : Condition
    {
        public WaitOnGo()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "This round, you must wait 3 more seconds on \"Go!\"";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            isCrazy = true;
        }

        public override bool isValid() { return true; }

        public override bool run() { return true; }
    }
}
