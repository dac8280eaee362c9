/*
 * Pre-condition whose spin count is picked in init rather than the constructor, so its screen
 * message exists only after init runs. It is flagged isPhysical, and isValid and run always return
 * true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class SpinAround : Condition
	{
		//PreCondition
		public SpinAround(){
			this.type = ConditionType.PRE_CONDITION;
			this.timerLength = PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_OFTEN;
			this.ticketCalc();
			this.isPhysical = true;
		}
		public override void init(){
			Random rand = new Random(DateTime.Now.Millisecond);
			// Next excludes 8, so the count is 3 to 7 spins.
			int numSpins = rand.Next(3,8);
			this.screenMessage = "Spin around " + numSpins + " times";
		}
		public override bool isValid(){
			return true;
		}
		public override bool run(){
			return true;
		}
	}
}
