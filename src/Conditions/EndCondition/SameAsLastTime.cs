/*
 * End condition that replays the previous round's end condition. getScreenMessage and run both
 * call init lazily through firstTime, so whichever is called first fetches the last end condition
 * from the condition manager, resets it, and copies its timer length. Every run call is then
 * forwarded to that condition.
 */
using System;

namespace BUTTON.Conditions.EndCondition
{
    class SameAsLastTime : BUTTON.Conditions.Condition
    {
        private bool firstTime;
        private Game1 game;
        private Random rand;
        private Condition lastCondition;

        public SameAsLastTime()
        {
            game = GlobalVars.getGame();

            firstTime = true;
            timerLength = Condition.END_CONDITION_DURATION;
            // whatRoundValid is set to 5 for this rule.
            whatRoundValid = 5;
            type = ConditionType.END_CONDITION;
            freqType = CondFreq.ENDCON_COMMON;
            ticketCalc();
        }

        public override void init()
        {

            rand = new Random(DateTime.Now.Millisecond);

            firstTime = false;

            screenMessage = "Win/loss condition is the same as it was last round";

            lastCondition = game.getStateInfo().getConditionManger().getLastEndCondition();

            lastCondition.reset();

            // Replaces the END_CONDITION_DURATION set in the constructor with the repeated
            // condition's own length.
            timerLength = lastCondition.getTimerLength();

        }

        public override bool isValid()
        {
            return true;
        }

        public override string getScreenMessage()
        {

            if (firstTime)
            {
                init();
            }

            return screenMessage;

        }

        public override bool run()
        {
            if (firstTime)
            {
                init();
            }


            // Fetches the last end condition again on each call rather than reusing the
            // lastCondition field.
            return game.getStateInfo().getConditionManger().getLastEndCondition().run();

        }

    }
}
