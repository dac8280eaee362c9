/*
 * Shows a pre-condition instruction for the standard pre-condition duration. isValid() and run()
 * both return true and do nothing else, so the condition never checks or ends anything itself.
 */
namespace BUTTON.Conditions.PreCondition
{
    class CutestPlayer : Condition
    {
        public CutestPlayer()
        {
            type = ConditionType.PRE_CONDITION;

            screenMessage = "Cutest player take 1 step backward";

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
