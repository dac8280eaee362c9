// converted from java to C#
// DUE 4/6/2011
using BUTTON.States;



namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// A fixed-prompt pre-condition in the PRECON_COMMON frequency, marked DIRTY for adult content.
    /// </summary>
    class TouchSameGender : Condition
    {
        public TouchSameGender()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Touch all players of the same gender as you";
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_COMMON;
            this.ticketCalc();
            this.over18 = AdultContent.DIRTY;
        }

        /// <summary>
        /// Nothing here knows the players' genders; both methods return true unconditionally.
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
