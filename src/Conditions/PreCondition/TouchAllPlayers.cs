/*
 * Defines a pre-condition that asks all players to touch each other. It uses the PRECON_OFTEN
 * frequency and an adult-content level, is always valid, and each run returns true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class TouchAllPlayers : Condition
	{
		public TouchAllPlayers ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "All players have to touch all other players";
			this.timerLength = Condition.PRE_CONDITION_DURATION;
			this.freqType = CondFreq.PRECON_OFTEN;
			ticketCalc ();
			this.over18 = AdultContent.SKULL_FUCK;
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
