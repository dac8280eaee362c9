/*
 * A pre-condition that shows one fixed prompt asking every player to agree on a penalty for the
 * round's losers. Both isValid and run return true unconditionally, so nothing about the players
 * is checked.
 */
using BUTTON.States;

namespace BUTTON.Conditions.PreCondition
{
    class AgreeOnPenalty : Condition
    {
        public AgreeOnPenalty()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "All players, agree on a penalty for the losers of this round";
            this.timerLength = PRE_CONDITION_DURATION_LONG;
            this.freqType = CondFreq.PRECON_COMMON;
            this.ticketCalc();
            over18 = AdultContent.DIRTY;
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
