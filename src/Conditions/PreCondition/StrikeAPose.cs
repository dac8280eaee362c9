// converted from java to C#
// DUE 4/6/2011
using BUTTON.States;


namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// A plain fixed-prompt pre-condition in the PRECON_COMMON frequency, with no adult-content or
    /// physical flag set.
    /// </summary>
    class StrikeAPose : Condition
    {
        public StrikeAPose()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Strike a pose";
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_COMMON;
            this.ticketCalc();

        }

        /// <summary>
        /// It is always valid, and run reports success immediately.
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
