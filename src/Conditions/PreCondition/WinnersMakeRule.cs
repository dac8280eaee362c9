/*
 * Defines a rare pre-condition that lets this round's winners invent a rule. It is flagged with
 * isCrazy, is always valid, and running it only returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class WinnersMakeRule : Condition
	{
		public WinnersMakeRule ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Any player who wins this round gets to make up a new rule";
			this.timerLength = Condition.PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_RARE;
			ticketCalc ();
			this.isCrazy = true;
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
