/*
 * A physical pre-condition that shows an instruction for the standard pre-condition duration; it
 * is always valid and run() only returns true, so nothing is checked.
 */
namespace BUTTON.Conditions.PreCondition
{
    class DoASplit : Condition
    {
        public DoASplit()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Try to do a split";
            timerLength = Condition.PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_RARE;
            ticketCalc();
            isPhysical = true;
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
