/*
 * A countdown condition that shows 3, 2, 1, holding each number for two seconds, then shows "Go!"
 * once six seconds have passed. The constructor sets defaults, and init creates the four sounds.
 * run is called repeatedly: it stamps the start time on its first call and derives the number from
 * the milliseconds remaining.
 */
using System;


namespace BUTTON.Conditions.CountDown
{
    internal class SlowMoCount : Condition
    {
        private int counter;
        private DateTime time;
        private bool firstTime;
        private SoundData sd3;
        private SoundData sd2;
        private SoundData sd1;
        private SoundData sdGO;

        public SlowMoCount(){
            
            firstTime = true;
            counter = 4;
            type = ConditionType.COUNTDOWN;
            screenMessage = "3";
            counter.ToString();
            timerLength = counter;
            floatTimerMS = 6000f + GO_DURATION_DOUBLE;
            freqType = CondFreq.BACKUP_RARE;
            ticketCalc();
        }

        public override bool isValid()
        {

            return true;
        }

        public override String getScreenMessage(){

            return screenMessage;
        }

        public override void init()
        {
            sd3 = new SoundData(SfxType.COUNTDOWN1);
            sd2 = new SoundData(SfxType.COUNTDOWN2);
            sd1 = new SoundData(SfxType.COUNTDOWN3);
            sdGO = new SoundData(SfxType.COUNTDOWN4);
        }

        public override bool run()
        {
            if (firstTime){
                time = DateTime.Now;
                firstTime = false;
            }

            // Remaining ms counts down from 5999; once more than 5999 ms have elapsed it goes
            // negative and "Go!" is shown.
            int diff = 5999-(DateTime.Now.Subtract(time).Seconds * 1000 + DateTime.Now.Subtract(time).Milliseconds);
            if (diff < 0){
                screenMessage = "Go!";
                TryPlaying(sdGO, 1.0f);
            }else{
                // This rounding gives each digit two seconds: 0–1999 ms elapsed gives 6 or 5,
                // which halves to 3; 2000–3999 gives 2; 4000–5999 gives 1.
                diff = 1 + diff / 1000;
                diff = (diff + 1) / 2;
                if (diff > 0){
                    screenMessage = diff.ToString();
                }
                switch (diff){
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
