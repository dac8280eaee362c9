/*
 * Pre-condition that shows an advertisement line instead of a task, with the standard duration in
 * the PRECON_OFTEN class. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class DemoAd3 : Condition
	{
		//PreCondition
		public DemoAd3(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Did you know the full game has a \"Naughty\" mode? Ooooh...";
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
