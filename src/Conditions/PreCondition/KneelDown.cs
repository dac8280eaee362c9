/*
 * A physical pre-condition that only displays a fixed instruction for PRE_CONDITION_DURATION; no
 * player input is read, and isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
    internal class KneelDown : Condition
    {
        public KneelDown() : base()
        {

            type = ConditionType.PRE_CONDITION;
            screenMessage = "Kneel down";
            timerLength = PRE_CONDITION_DURATION;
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
