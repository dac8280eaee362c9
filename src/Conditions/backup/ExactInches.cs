/*
 * Backup condition that asks players to move back a random 63 to 85 inches. init runs lazily from
 * whichever of getScreenMessage or run is called first. It clears firstTime, so it runs only once
 * per instance.
 */
using System;

namespace BUTTON.Conditions.backup
{
    class ExactInches : Condition
    {

        Random rand;
        int steps;
        DateTime time;
        bool firstTime;

        int maxInches = 85;
        int minInches = 63;
        
        public ExactInches()
        {
            firstTime = true;
            timerLength = 10;
            this.type = ConditionType.BACKUP;
            this.freqType = CondFreq.BACKUP_RARE;
            ticketCalc();
        }

        public override void init()
        {
            time = DateTime.Now;
            // The seed combines seconds and minutes into a value from 0 to 3599.
            rand = new Random(time.Second + time.Minute * 60);
            // maxInches + 1 because Next excludes its upper bound, so 85 itself can be drawn.
            steps = rand.Next(minInches, maxInches + 1);
            screenMessage = " Move exactly " + steps + " inches back";
            firstTime = false;
        }

        public override bool isValid()
        {
            return true;
        }

        public override String getScreenMessage()
        {
            if (firstTime)
                init();
            return screenMessage;
        }

        public override bool run()
        {
            if (firstTime)
                init();
            return true;
        }

    }
}
