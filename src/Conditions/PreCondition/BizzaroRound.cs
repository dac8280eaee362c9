/*
 * Defines a rare, crazy pre-condition that only shows the bizzaro message for the standard
 * pre-condition duration; isValid and run both just return true and change nothing.
 */
namespace BUTTON.Conditions.PreCondition
{
    class BizzaroRound : Condition
    {
         public BizzaroRound()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Bizzaro round! Winning means losing and losing means winning";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_RARE;
            ticketCalc();
            isCrazy = true;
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
