/*
 * Pre-condition asking players to hold hands with their neighbours, with the standard duration in
 * the PRECON_OFTEN class. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class HoldHands : Condition
	{
		//PreCondition
		public HoldHands(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Hold hands with the players next to you";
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
