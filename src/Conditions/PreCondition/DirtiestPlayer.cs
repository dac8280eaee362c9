// converted from java to C#
// DUE 4/6/2011
using System;
using BUTTON.States;


namespace BUTTON.Conditions.PreCondition
{
    class DirtiestPlayer : Condition
    {
        /// <summary>
        /// Stays false until the first run, which then restarts the timer for switching to the
        /// second prompt.
        /// </summary>
        bool once;
        string nextMessage;
        /// <summary>
        /// Reset on the first run, so the delay counts from when run starts being called, not from
        /// construction.
        /// </summary>
        DateTime nextMessTimer = DateTime.Now;
        public DirtiestPlayer()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "The player with the dirtiest fantasies, sit down";
            nextMessage = "The player with the purest mind, sit on his or her lap";
            // The timer covers both prompts: the base duration for the first one plus the extra
            // time for the follow-up.
            this.timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION;
            this.freqType = CondFreq.PRECON_OFTEN;
            this.ticketCalc();
            over18 = AdultContent.SKULL_FUCK;
        }

        public override bool isValid()
        {
            return true;
        }
        public override bool run()
        {
            if (!once)
            {

                once = true;
                nextMessTimer= DateTime.Now;
            }

            // Seconds is the 0–59 seconds component of the TimeSpan, not its total; for example,
            // 65 s elapsed reads as 5. Once the test passes, the prompt is replaced, and nothing
            // restores the first message.
            if (DateTime.Now.Subtract(nextMessTimer).Seconds > PRE_CONDITION_DURATION)
            {
                screenMessage = nextMessage;
            }

            return true;
        }


    }
}
