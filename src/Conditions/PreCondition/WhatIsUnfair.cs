/*
 * Pre-round message posing a question to the players, shown for the short pre-condition time.
 * isValid and run always return true and change nothing.
 */
namespace BUTTON.Conditions.PreCondition
{
    class WhatIsUnfair : Condition
    {

        public WhatIsUnfair()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Ask yourself: What is unfair if if unfair is totally OK?";
            timerLength = Condition.PRE_CONDITION_DURATION_SHORT;
            freqType = CondFreq.PRECON_RARE;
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
