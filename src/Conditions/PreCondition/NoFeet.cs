/*
 * Defines a rare pre-condition, flagged as crazy, that only shows a fixed instruction for the
 * pre-condition duration; isValid and run both return true without checking anything.
 */
namespace BUTTON.Conditions.PreCondition
{
    class NoFeet : Condition
    {
        public NoFeet()
        {
            this.type = ConditionType.PRE_CONDITION;
            this.screenMessage = "Your feet must not touch the ground this round!";
            timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_RARE;
            ticketCalc();
            this.isCrazy = true;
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
