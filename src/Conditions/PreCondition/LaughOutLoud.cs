/*
 * Defines a common pre-condition that only shows a fixed instruction for the pre-condition
 * duration; isValid and run both return true without doing any work.
 */
namespace BUTTON.Conditions.PreCondition
{
    class LaughOutLoud : Condition
    {
        public LaughOutLoud()
        {
            this.type = ConditionType.PRE_CONDITION;
            this.screenMessage = "Laugh out loud";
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
