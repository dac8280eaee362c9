/*
 * Defines a common pre-condition telling players to yell "Hurray!" for the short pre-condition
 * duration; it is always valid, and each run only returns true.
 */
using System;
using BUTTON.Conditions;

namespace BUTTON.Conditions.PreCondition
{
	class YellHurray : Condition
	{
		public YellHurray ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Yell \"Hurray!\"";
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
