/*
 * Pre-condition that shows a running prompt, with the standard duration in the PRECON_COMMON
 * class. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class RunInPlace : Condition
	{
		public RunInPlace(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Run in place";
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
