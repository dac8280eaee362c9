/*
 * Defines a rare pre-condition that asks each player to impersonate their neighbour for the
 * standard duration; it is always valid, and each run returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class ImpersonatePlayer : Condition
	{
		public ImpersonatePlayer ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Impersonate the player next to you";
			this.timerLength = Condition.PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_RARE;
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
