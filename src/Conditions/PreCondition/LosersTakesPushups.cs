/*
 * Pre-condition announcing push-ups for this round's losers, in the PRECON_RARE class and flagged
 * isPhysical after ticketCalc. isValid and run always return true.
 */
namespace BUTTON.Conditions.PreCondition
{
	class LosersTakesPushups : Condition
	{
		public LosersTakesPushups(){
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "All players who lose this round have to do 5 push-ups";
			this.timerLength = PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_RARE;
			this.ticketCalc();
			this.isPhysical = true;
		}
		public override bool isValid(){
			return true;
		}
		public override bool run(){
			return true;
		}
	}
}
