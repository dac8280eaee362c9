// converted from java to C#
// DUE 4/6/2011

using BUTTON.States;

namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// A fixed-prompt pre-condition aimed at the round's losers, with the standard duration and an
    /// adult-content marking.
    /// </summary>
    class LosersStrip : Condition
    {
     
        public LosersStrip()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "All losers this round have to strip an article of clothing";
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_OFTEN;
            this.ticketCalc();
            over18 = AdultContent.SKULL_FUCK;
        }

        /// <summary>
        /// Neither method looks at who lost; both simply return true.
        /// </summary>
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
