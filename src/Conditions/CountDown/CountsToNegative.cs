/*
 * Runs a countdown that shows 3, 2, 1, then keeps counting into negative numbers until a random
 * point, where it shows "Go!". The constructor sets the base timing. init loads one sound per
 * displayed number, picks the end point r and lengthens floatTimerMS to match. run works out the
 * shown number from the time since its own first call, so init must come before run.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace BUTTON.Conditions.CountDown
{
    class CountsToNegative: Condition
    {
        //All needed sound files
        private Condition.SoundData sd14;
        /// <summary>
        /// Together with sd14 above, sd14 to sd1 each back one displayed value in run's switch:
        /// sd14 plays at -10, sd4 at 0 and sd1 at 3. The zero and negative values share the
        /// COUNTDOWN3 sound, but each has its own object.
        /// </summary>
        private Condition.SoundData sd13;
        private Condition.SoundData sd12;
        private Condition.SoundData sd11;
        private Condition.SoundData sd10;
        private Condition.SoundData sd9;
        private Condition.SoundData sd8;
        private Condition.SoundData sd7;
        private Condition.SoundData sd6;
        private Condition.SoundData sd5;
        private Condition.SoundData sd4;
        private Condition.SoundData sd3;
        private Condition.SoundData sd2;
        private Condition.SoundData sd1;
        private Condition.SoundData sdGO; //Go sound

        /// <summary>
        /// Only read in the constructor to set timerLength; run derives the displayed number from
        /// elapsed time instead.
        /// </summary>
        private int counter; //current counter value
        private DateTime time; //countdown time
        /// <summary>
        /// Cleared on the first run call, so the clock starts at the first frame the condition
        /// runs, not when it is built or initialised.
        /// </summary>
        private bool firstTime; //for init of counter
        private int r; //point at which the countdown ends with Go

        public CountsToNegative()
        {
            firstTime = true;

            counter = 4;
            type = ConditionType.COUNTDOWN;
            screenMessage = "3";
            timerLength = counter;
            // The 3000 ms covers the 3, 2, 1 display. init later adds -r, and each call to init
            // lengthens the timer again.
            floatTimerMS = 3000 + GO_DURATION; //countdown length + GO
            freqType = CondFreq.BACKUP_RARE;

            ticketCalc();

        }


        //override cond base class
        public override bool isValid()
        {
            return true;
        }
        public override String getScreenMessage()
        {
            return screenMessage;
        }
        public override void init()
        {
            sd14 = new Condition.SoundData(SfxType.COUNTDOWN3);
            sd13 = new Condition.SoundData(SfxType.COUNTDOWN3);
            sd12 = new Condition.SoundData(SfxType.COUNTDOWN3);
            sd11 = new Condition.SoundData(SfxType.COUNTDOWN3);
            sd10 = new Condition.SoundData(SfxType.COUNTDOWN3);

            sd9 = new Condition.SoundData(SfxType.COUNTDOWN3);
            sd8 = new Condition.SoundData(SfxType.COUNTDOWN3);
            sd7 = new Condition.SoundData(SfxType.COUNTDOWN3);
            sd6 = new Condition.SoundData(SfxType.COUNTDOWN3);
            sd5 = new Condition.SoundData(SfxType.COUNTDOWN3);
            sd4 = new Condition.SoundData(SfxType.COUNTDOWN3);

            sd3 = new Condition.SoundData(SfxType.COUNTDOWN2);
            sd2 = new Condition.SoundData(SfxType.COUNTDOWN1);
            sd1 = new Condition.SoundData(SfxType.COUNTDOWN0);

            sdGO = new Condition.SoundData(SfxType.COUNTDOWN4);

            Random rand = new Random(DateTime.Now.Millisecond);

            // Random.Next excludes its upper bound, so this yields -8 to -3, and r is one of
            // -8000, -7000 ... -3000.
            r = 1000 * rand.Next(-8, -2);
            // Subtracting a negative r adds 3000 to 8000 ms. With r = -5000 the total is 8000 +
            // GO_DURATION, so Go starts near 8000 ms and lasts GO_DURATION.
            floatTimerMS -= r;
        }

        public override bool run()
        {
            if (firstTime) //is this the first time this has been called?
            {
                time = DateTime.Now;
                firstTime = false;
            }

            // Starting from 2999 makes the first second show 3: after 0 ms curTime is 2999, after
            // 1000 ms it is 1999, and after 3000 ms it is -1.
            int curTime = 2999 - (DateTime.Now.Subtract(time).Seconds*1000 + DateTime.Now.Subtract(time).Milliseconds); //milliseconds left on the countdown

            // With r = -5000, Go replaces the number once more than 7999 ms have passed; at
            // curTime -5000 the display still shows -5.
            if (curTime < r) //are we below this point?
            {
                screenMessage = "Go!";
                TryPlaying(sdGO, 1);
            }
            else
            {
                int tempCOunter = 1; //jam out an extra second
                // Integer division truncates toward zero, so without this step -1 to -999 would
                // give 1 + 0 = 1 and show 1 a second time. With it, they give 0, and -1000 gives
                // -1.
                if (curTime < 0) //this is for repeat countdown sound bug
                    tempCOunter = 0;
                curTime = tempCOunter + curTime / 1000;

                screenMessage = curTime + ""; //update string timer
                switch (curTime) //play sounds
                {
                    case -10:
                        TryPlaying(sd14, COUNTDOWN_VOLUME);
                        break;
                    case -9:
                        TryPlaying(sd13, COUNTDOWN_VOLUME);
                        break;
                    case -8:
                        TryPlaying(sd12, COUNTDOWN_VOLUME);
                        break;
                    case -7:
                        TryPlaying(sd11, COUNTDOWN_VOLUME);
                        break;
                    case -6:
                        TryPlaying(sd10, COUNTDOWN_VOLUME);
                        break;
                    case -5:
                        TryPlaying(sd9, COUNTDOWN_VOLUME);
                        break;
                    case -4:
                        TryPlaying(sd8, COUNTDOWN_VOLUME);
                        break;
                    case -3:
                        TryPlaying(sd7, COUNTDOWN_VOLUME);
                        break;
                    case -2:
                        TryPlaying(sd6, COUNTDOWN_VOLUME);
                        break;
                    case -1:
                        TryPlaying(sd5, COUNTDOWN_VOLUME);
                        break;
                    case 0:
                        TryPlaying(sd4, COUNTDOWN_VOLUME);
                        break;
                    case 1:
                        TryPlaying(sd3, COUNTDOWN_VOLUME);
                        break;
                    case 2:
                        TryPlaying(sd2, COUNTDOWN_VOLUME);
                        break;
                    case 3:
                        TryPlaying(sd1, COUNTDOWN_VOLUME);
                        break;
                }
            }
            // Always true, so RunConditionState never ends this condition through run; it ends
            // only when its timer runs out.
            return true;
        }
    }
}
