// converted from java to C#
// DUE 4/6/2011
using BUTTON.States;

namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// A second advertisement prompt, configured the same way as DemoAd1 with the standard duration
    /// and PRECON_OFTEN frequency.
    /// </summary>
    class DemoAd2 : Condition
    {
        public DemoAd2()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "The full game allows up to EIGHT people to play at the same time!";
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_OFTEN;
            this.ticketCalc();
        }

        /// <summary>
        /// No condition is tested; both methods simply return true.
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
