namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// Honour rule. Nothing in code enforces it, so run always succeeds and the rule exists only on
    /// screen.
    /// </summary>
    class ElbowsOnly : Condition // you may not use hands to reach activate the button this turn
    {
        public ElbowsOnly()
        {
            this.type = ConditionType.PRE_CONDITION;
            this.screenMessage = "Elbows only round - no hands allowed!";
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
