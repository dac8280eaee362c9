/*
 * A pre-condition that shows "Turn around" and later swaps in a second message. init() draws
 * random lengths for the two phases and sets the timer to their sum. run() starts a clock on its
 * first call and replaces screenMessage once more whole seconds than the first phase length have
 * passed. Because the timer covers both phases, the second message remains until the timer ends.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    class TurnAround : Condition
    {
        string nextMessage;
        bool once;
        DateTime nextMessTimer;
        int firstMessageLen;
        int secondMessageLen;

        public TurnAround()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Turn around";
            nextMessage = "Dude no cheating!";
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            isCrazy = true;
        }

        public override void init()
        {
            Random rand = new Random(DateTime.Now.Millisecond);

            // Random.Next excludes its upper bound, so the +1 makes each maximum reachable: with
            // bounds 3 and 5, Next(3, 6) returns 3, 4 or 5.
            firstMessageLen = rand.Next(Condition.PRE_CONDITION_DURATION_SHORT, Condition.PRE_CONDITION_DURATION_LONGER + 1);
            secondMessageLen = rand.Next(Condition.PRE_CONDITION_ALT_DURATION_SHORT, Condition.PRE_CONDITION_ALT_DURATION + 1);
            timerLength = firstMessageLen + secondMessageLen;

            GlobalVars.muteGO = true;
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
                // The clock starts at the first run() call, not in init(), so the phase timing is
                // measured from when the condition begins running.
                nextMessTimer = DateTime.Now;
            }
            // Seconds is the whole-second component of the elapsed span; with firstMessageLen 4,
            // the swap happens once 5 seconds have passed.
            if (DateTime.Now.Subtract(nextMessTimer).Seconds > firstMessageLen)
            {
                screenMessage = nextMessage;
            }

            return true;
        }
    }
}
