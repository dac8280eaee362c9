/*
 * Pre-conditions whose text can change part-way through. Each class with a second message starts
 * its own clock on its first run call. Once whole seconds pass the first phase's length, run swaps
 * screenMessage for the second text. TurnAroundCloseEyes picks both phase lengths at random in
 * init, and SecretlyCrush and FeelingLucky roll once to decide whether the second text appears at
 * all. The other classes are plain prompts that only set text and timing.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    class TurnAroundCloseEyes : Condition
    {
        /// <summary>
        /// Text shown after the first phase.
        /// </summary>
        string nextMessage;
        /// <summary>
        /// Set on the first run call; after that the phase clock keeps its start time.
        /// </summary>
        bool once;
        DateTime nextMessTimer;
        int firstMessageLen, secondMessageLen;

        public TurnAroundCloseEyes()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Turn around, sit down, hold hands, and close your eyes";
            nextMessage = "Dude no cheating!";
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            isPhysical = true;
            isCrazy = true;

        }

        public override void init()
        {
            Random rand = new Random(DateTime.Now.Millisecond);
            // Next excludes its upper bound, hence the + 1: the first phase lasts
            // PRE_CONDITION_DURATION to PRE_CONDITION_DURATION_LONGER seconds, both ends included.
            firstMessageLen = rand.Next(PRE_CONDITION_DURATION, PRE_CONDITION_DURATION_LONGER + 1);
            secondMessageLen = rand.Next(PRE_CONDITION_ALT_DURATION_SHORT, PRE_CONDITION_ALT_DURATION + 1);
            // The timer covers both phases, so the second message gets about secondMessageLen
            // seconds.
            timerLength = firstMessageLen + secondMessageLen;
            // Sets the global muteGO flag; nothing in this class clears it.
            GlobalVars.muteGO = true;
        }

        public override bool isValid()
        {
            return true;
        }



        public override bool run()
        {
            // The phase clock starts on the first run call, not in init.
            if (!once)
            {
                once = true;
                nextMessTimer = DateTime.Now;
            }

            // TimeSpan.Seconds is compared with a strict >, so with firstMessageLen 5 the message
            // changes once 6 whole seconds have passed.
            if (DateTime.Now.Subtract(nextMessTimer).Seconds > firstMessageLen)
            {
                screenMessage = nextMessage;
            }

           

            return true;
        }
    }

    class SingHappyBDay : Condition
    {

        public SingHappyBDay() : base() 
        { 
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Sing \"Happy Birthday\"";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
        }

        public override bool isValid()
        {
            return true;
        }

        public override bool run()
        {
            return true;
        }
    }

    class SecretlyCrush : Condition
    {
        DateTime secondMessTimer;
        bool once;
        string altMessage;
        Random rand;
        double chance;

        public SecretlyCrush()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Any player who secretly has a crush on one of the other players, take 1 step forward";
            altMessage = "Now take 3 steps back";
            // The timer always includes the short alt phase, even when the roll keeps the first
            // message up.
            timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION_SHORT;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            once = false;
            over18 = AdultContent.DIRTY;
        }

        public override bool isValid()
        {
            return true;
        }



        public override bool run()
        {

            // The clock and the roll are set once per instance, on the first run call.
            if (!once)
            {
                once = true;
                secondMessTimer = DateTime.Now;
                rand = new Random(DateTime.Now.Millisecond);
                chance = rand.NextDouble();
            }

            // Roughly one time in five, the step-back message replaces the first; otherwise the
            // first message stays for the whole timer.
            if (chance < 0.2)
            {
                // Switches once Seconds exceeds PRE_CONDITION_DURATION, for example at 6 s if that
                // is 5.
                if (DateTime.Now.Subtract(secondMessTimer).Seconds > PRE_CONDITION_DURATION)
                {
                    screenMessage = altMessage;
                }
            }






            return true;
        }
    }

    class PoseLikeSuperHero : Condition
    {
        public PoseLikeSuperHero()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Pose like a super hero";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
        }

        public override bool isValid()
        {
            return true;
        }

        public override bool run()
        {
            return true;
        }
    }

    class PlayDead : Condition
    {
        public PlayDead()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Play dead";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
        }

        public override bool isValid()
        {
            return true;
        }

        public override bool run()
        {
            return true;
        }
    }

    class FeelingLucky : Condition
    {
        DateTime secondMessTimer;
        bool once;
        string altMessage;
        Random rand;
        double chance;

        public FeelingLucky()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Any player who's feeling lucky, take 1 step forward";
            altMessage = "Now take 3 steps back";
            // Same two-phase timing as SecretlyCrush.
            timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION_SHORT;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            once = false;
            isCrazy = true;
        }

        public override bool isValid()
        {
            return true;
        }



        public override bool run()
        {

            if (!once)
            {
                once = true;
                secondMessTimer = DateTime.Now;
                rand = new Random(DateTime.Now.Millisecond);
                chance = rand.NextDouble();
            }

            // The step-back twist appears about 70% of the time here, against 20% in
            // SecretlyCrush.
            if (chance < 0.7)
            {
                if (DateTime.Now.Subtract(secondMessTimer).Seconds > PRE_CONDITION_DURATION)
                {
                    screenMessage = altMessage;
                }
            }
            return true;
        }
    }

    class ActLikePirate : Condition
    {
        public ActLikePirate()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Act like a pirate";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
        }
        public override bool isValid()
        {
            return true;
        }

        public override bool run()
        {
            return true;
        }

    }

    class ActLikeAlligator : Condition
    {
        DateTime secondMessTimer;
        bool once;
        string altMessage;

        public ActLikeAlligator()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Act like an alligator";
            altMessage = "Now act like a crocodile";
            // Uses the longer alt duration, because the second message always appears.
            timerLength = PRE_CONDITION_DURATION + PRE_CONDITION_ALT_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            once = false;
        }

        public override bool isValid()
        {
            return true;
        }



        public override bool run()
        {

            if (!once)
            {
                once = true;
                secondMessTimer = DateTime.Now;
            }

            // No roll: the crocodile text always replaces the first once more than
            // PRE_CONDITION_DURATION whole seconds have passed.
            if (DateTime.Now.Subtract(secondMessTimer).Seconds > PRE_CONDITION_DURATION)
            {
                screenMessage = altMessage;
            }


            return true;
        }
    }

}
