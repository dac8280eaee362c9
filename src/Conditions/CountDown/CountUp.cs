/*
 * A countdown-type condition whose on-screen number counts upward from 0 in whole seconds until a
 * random target of 5 to 10 seconds has passed, then shows "Go!". The constructor sets fixed
 * defaults and computes tickets. init creates the sounds and picks the target. run is then called
 * repeatedly: it stamps its start time on the first call and rebuilds the message and sound from
 * elapsed time on each call. The sounds and the target are set by init and read by run, so init
 * must run before run.
 */
using System;


namespace BUTTON.Conditions.CountDown
{
    internal class CountUp : Condition
    {
        /// <summary>
        /// Target time in milliseconds, a multiple of 1000 chosen by init; it is still 0 when the
        /// constructor reads it.
        /// </summary>
        private int target;
        private DateTime time;
        private bool firstTime;
        private SoundData sd14;
        private SoundData sd13;
        private SoundData sd12;
        private SoundData sd11;
        private SoundData sd10;
        private SoundData sd9;
        private SoundData sd8;
        private SoundData sd7;
        private SoundData sd6;
        private SoundData sd5;
        private SoundData sd4;
        private SoundData sd3;
        private SoundData sd2;
        private SoundData sd1;
        private SoundData sdGO;

        public CountUp(){
            
            firstTime = true;
            type = ConditionType.COUNTDOWN;
            screenMessage = "0";
            // target is 0 at this point, so timerLength becomes 1; init later replaces
            // floatTimerMS with a value based on the real target.
            timerLength = target + 1;
            floatTimerMS = 3000f + GO_DURATION;
            freqType = CondFreq.BACKUP_RARE;
            ticketCalc();
        }

        public override bool isValid(){
            return true;
        }

        public override String getScreenMessage(){
            return screenMessage;
        }

        public override void init(){
            // sd4 to sd14, played for elapsed seconds 3 to 13, all use COUNTDOWN0; sd1, sd2 and
            // sd3, played for seconds 0, 1 and 2, use COUNTDOWN3, COUNTDOWN2 and COUNTDOWN1.
            sd14 = new SoundData(SfxType.COUNTDOWN0);
            sd13 = new SoundData(SfxType.COUNTDOWN0);
            sd12 = new SoundData(SfxType.COUNTDOWN0);
            sd11 = new SoundData(SfxType.COUNTDOWN0);
            sd10 = new SoundData(SfxType.COUNTDOWN0);
            sd9 = new SoundData(SfxType.COUNTDOWN0);
            sd8 = new SoundData(SfxType.COUNTDOWN0);
            sd7 = new SoundData(SfxType.COUNTDOWN0);
            sd6 = new SoundData(SfxType.COUNTDOWN0);
            sd5 = new SoundData(SfxType.COUNTDOWN0);
            sd4 = new SoundData(SfxType.COUNTDOWN0);
            sd3 = new SoundData(SfxType.COUNTDOWN1);
            sd2 = new SoundData(SfxType.COUNTDOWN2);
            sd1 = new SoundData(SfxType.COUNTDOWN3);
            sdGO = new SoundData(SfxType.COUNTDOWN4);
            // Seeding with the current millisecond allows only 1000 distinct seeds; Next(5, 11)
            // returns 5 to 10, so target is 5000 to 10000 ms.
            Random rand = new Random(DateTime.Now.Millisecond);
            target = 1000 * rand.Next(5, 11);
            floatTimerMS = GO_DURATION + target;
        }

        public override bool run(){
            if (firstTime){
                time = DateTime.Now;
                firstTime = false;
            }
            // Elapsed ms is built from the Seconds and Milliseconds components of the TimeSpan,
            // e.g. 2.4 s elapsed gives 2*1000 + 400 = 2400.
            int diff = DateTime.Now.Subtract(time).Seconds * 1000 + DateTime.Now.Subtract(time).Milliseconds;
            if (diff >= target){
                screenMessage = "Go!";
                TryPlaying(sdGO, 1.0f);
            }
            else{
                // Whole seconds elapsed pick the digit and the sound: with target 7000, at 2400 ms
                // the screen shows "2" and sd3 plays, and from 7000 ms on the branch above shows
                // "Go!".
                diff = diff / 1000;
                screenMessage = diff.ToString();
                switch (diff){
                    case 13:
                    TryPlaying(sd14, COUNTDOWN_VOLUME);
                        break;
                    case 12:
                    TryPlaying(sd13, COUNTDOWN_VOLUME);
                        break;
                    case 11:
                    TryPlaying(sd12, COUNTDOWN_VOLUME);
                        break;
                    case 10:
                    TryPlaying(sd11, COUNTDOWN_VOLUME);
                        break;
                    case 9:
                    TryPlaying(sd10, COUNTDOWN_VOLUME);
                        break;
                    case 8:
                    TryPlaying(sd9, COUNTDOWN_VOLUME);
                        break;
                    case 7:
                    TryPlaying(sd8, COUNTDOWN_VOLUME);
                        break;
                    case 6:
                    TryPlaying(sd7, COUNTDOWN_VOLUME);
                        break;
                    case 5:
                    TryPlaying(sd6, COUNTDOWN_VOLUME);
                        break;
                    case 4:
                    TryPlaying(sd5, COUNTDOWN_VOLUME);
                        break;
                    case 3:
                    TryPlaying(sd4, COUNTDOWN_VOLUME);
                        break;
                    case 2:
                    TryPlaying(sd3, COUNTDOWN_VOLUME);
                        break;
                    case 1:
                    TryPlaying(sd2, COUNTDOWN_VOLUME);
                        break;
                    case 0:
                    TryPlaying(sd1, COUNTDOWN_VOLUME);
                        break;
                }
                
            }
            return true;
        }
    }
}
