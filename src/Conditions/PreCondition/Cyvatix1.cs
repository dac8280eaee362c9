/*
 * Pre-condition that shows a shouting prompt, with the short pre-condition duration in the
 * PRECON_COMMON class. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class Cyvatix1 : Condition
	{
		//PreCondition
		public Cyvatix1(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Yell \"Cyvatix!\"";
			this.timerLength = PRE_CONDITION_DURATION_SHORT;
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
