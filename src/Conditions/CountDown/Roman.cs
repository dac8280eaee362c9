/*
 * Runs an eight-second countdown shown as Roman numerals, then switches the message to
 * "Godspeed!". The constructor sets the starting numeral and timer values, init() creates one
 * sound handle per step, and run() is polled repeatedly. The first run() call records the start
 * time, and each later call recomputes the milliseconds left and picks the numeral and sound for
 * the current second. run() returns true on every call.
 */
using System;


namespace BUTTON.Conditions.CountDown
{
    class Roman : Condition
    {
        // Input Vars        
        private DateTime time;

        // Condition Vars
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



        public Roman()
        {
            firstTime = true;
            type = ConditionType.COUNTDOWN;
            screenMessage = "VIII";

            timerLength = 9;                                     // Have enough time to give warning
            floatTimerMS = (8 * 1000) + GO_DURATION;            // total time: 8 sec plus the time for go!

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
            // sd5 through sd1 all use COUNTDOWN3, but each step still gets its own SoundData
            // object.
            sd8 = new SoundData(SfxType.COUNTDOWN0);
            sd7 = new SoundData(SfxType.COUNTDOWN1);
            sd6 = new SoundData(SfxType.COUNTDOWN2);
            sd5 = new SoundData(SfxType.COUNTDOWN3);
            sd4 = new SoundData(SfxType.COUNTDOWN3);
            sd3 = new SoundData(SfxType.COUNTDOWN3);
            sd2 = new SoundData(SfxType.COUNTDOWN3);
            sd1 = new SoundData(SfxType.COUNTDOWN3);
            sdGO = new SoundData(SfxType.COUNTDOWN4);
        }

        public override bool run()
        {
            // Delaying the timestamp until the first run() keeps time spent between construction
            // and the first run() out of the countdown.
            if (firstTime == true)
            {
                time = DateTime.Now;
                firstTime = false;
            }

            // Elapsed time is rebuilt from the TimeSpan's seconds and milliseconds components,
            // each read from a separate DateTime.Now call.
            int seconds = System.DateTime.Now.Subtract(time).Seconds;
            int milliseconds = System.DateTime.Now.Subtract(time).Milliseconds;

            int timeCounter = (8*1000) - (seconds * 1000 + milliseconds);
            
            // Once 8000 ms have passed, every later call keeps showing "Godspeed!" and calls
            // TryPlaying with sdGO at full volume.
            if (timeCounter <= 0)
            {
                screenMessage = "Godspeed!";
                TryPlaying(sdGO, 1.0f);
            }
            else
            {
                // This is a ceiling division. With 7001 ms left, 7000 / 1000 = 7 and 7 + 1 = 8, so
                // VIII shows. With exactly 7000 ms left, 6999 / 1000 = 6 gives 7. With 1 ms left
                // the result is 1.
                int totalSeconds = (timeCounter - 1) / 1000;
                totalSeconds++;
                switch (totalSeconds)
                {
                    case 8:
                        screenMessage = "VIII";
                        TryPlaying(sd8, COUNTDOWN_VOLUME);
                        break;
                    case 7:
                        screenMessage = "VII";
                        TryPlaying(sd7, COUNTDOWN_VOLUME);
                        break;
                    case 6:
                        screenMessage = "VI";
                        TryPlaying(sd6, COUNTDOWN_VOLUME);
                        break;
                    case 5:
                        screenMessage = "V";
                        TryPlaying(sd5, COUNTDOWN_VOLUME);
                        break;
                    case 4:
                        screenMessage = "IV";
                        TryPlaying(sd4, COUNTDOWN_VOLUME);
                        break;
                    case 3:
                        screenMessage = "III";
                        TryPlaying(sd3, COUNTDOWN_VOLUME);
                        break;
                    case 2:
                        screenMessage = "II";
                        TryPlaying(sd2, COUNTDOWN_VOLUME);
                        break;
                    case 1:
                        screenMessage = "I";
                        TryPlaying(sd1, COUNTDOWN_VOLUME);
                        break;
                }

            }
            return true;
        }    

    }
}
