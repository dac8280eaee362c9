/*
 * A pre-condition that shows a fixed instruction to the monitor, sets whatRoundValid to 2 and
 * flags itself as adult content; it reads no input, and isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
    internal class Cyvatix3 : Condition
    {
        public Cyvatix3()
        {

            type = ConditionType.PRE_CONDITION;
            screenMessage = "Monitor, help the player who you think is the most attractive";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
            whatRoundValid = 2;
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
