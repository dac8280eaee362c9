/*
 * Defines a rare pre-condition that only shows a rule about the next round. The class keeps no
 * state, and isValid and run both return true without doing any work.
 */
namespace BUTTON.Conditions.PreCondition
{
    class WinnersStepBack : Condition
    {

        public WinnersStepBack()
        {
            this.type = ConditionType.PRE_CONDITION;
            this.screenMessage = "Any player who wins this round has to take 2 extra steps back next round";
            timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_RARE;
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
