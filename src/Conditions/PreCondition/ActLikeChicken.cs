/*
 * Defines a common pre-condition that shows "Act like a chicken" for the standard pre-condition
 * time; it is always valid and running it only returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class ActLikeChicken : Condition
	{
		public ActLikeChicken ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Act like a chicken";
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
