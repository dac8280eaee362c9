/*
 * Pre-round instruction for two players to swap places, shown for the longer pre-condition time.
 * It is not marked crazy, and run and isValid always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
    class ThirdYoungest : Condition
    {

        public ThirdYoungest()
        {

            type = ConditionType.PRE_CONDITION;
            timerLength = Condition.PRE_CONDITION_DURATION_LONGER;
            screenMessage = "The third youngest player switch places with the third oldest player";
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();

            isCrazy = false;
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
