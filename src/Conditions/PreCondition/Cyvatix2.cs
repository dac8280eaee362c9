/*
 * A pre-condition that shows an adult-flagged instruction for the long pre-condition duration; it
 * is always valid and its run() only returns true, so it checks nothing.
 */
namespace BUTTON.Conditions.PreCondition
{
    class Cyvatix2 : Condition
    {
        public Cyvatix2()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Before pressing any buttons, kiss the person wearing the monitor";
            timerLength = Condition.PRE_CONDITION_DURATION_LONG;
            freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
            over18 = AdultContent.DIRTY;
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
