// converted from java to C#
// DUE 4/6/2011
using BUTTON.States;


namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// A fixed-prompt pre-condition with the standard pre-condition duration; it sets no
    /// adult-content level and no physical flag.
    /// </summary>
    class DanceLikeAvatar : Condition
    {
        public DanceLikeAvatar()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Dance like your avatar";
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_OFTEN;
            this.ticketCalc();

        }

        /// <summary>
        /// Both isValid and run return true unconditionally.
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
