/*
 * A pre-condition that shows a fixed instruction; it reads no input, and isValid and run always
 * return true.
 */
namespace BUTTON.Conditions.PreCondition
{
    internal class LookDeeply : Condition
    {
        public LookDeeply()
        {

            type = ConditionType.PRE_CONDITION;
            screenMessage = "Look another player deeply in the eyes";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
        }

        public override void init()
        {
            // Sets the shared GlobalVars.muteGO flag when this condition starts.
            GlobalVars.muteGO = true;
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
