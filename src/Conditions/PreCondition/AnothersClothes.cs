/*
 * Pre-condition asking a player to wear another player's clothing. It uses the longer
 * pre-condition duration and the PRECON_OFTEN class, and gets an adult-content rating after
 * ticketCalc. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class AnothersClothes : Condition
	{
		//PreCondition
		public AnothersClothes(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Put on an article of clothing belonging to another player";
			this.timerLength = PRE_CONDITION_DURATION_LONGER;
			this.freqType = CondFreq.PRECON_OFTEN;
			this.ticketCalc();
			this.over18 = AdultContent.SKULL_FUCK;
		}
		public override bool isValid(){
			return true;
		}
		public override bool run(){
			return true;
		}
	}
}
