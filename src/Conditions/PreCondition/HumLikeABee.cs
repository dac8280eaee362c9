/*
 * Shows a common pre-condition instruction for PRE_CONDITION_DURATION. The condition is always
 * valid, and run() returns true without doing any other work.
 */
namespace BUTTON.Conditions.PreCondition
{
    class HumLikeABee : Condition
    {
        public HumLikeABee()
        {
            type = ConditionType.PRE_CONDITION;

            screenMessage = "Hum like a bee";

            timerLength = PRE_CONDITION_DURATION;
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
