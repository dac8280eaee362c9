/*
 * Pre-condition asking players who have attended a named event to step back, with the standard
 * duration in the PRECON_COMMON class. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class IndieCade1 : Condition
	{
		//PreCondition
		public IndieCade1(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "If you've ever attended IndieCade before, take a step back";
			this.timerLength = PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_COMMON;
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
