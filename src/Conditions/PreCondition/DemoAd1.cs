// converted from java to C#
// DUE 4/6/2011
using BUTTON.States;

namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// A pre-condition whose prompt is an advertisement line rather than a task, set up with the
    /// standard duration and PRECON_OFTEN like the task prompts.
    /// </summary>
    class DemoAd1 : Condition
    {
        public DemoAd1()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Buy the full game for oodles more tasks and win conditions!";
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_OFTEN;
            this.ticketCalc();
        }

        /// <summary>
        /// Nothing is checked: isValid and run both return true.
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
