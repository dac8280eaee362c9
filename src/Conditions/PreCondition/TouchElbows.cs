/*
 * Pre-round instruction to touch neighbours' elbows, shown for the standard time. Both overrides
 * always return true, so no input is checked.
 */
namespace BUTTON.Conditions.PreCondition
{
    class TouchElbows : Condition
    {

        public TouchElbows()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Touch the elbows of the players next to you";
            timerLength = Condition.PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
        }
        public override bool isValid()
        {
            return true;
        }

        public override bool run()
        {
            return true;
        }


    }
}
