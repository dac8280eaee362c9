/*
 * Pre-condition that only shows a clapping prompt, with the standard duration in the PRECON_COMMON
 * class. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class ClapYourHands : Condition
	{
		public ClapYourHands(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Clap your hands";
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
