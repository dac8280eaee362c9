/*
 * Defines a common pre-condition that reminds players they may press other players' buttons. It
 * uses the short pre-condition duration, is always valid, and each run returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class RememberTotallyOk : Condition
	{
		public RememberTotallyOk ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Remember: it's totally OK to push other players buttons";
			this.timerLength = Condition.PRE_CONDITION_DURATION_SHORT;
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
