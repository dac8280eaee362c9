/*
 * Pre-round message announcing a forfeit for this round's losers toward next round's winners. run
 * and isValid always return true, and over18 gives it the strongest adult rating.
 */
namespace BUTTON.Conditions.PreCondition
{
    class LosersKissWinners : Condition
    {

        public LosersKissWinners()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "The losers of this round have to kiss the winners of next round";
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
