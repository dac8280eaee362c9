/*
 * Shows a common pre-condition instruction for PRE_CONDITION_DURATION. isValid() and run() both
 * return true unconditionally, so the screen message is the whole behaviour.
 */
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Conditions.PreCondition
{
    class TouchKnees : Condition
    {
        public TouchKnees()
        {
            type = ConditionType.PRE_CONDITION;

            screenMessage = "Touch the knees of the players next to you";

            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;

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
