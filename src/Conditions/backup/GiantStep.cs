/*
 * A rare backup condition that shows a giant-step-back instruction for seven seconds.
 */
using System;

namespace BUTTON.Conditions.backup
{
    class GiantStep : Condition
    {
        Random rand;
        DateTime time;

        Boolean firstTime;

        public GiantStep()
        {
            firstTime = true;
            timerLength = 7;
            type = ConditionType.BACKUP;
            freqType = CondFreq.BACKUP_RARE;
            ticketCalc();
        }

        public override void init()
        {
            time = DateTime.Now;
            rand = new Random(time.Second + time.Minute * 60);

            screenMessage = "Take one giant step backwards";
            firstTime = false;
        }

        public override bool isValid()
        {
           return true;
        }

        public override String getScreenMessage()
        {
            // The message is filled lazily: whichever of getScreenMessage or run is called first
            // calls init, which sets the message and clears firstTime so later calls skip it.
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
