/*
 * Pre-condition that only shows a posing prompt, with the standard duration in the PRECON_COMMON
 * class. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class PoseLikeModel : Condition
	{
		//PreCondition
		public PoseLikeModel(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Pose like a supermodel";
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
