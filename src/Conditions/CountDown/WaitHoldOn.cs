/*
 * Runs the pre-round countdown. It shows 3, 2 and 1 with a sound for each, then shows "Wait, hold
 * on..." for a random 5 to 7 extra seconds, then shows "Now!" and plays the GO sound. init picks
 * the delay and sets floatTimerMS to cover the countdown, the delay and GO_DURATION. run starts
 * its own clock on its first call and rebuilds the message from the elapsed time on every call.
 */
using System;

namespace BUTTON.Conditions.CountDown {
    class WaitHoldOn : Condition {
        int counter;

        DateTime time;
        bool firstTime;

        int r;

        SoundData sd3;
        SoundData sd2;
        SoundData sd1;
        SoundData sdGO;

        public WaitHoldOn()
            : base() {
            firstTime = true;
            counter = 4;
            type = ConditionType.COUNTDOWN;
            screenMessage = "3";
            timerLength = counter;

            // Starting total of the 3 s countdown plus GO_DURATION; init replaces it once the
            // random hold delay is known.
            floatTimerMS = 3000 + GO_DURATION;
            freqType = CondFreq.BACKUP_RARE;
            ticketCalc();
        }

        public override bool isValid() {
            return true;
        }

        public override string getScreenMessage() {
            return screenMessage;
        }

        public override void init() {
            sd3 = new SoundData(SfxType.COUNTDOWN1);
            sd2 = new SoundData(SfxType.COUNTDOWN2);
            sd1 = new SoundData(SfxType.COUNTDOWN3);
            sdGO = new SoundData(SfxType.COUNTDOWN4);

            Random rand = new Random(DateTime.Now.Millisecond);
            // Next excludes its upper bound, so r is 5000, 6000 or 7000 ms.
            r = 1000 * rand.Next(5, 8);
            floatTimerMS = GO_DURATION + 3000 + r;

        }

        public override bool run() {
            if (firstTime) {
                time = DateTime.Now;
                firstTime = false;
            }
            // Milliseconds left in the 3 s countdown, going negative once it ends; for example,
            // 1.2 s in gives 2999 - 1200 = 1799.
            int ms = 2999 - (DateTime.Now.Subtract(time).Seconds * 1000 + DateTime.Now.Subtract(time).Milliseconds);

            // GO appears only after the countdown plus a further r ms, for example 3 s + 6000 ms;
            // between the two the hold message shows.
            if (ms < -r) {
                screenMessage = "Now!";
                TryPlaying(sdGO, 1f);
            }
            else if (ms < 0) {
                screenMessage = "Wait, hold on...";
            }
            else {
                // Turns the remaining time into the digit shown: 1799 gives 1 + 1 = 2, 2999 gives
                // 3 and 0 gives 1.
                ms = 1 + ms / 1000;
                if (ms > 0) {
                    screenMessage = ms.ToString();
                }



                switch (ms) {
                    case 3: TryPlaying(sd3, COUNTDOWN_VOLUME); break;
                    case 2: TryPlaying(sd2, COUNTDOWN_VOLUME); break;
                    case 1: TryPlaying(sd1, COUNTDOWN_VOLUME); break;
                    default: break;
                }
            }
            return true;
        }


    }
}
