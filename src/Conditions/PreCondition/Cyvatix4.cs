/*
 * A physical pre-condition that shows a fixed instruction for the longer
 * PRE_CONDITION_DURATION_LONG; nothing is checked, and isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
    internal class Cyvatix4 : Condition
    {
        public Cyvatix4()
        {

            type = ConditionType.PRE_CONDITION;
            screenMessage = "Take 2 more steps back if you aren't dancing";
            timerLength = PRE_CONDITION_DURATION_LONG;
            freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
            isPhysical = true;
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
