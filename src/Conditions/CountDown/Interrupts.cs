/*
 * Counts down 3, 2, 1 and cuts the countdown short with "Fast!" at one of two random points. It
 * plays a sound for each number shown and the go sound once the countdown is cut. init picks the
 * cut-off r and shortens floatTimerMS by the same amount. run, called each frame, works out the
 * display from the time since its own first call, not since init.
 */
using Microsoft.Xna.Framework.Audio;
using System;

namespace BUTTON.Conditions.CountDown
{
    class Interrupts : Condition
    {
        
        int counter;
        DateTime time;
        bool firstTime;
        int r;
        SoundData sd3;
        SoundData sd2;
        SoundData sd1;
        SoundData sdGO;
        
        public Interrupts()
        {
            firstTime = true;
            counter = 4;
            type = ConditionType.COUNTDOWN;
            screenMessage = "3";
            timerLength = counter;
            floatTimerMS = 3000 + GO_DURATION;
            freqType = CondFreq.BACKUP_COMMON;
            ticketCalc();

        }

       
        public override bool isValid() { return true; }
        public override string getScreenMessage() { return screenMessage; }
        public override void init() 
        {
            sd3 = new SoundData(SfxType.COUNTDOWN1);
            sd2 = new SoundData(SfxType.COUNTDOWN2);
            sd1 = new SoundData(SfxType.COUNTDOWN3);
            sdGO = new SoundData(SfxType.COUNTDOWN4);
            Random rand = new Random(DateTime.Now.Millisecond);
            // rand.Next(0, 2) returns 0 or 1, so r is 500 or 1500 ms.
            r = 500 + 1000 * rand.Next(0, 2);
            floatTimerMS = GO_DURATION + 3000 - r;
        }


        public override bool run()
        {
            if (firstTime)
            {
                time = DateTime.Now;
                firstTime = false;
            }
            int num = 2999-(DateTime.Now.Subtract(time).Seconds * 1000 + DateTime.Now.Subtract(time).Milliseconds);
            if (num < r)
            {
                screenMessage = "Fast!";
                TryPlaying(sdGO, 1f);
            }
            else
            {
                // Remaining time from 2999 to 2000 shows 3, from 1999 to 1000 shows 2, and from
                // 999 to 500 shows 1. With r = 1500, "Fast!" replaces the 2 at 1.5 s elapsed; with
                // r = 500 it replaces the 1 at 2.5 s.
                num = 1 + num / 1000;
                if ( num > 0 )
                screenMessage = "" + num;
                switch (num)
                {
                    case 3:
                        TryPlaying(sd3, COUNTDOWN_VOLUME);
                        break;
                    case 2:
                        TryPlaying(sd2, COUNTDOWN_VOLUME);
                        break;
                    case 1:
                        TryPlaying(sd1, COUNTDOWN_VOLUME);
                        break;
                }
            }
            return true;
        }
    }
}
