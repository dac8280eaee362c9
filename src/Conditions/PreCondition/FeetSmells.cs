/*
 * Defines a common pre-condition whose on-screen message can change partway through. The first
 * call to run stores a start time and rolls one random number. When that number is below 0.2, the
 * message is swapped for the alternate text once the first display period has passed.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
	class FeetSmells : Condition
	{
		private DateTime secondMessTimer;
		private Boolean once;
		private String altMessage;
		private Random rand;
		private Double chance;

		public FeetSmells ()
		{
			this.type = ConditionType.PRE_CONDITION;
			this.screenMessage = "Any player whose feet smell, take 1 step forward";
			this.altMessage = "Now take 3 steps back";
			// The timer covers both messages: the normal duration plus a short extra period in
			// which the alternate text can show.
			this.timerLength = Condition.PRE_CONDITION_DURATION + Condition.PRE_CONDITION_ALT_DURATION_SHORT;
			this.freqType = CondFreq.PRECON_COMMON;
			ticketCalc ();

			this.once = false;
		}

		public override Boolean isValid ()
		{

			return true;
		}

		public override Boolean run ()
		{
			// The start time and the random roll are set only on the first run, so the chance is
			// decided once per instance.
			if (!once)
			{
				once = true;
				this.secondMessTimer = DateTime.Now;
				rand = new Random (DateTime.Now.Millisecond);
				chance = rand.NextDouble ();
			}

			if (chance < 0.2)
			{
				// This uses the Seconds component of the elapsed TimeSpan, not TotalSeconds.
				if (DateTime.Now.Subtract (this.secondMessTimer).Seconds > Condition.PRE_CONDITION_DURATION)
				{
					this.screenMessage = altMessage;
				}
			}

			return true;
		}

	}
}
