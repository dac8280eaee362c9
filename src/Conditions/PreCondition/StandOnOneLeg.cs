/*
 * A pre-condition that displays a fixed instruction for PRE_CONDITION_DURATION; it checks nothing,
 * and isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
    internal class StandOnOneLeg : Condition
    {
        public StandOnOneLeg() : base(){

            type = ConditionType.PRE_CONDITION;
            screenMessage = "Stand on one leg";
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
