namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// Shows a pre-condition instruction for the standard duration. Unlike the plain
    /// pre-conditions, it also sets isCrazy, and it does so after ticketCalc() has run.
    /// </summary>
    class ReciteShakespeare : Condition
    {
        public ReciteShakespeare()
        {
            type = ConditionType.PRE_CONDITION;

            screenMessage = "Recite Shakespeare";

            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;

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
