/*
 * Defines a common pre-condition that asks players to hold hands. It is marked with the DIRTY
 * adult-content level, is always valid, and running it only returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class HoldHandsWithSexy : Condition
	{
		public HoldHandsWithSexy ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Hold hands with the player you think is the sexiest";
			this.timerLength = Condition.PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_COMMON;
			ticketCalc ();
			// The adult-content level is set after ticketCalc, so that call runs before over18
			// changes from its default.
			this.over18 = AdultContent.DIRTY;
		}

		public override Boolean isValid ()
		{
			return true;
		}

		public override Boolean run ()
		{
			return true;
		}
	}
}
