/*
 * Runs an eight-second on-screen countdown whose numbers appear as four-digit binary strings, from
 * "1000" for 8 down to "0001" for 1, then shows a closing message. The constructor sets the
 * starting text and timing. init must run before run, because it creates the nine SoundData fields
 * that run plays. run is polled repeatedly: its first call stamps the start time, and each later
 * call recomputes the milliseconds left and picks the text and sound for the current second.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Conditions.CountDown
{
    class Binary : Condition
    {
        /// <summary>
        /// Starting count; it is only copied into timerLength and is not read again.
        /// </summary>
        private int counter;
        private DateTime time;
        /// <summary>
        /// Stays true until the first run call, which records the countdown's start time.
        /// </summary>
        private bool firstTime;

        private SoundData sd8;
        private SoundData sd7;
        private SoundData sd6;
        private SoundData sd5;
        private SoundData sd4;
        private SoundData sd3;
        private SoundData sd2;
        private SoundData sd1;
        private SoundData sdGO;

        public Binary()
        {


            firstTime = true;
            counter = 9;
            type = ConditionType.COUNTDOWN;
            screenMessage = "1000";
            timerLength = counter;
            // floatTimerMS covers the 8000 ms count plus the time the GO message stays up.
            floatTimerMS = 8000 + Condition.GO_DURATION;
            freqType = CondFreq.BACKUP_RARE;
            ticketCalc();
            
        }

        public override bool isValid()
        {
            return true;
        }

        public override string getScreenMessage()
        {
            return screenMessage;
        }

        public override void init()
        {

            sd8 = new SoundData(SfxType.COUNTDOWN0);
            sd7 = new SoundData(SfxType.COUNTDOWN1);
            sd6 = new SoundData(SfxType.COUNTDOWN2);
            sd5 = new SoundData(SfxType.COUNTDOWN3);
            // sd5 through sd1 all share the COUNTDOWN3 sound, so only the first three seconds
            // sound different from each other.
            sd4 = new SoundData(SfxType.COUNTDOWN3);
            sd3 = new SoundData(SfxType.COUNTDOWN3);
            sd2 = new SoundData(SfxType.COUNTDOWN3);
            sd1 = new SoundData(SfxType.COUNTDOWN3);
            sdGO = new SoundData(SfxType.COUNTDOWN4);
        }

        public override bool run()
        {
            if (firstTime)
            {
                // The start is taken on the first poll, not in init, so the count begins when run
                // is first called. Elapsed time is then built from the TimeSpan Seconds and
                // Milliseconds components, which equal total elapsed milliseconds only while under
                // one minute.
                time = DateTime.Now;
                firstTime = false;
            }
            //time is screwed up on first go around, so 7.99 seconds works better than 8 seconds
            //so we have to subtract that, then adjust for seconds and milliseconds
            int floatTimeLeft = 7999 - (DateTime.Now.Subtract(time).Seconds * 1000 + DateTime.Now.Subtract(time).Milliseconds);


            //"GO!"
            if (floatTimeLeft < 0)
            {
                // Once more than 7999 ms have passed, floatTimeLeft is negative and this branch
                // shows the closing text and plays the GO sound at volume 1, not at
                // COUNTDOWN_VOLUME.
                screenMessage = "gl hf";
                TryPlaying(sdGO, 1);
            }
            else
            {

                // Maps milliseconds left onto the displayed second: 7999 to 7000 give 1 + 7 = 8,
                // and 999 to 0 give 1. For example, 3500 ms left gives 1 + 3 = 4, which shows
                // "0100".
                int timeLeft = 1 + (floatTimeLeft / 1000);

                switch (timeLeft)
                {

                    case 8:
                        screenMessage = "1000";
                        TryPlaying(sd8, COUNTDOWN_VOLUME);
                        break;
                    case 7:
                        screenMessage = "0111";
                        TryPlaying(sd7, COUNTDOWN_VOLUME);
                        break;
                    case 6:
                        screenMessage = "0110";
                        TryPlaying(sd6, COUNTDOWN_VOLUME);
                        break;
                    case 5:
                        screenMessage = "0101";
                        TryPlaying(sd5, COUNTDOWN_VOLUME);
                        break;
                    case 4:
                        screenMessage = "0100";
                        TryPlaying(sd4, COUNTDOWN_VOLUME);
                        break;
                    case 3:
                        screenMessage = "0011";
                        TryPlaying(sd3, COUNTDOWN_VOLUME);
                        break;
                    case 2:
                        screenMessage = "0010";
                        TryPlaying(sd2, COUNTDOWN_VOLUME);
                        break;
                    case 1:
                        screenMessage = "0001";
                        TryPlaying(sd1, COUNTDOWN_VOLUME);
                        break;

                }

            }

            // Always reports true.
            return true;
        }
    }
}
