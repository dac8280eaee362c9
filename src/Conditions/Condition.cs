// converted from java to C#
// DUE 4/6/2011
namespace BUTTON.Conditions
{
    public abstract class Condition
    {
        /// <summary>
        /// Shared tuning values are plain static fields, so any assignment at runtime changes them
        /// for every condition.
        /// </summary>
        public static float COUNTDOWN_VOLUME = 0.6f;

        ////////////////////////////
        // moved from condition manger here to make it more accesable to win conditions
        public static float GO_DURATION = 600;
        /// <summary>
        /// Evaluates to 2100 from GO_DURATION's 600; as a static initializer it runs once, so later
        /// changes to GO_DURATION do not update it.
        /// </summary>
        public static float GO_DURATION_DOUBLE = GO_DURATION * (3.5f);

        /// <summary>
        /// Whole-number durations; JumpUpAndDown and MakeAFunnySound copy PRE_CONDITION_DURATION
        /// into timerLength, which RunCrazyCond compares against elapsed seconds.
        /// </summary>
        public static int PRE_CONDITION_DURATION_SHORT = 5;
        public static int PRE_CONDITION_DURATION = 7;
        public static int PRE_CONDITION_DURATION_LONG = 9;
        public static int PRE_CONDITION_DURATION_LONGER = 12;

        public static int PRE_CONDITION_ALT_DURATION_SHORT = 4;
        public static int PRE_CONDITION_ALT_DURATION = 5;
        public static int PRE_CONDITION_ALT_DURATION_LONG = 7;

        public static int PRE_CONDITION_3RD_DURATION = 3;

        public static int END_CONDITION_DURATION_SHORT = 9;
        public static int END_CONDITION_DURATION = 13;
        public static int END_CONDITION_DURATION_LONG = 16;

        public static int SUB_SEQUENCE_DURATION_SHORT = 6;    // moved from SeqCondition
        public static int SUB_SEQUENCE_DURATION = 10;

        public static int SUB_SEQUENCE_BUFFER_TIME = 1;
        public static int SUB_SEQUENCE_BUFFER_TIME_LONG = 2;

        public static double CHANCE_WIN_END_CONDITION = 0.75;

        // indexes into GlobalVars.WIN_LOSE_WORDS
        protected const int WIN = 0;
        protected const int LOSE = 1;
        //////////////


        public class SoundData
        {
            /// <summary>
            /// Pairs a sound with a played flag so that TryPlaying fires it at most once per
            /// SoundData instance; playing it again needs a new instance or hasBeenPlayed set back
            /// to false.
            /// </summary>
            public SfxType type;
            public bool hasBeenPlayed = false;
            public SoundData(SfxType t)
            {
                type = t;
            }
        }

        /// <summary>
        /// Must be assigned before ticketCalc runs, because ticketCalc reads it to set numTickets.
        /// </summary>
        protected CondFreq freqType;
        protected ConditionType type;
        protected AdultContent over18;
        protected bool isPhysical;    // for count down timing
        protected bool isCrazy;
        protected bool isLie;
        protected int whatRoundValid;
        protected bool isElimination;
        protected string screenMessage = " ";
        /// <summary>
        /// -1 means no time limit: RunCrazyCond skips its timeout check while the limit is -1.
        /// </summary>
        protected int timerLength = -1;
        /// <summary>
        /// -1 means no override; once a condition sets a value here, RunCrazyCond swaps its
        /// countdown for it and restarts its clock once.
        /// </summary>
        protected int endRoundin = -1;
        protected int noRepeat = -1;
        protected float floatTimerMS = -1;
        protected int maxNumPerGame = -1;

        /// <summary>
        /// Fallback weight kept when freqType matches no case in ticketCalc, since the switch has
        /// no default branch.
        /// </summary>
        protected int numTickets = 10;

        protected Condition()
        {
        }

        /// <summary>
        /// RunCrazyCond calls run on every update and ends the round as soon as it returns false;
        /// returning true keeps the round going until the timer expires.
        /// </summary>
        public abstract bool isValid();
        public abstract bool run();

        /// <summary>
        /// function set up members that need to be set up after construction
        /// </summary>
        public virtual void init()
        {
        }

        /// <summary>
        /// Turns the frequency tier into the count that getTickets returns; within each family
        /// higher tiers get more, e.g. PRECON_SUPER_OFTEN gets 80 against 1 for PRECON_SUPER_RARE.
        /// The subclass constructors call it right after setting freqType.
        /// </summary>
        public void ticketCalc()
        {
            switch (freqType)
            {
                //backup conditions
                case CondFreq.BACKUP_SUPER_RARE:
                    {
                        numTickets = 1;
                        break;
                    }
                case CondFreq.BACKUP_RARE:
                    {
                        numTickets = 3;
                        break;
                    }
                case CondFreq.BACKUP_COMMON:
                    {
                        numTickets = 14;
                        break;
                    }
                case CondFreq.BACKUP_OFTEN:
                    {
                        numTickets = 45;
                        break;
                    }
                //end conditions
                case CondFreq.ENDCON_SUPER_RARE:
                    {
                        numTickets = 1;
                        break;
                    }
                case CondFreq.ENDCON_RARE:
                    {
                        numTickets = 1;
                        break;
                    }
                case CondFreq.ENDCON_COMMON:
                    {
                        numTickets = 15;
                        break;
                    }
                case CondFreq.ENDCON_OFTEN:
                    {
                        numTickets = 30;
                        break;
                    }
                //preconditions
                case CondFreq.PRECON_SUPER_RARE:
                    {
                        numTickets = 1;
                        break;
                    }
                case CondFreq.PRECON_RARE:
                    {
                        numTickets = 3;
                        break;
                    }
                case CondFreq.PRECON_COMMON:
                    {
                        numTickets = 20;
                        break;
                    }
                case CondFreq.PRECON_OFTEN:
                    {
                        numTickets = 30;
                        break;
                    }
                   case CondFreq.PRECON_SUPER_OFTEN:
                    {
                        numTickets = 80;
                        break;
                    }
                 //countdown conditions
                case CondFreq.CDOWN_SUPER_RARE:
                    {
                        numTickets = 1;
                        break;
                    }
                case CondFreq.CDOWN_RARE:
                    {
                        numTickets = 1;
                        break;
                    }
                case CondFreq.CDOWN_COMMON:
                    {
                        numTickets = 10;
                        break;
                    }
                case CondFreq.CDOWN_OFTEN:
                    {
                        numTickets = 60;
                        break;
                    }
            }
        }

        public virtual string getScreenMessage()
        {
            return screenMessage;
        }

        /// <summary>
        /// Falls back to the present-tense message unless a subclass overrides it.
        /// </summary>
        public virtual string getPastTenseMessage()
        {
            return screenMessage;
        }

        public virtual int getTimerLength()
        {
            return timerLength;
        }

        public virtual int getTickets()
        {
            return numTickets;
        }

        public virtual ConditionType getConditionType()
        {
            return type;
        }

        public virtual bool getIsElimination()
        {
            return isElimination;
        }

        public virtual int getWhatRoundValid()
        {
            return whatRoundValid;
        }

        public virtual int getEndRoundIn()
        {
            return endRoundin;
        }

        /// <summary>
        /// Does nothing by default; an override decides what gets restored.
        /// </summary>
        public virtual void reset()
        {

        }

        public bool getIsPhysical()
        {
            return isPhysical;
        }

        public bool getIsCrazy()
        {
            return isCrazy;
        }

        public AdultContent getIsAdultContent()
        {
            return over18;
        }

        public CondFreq getCondFreq()
        {
            return this.freqType;
        }

        public float getFloatTimerMS()
        {
            return floatTimerMS;
        }

        /// <summary>
        /// Plays the sound only on the first call for a given SoundData. While GlobalVars.muteGO is
        /// set nothing plays and the flag stays false, so the sound can still play once on a later
        /// call after unmuting.
        /// </summary>
        protected void TryPlaying(SoundData sd, float volume)
        {
            if (!sd.hasBeenPlayed && !GlobalVars.muteGO)
            {
                SoundManager.PlaySound(sd.type, volume);
                sd.hasBeenPlayed = true;
            }
        }
    }
}
