/*
 * Defines a common "Ladies first" pre-condition shown for the standard duration; it is always
 * valid, and running it only returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class LadiesFirst : Condition
	{
		public LadiesFirst ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Ladies first round";
			this.timerLength = Condition.PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_COMMON;
			ticketCalc ();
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
