// converted from java to C#
// DUE 4/6/2011
using BUTTON.States;


namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// A fixed-prompt pre-condition in the PRECON_COMMON frequency, flagged as physical like
    /// DoPushUps.
    /// </summary>
    class LieDown : Condition
    {
        public LieDown()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Lie down on the floor";
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_COMMON;
            this.ticketCalc();
            isPhysical = true;

        }

        /// <summary>
        /// isValid and run perform no checks, and both return true.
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
