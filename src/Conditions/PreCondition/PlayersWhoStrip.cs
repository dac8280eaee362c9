/*
 * A pre-condition that shows an instruction, with an adult-content flag, for the standard
 * duration; it is always valid and run() only returns true without checking anything.
 */
namespace BUTTON.Conditions.PreCondition
{
    class PlayersWhoStrip : Condition
    {
        public PlayersWhoStrip()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Players who strip one item of clothing, takes a step forward";
            timerLength = Condition.PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
            over18 = AdultContent.SKULL_FUCK;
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
