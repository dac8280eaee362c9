/*
 * Pre-round instruction with a fixed message for the standard pre-condition time; isValid and run
 * always return true, so it never changes player state. over18 rates it DIRTY.
 */
namespace BUTTON.Conditions.PreCondition
{
    class HottestsPlayer : Condition
    {

        public HottestsPlayer()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Hottest player, kneel down";
            timerLength = Condition.PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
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
