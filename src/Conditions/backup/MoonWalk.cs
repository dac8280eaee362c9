// converted from java to C#
// DUE 4/6/2011
using System;
using BUTTON.Graphics;

namespace BUTTON.Conditions.backup
{
    class MoonWalk : Condition
    {
        /// <summary>
        /// Seeded in init from the clock's minute and second, so two inits at the same minute and
        /// second of any hour draw the same step count.
        /// </summary>
        Random rand;
        int steps;
        DateTime time;
        bool firstTime = true;
        int maxSteps = 7;

        public MoonWalk()
        {

            // Stays in effect only until init replaces it with 6 plus half the step count.
            timerLength = 5;
            type = ConditionType.BACKUP;
            this.freqType = CondFreq.BACKUP_RARE;
            this.ticketCalc();
        }

        public override void init()
        {
            maxSteps = GlobalVars.getMaxNumStepsBack();
            time = DateTime.Now;
            rand = new Random(time.Second + time.Minute * 60); // this is so we could get the exact same sequece of conditions
            // The upper bound is exclusive, so steps falls in 3..maxSteps, and maxSteps must be at
            // least 2 or Next throws; 7 steps gives a timer of 6 + 3 = 9.
            steps = rand.Next(3, maxSteps + 1);
            screenMessage = "Moonwalk " + steps + " steps back";
            firstTime = false;
            timerLength = 6 + (steps / 2);
        }

        public override bool isValid()
        {
            return true;
        }

        /// <summary>
        /// Runs init on first use, so reading the message before getTimerLength yields the
        /// randomized timer.
        /// </summary>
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
            return true;
        }
    }
}
