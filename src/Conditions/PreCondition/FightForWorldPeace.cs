/*
 * Shows a pre-condition instruction that is replaced by two follow-up messages as time passes.
 * timerLength adds three durations so the timer covers all three message phases.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    class FightForWorldPeace:Condition
    {
        String nextMessage, lastMessage;
        bool once;
        DateTime nextMessTimer;

        public FightForWorldPeace()
        {
            this.type = ConditionType.PRE_CONDITION;
            this.screenMessage = "Go fight for world peace";
            this.nextMessage = "Are you done yet?";
            this.lastMessage = "Did you succeed?";
            timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION_SHORT + PRE_CONDITION_3RD_DURATION;
            this.freqType = CondFreq.PRECON_RARE;
            ticketCalc();
            this.isCrazy = true;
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
                // The start time is stamped only on the first run call, and once is never reset in
                // this class, so both phases are measured from that call.
                nextMessTimer = DateTime.Now;
            }

            DateTime now = DateTime.Now;
            TimeSpan ts = now.Subtract(nextMessTimer);

            // Compares whole elapsed seconds with strict greater-than. The second message appears
            // once the seconds exceed PRE_CONDITION_DURATION, and the last once they exceed that
            // plus PRE_CONDITION_ALT_DURATION_SHORT.
            if (ts.Seconds > PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION_SHORT)
                this.screenMessage = lastMessage;
            else if (ts.Seconds > PRE_CONDITION_DURATION)
                this.screenMessage = nextMessage;
            
            return true;
        }
    }
}
