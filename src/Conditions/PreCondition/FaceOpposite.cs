/*
 * Pre-condition asking players to face away from their left neighbour, in the PRECON_RARE class
 * and flagged isCrazy after ticketCalc. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class FaceOpposite : Condition
	{
		//PreCondition
		public FaceOpposite(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Face the opposite way as the player to your left";
			this.timerLength = PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_RARE;
			this.ticketCalc();
			this.isCrazy = true;
		}
		public override bool isValid(){
			return true;
		}
		public override bool run(){
			return true;
		}
	}
}
