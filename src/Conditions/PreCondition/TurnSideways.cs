/*
 * Pre-condition that only shows a turning prompt, with the standard duration in the PRECON_OFTEN
 * class. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class TurnSideways : Condition
	{
		//PreCondition
		public TurnSideways(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Turn sideways";
			this.timerLength = PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_OFTEN;
			this.ticketCalc();
		}
		public override bool isValid(){
			return true;
		}
		public override bool run(){
			return true;
		}
	}
}
