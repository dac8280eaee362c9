/*
 * A pre-condition that only displays "Group hug!" for PRE_CONDITION_DURATION. run does nothing but
 * return true each frame.
 */
using BUTTON;

namespace BUTTON.Conditions.PreCondition
{
    class GroupHug : Condition
    {
        public GroupHug()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Group hug!";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
        }

        public override bool isValid() { return true; }

        public override bool run() { return true; }

    }
}
