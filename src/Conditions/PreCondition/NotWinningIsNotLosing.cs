/*
 * A pre-condition that shows a fixed reminder for PRE_CONDITION_DURATION_SHORT and does nothing
 * else; isValid and run always return true without reading input.
 */
namespace BUTTON.Conditions.PreCondition
{
    internal class NotWinningIsNotLosing : Condition
    {
        public NotWinningIsNotLosing() : base(){

            type = ConditionType.PRE_CONDITION;
            screenMessage = "Remember, not winning is NOT the same as losing";
            timerLength = PRE_CONDITION_DURATION_SHORT;
            freqType = CondFreq.PRECON_RARE;
            ticketCalc();
        }

        public override bool isValid(){

            return true;
        }

        public override bool run(){

            return true;
        }

    }
}
