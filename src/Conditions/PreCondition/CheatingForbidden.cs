/*
 * Defines a common pre-condition that announces that cheating is forbidden for the standard
 * pre-condition time; it is always valid, and each run only returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class CheatingForbidden : Condition
	{
		public CheatingForbidden ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Cheating is strictly forbidden this round";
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
