/*
 * Tells players to jump back a random 3 to 5 jumps. The first call to getScreenMessage or run
 * triggers init, which picks the count, builds the message, lengthens the timer and clears
 * firstTime, so later calls reuse those values.
 */
using System;

namespace BUTTON.Conditions.backup
{
    class JumpBack : Condition
    {
        private Random rand;
        private int steps;
        private DateTime time;
        private int minJumps = 3;
        private int maxJumps = 5;
        private bool firstTime;


        public JumpBack()
        {
            firstTime = true;
            timerLength = 5;
            type = ConditionType.BACKUP;
            freqType = CondFreq.BACKUP_RARE;

            ticketCalc();
        }

        public override void init()
        {
            time = System.DateTime.Now;
            // The seed is the number of seconds into the current hour, 0 to 3599.
            rand = new Random(time.Second + (time.Minute * 60));
            steps = rand.Next(minJumps, maxJumps+1);
            screenMessage = "Jump " + steps + " jumps back";
            firstTime = false;
            // Integer division: 3 steps gives 7, while 4 or 5 steps give 8.
            timerLength = 6 + steps/2;
        }

        public override bool isValid()
        {
            return true;
        }

        public override string getScreenMessage()
        {
            if (firstTime == true)
                init();
            return screenMessage;
        }

        public override bool run()
        {
            if (firstTime == true)
                init();
            return true;
        }


    }
}
