/*
 * A pre-condition that only displays a fixed instruction for PRE_CONDITION_DURATION; it has no
 * checks, and run always returns true without reading any input.
 */
namespace BUTTON.Conditions.PreCondition
{
    internal class ActLikeZombie : Condition
    {
        public ActLikeZombie() : base(){

            type = ConditionType.PRE_CONDITION;
            screenMessage = "Act like a zombie";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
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
