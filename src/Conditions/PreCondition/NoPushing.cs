/*
 * Pre-round message forbidding pushing, shown for the standard pre-condition time. run and isValid
 * always return true, so nothing is enforced in code.
 */
namespace BUTTON.Conditions.PreCondition
{
    class NoPushing : Condition
    {

        public NoPushing()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "No pushing this round";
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
