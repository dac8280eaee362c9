/*
 * Defines a rare pre-condition that only shows a fixed instruction for the pre-condition duration;
 * isValid and run both return true without doing any work.
 */
namespace BUTTON.Conditions.PreCondition
{
    class ReciteAlphabet : Condition
    {
        public ReciteAlphabet()
        {
            this.type = ConditionType.PRE_CONDITION;
            this.screenMessage = "Recite the alphabet backwards";
            timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_RARE;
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
