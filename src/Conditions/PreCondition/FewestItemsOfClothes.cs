// converted from java to C#
// DUE 4/6/2011
using BUTTON.States;


namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// A fixed-prompt pre-condition with an adult-content marking. Which player wears the fewest
    /// items is left to the players, because nothing here detects it.
    /// </summary>
    class FewestItemsOfClothes : Condition
    {
        public FewestItemsOfClothes()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "The player wearing the fewest items of clothing, take 2 steps forward";
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_OFTEN;
            this.ticketCalc();
            this.over18 = AdultContent.SKULL_FUCK;
        }

        /// <summary>
        /// Both isValid and run return true unconditionally.
        /// </summary>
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
