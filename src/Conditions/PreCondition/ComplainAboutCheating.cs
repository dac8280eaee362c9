/*
 * Defines a common pre-condition that only shows a fixed instruction for the pre-condition
 * duration; isValid and run do no work and both return true.
 */
namespace BUTTON.Conditions.PreCondition
{
    class ComplainAboutCheating : Condition
    {
        public ComplainAboutCheating()
        {
            this.type = ConditionType.PRE_CONDITION;
            this.screenMessage = "Complain about the other players cheating";
            timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_COMMON;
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
