/*
 * Shows the arm-locking instruction for PRE_CONDITION_DURATION with the PRECON_OFTEN frequency.
 * run holds no logic and returns true on every call.
 */
using BUTTON;

namespace BUTTON.Conditions.PreCondition
{
    class LockArms : Condition
    {
        public LockArms()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Lock your arms with the players next to you";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
        }

        public override bool isValid() { return true; }

        public override bool run() { return true; }
    }
}
