/*
 * Pre-condition with a dancing prompt, the standard duration and the PRECON_RARE class. It checks
 * nothing, since isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class DanceLikeMichaelJackson : Condition
	{
		//PreCondition
		public DanceLikeMichaelJackson(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Dance like Michael Jackson";
			this.timerLength = PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_RARE;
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
