/*
 * A pre-condition that only shows its instruction for PRE_CONDITION_DURATION. run keeps returning
 * true and never changes the message or any player's state.
 */
using BUTTON;

namespace BUTTON.Conditions.PreCondition
{
    class BestPlayer : Condition
    {

        public BestPlayer()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "The best player take 1 step backward";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
        }

        public override bool isValid() { return true; }

        public override bool run() { return true; }

    }
}
