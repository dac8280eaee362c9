
/*
 * Instruction-only pre-conditions. Each constructor sets the on-screen text, the display duration
 * and the frequency category, and some also set an adult-content tag or the crazy flag. isValid
 * always accepts these conditions, and run checks nothing and returns true, so everything they do
 * comes from the fields they set.
 */
namespace BUTTON.Conditions.PreCondition
{
    /// <summary>
    /// Thigh-touching prompt; all it does is in its constructor's field settings.
    /// </summary>
    class TouchThighs : Condition
    {
        public TouchThighs()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Touch the thighs of the players next to you";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_OFTEN;
            // ticketCalc is called after freqType is assigned, the same order every condition here
            // uses.
            ticketCalc();
            // Gets the same adult-content tag as TouchBelly and DanceLikeStripper.
            over18 = AdultContent.SKULL_FUCK;
        }

        public override bool isValid()
        {
            return true;
        }


        /// <summary>
        /// There is nothing to detect, so it always reports that it keeps running.
        /// </summary>
        public override bool run()
        {
            return true;
        }
    }

    /// <summary>
    /// Same shape as TouchThighs, but in the more frequent PRECON_COMMON category.
    /// </summary>
    class TouchBelly : Condition
    {

        public TouchBelly()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Touch the stomach of the player next to you";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            over18 = AdultContent.SKULL_FUCK;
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

    /// <summary>
    /// Uses the shorter pre-condition duration and sets isCrazy; no player movement is checked.
    /// </summary>
    class RunningIsForbidden : Condition
    {
        public RunningIsForbidden()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Running is forbidden this round";
            timerLength = PRE_CONDITION_DURATION_SHORT;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            isCrazy = true;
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

    /// <summary>
    /// Only displays the rule; no input or player state is read.
    /// </summary>
    class NoTouching : Condition
    {
        public NoTouching()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "No touching round";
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

    class Ninja : Condition
    {
        public Ninja()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Pose like a ninja";
            timerLength = PRE_CONDITION_DURATION;
            // One of three classes here in the PRECON_OFTEN category, with TouchThighs and
            // ActLikeMonkey.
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

    /// <summary>
    /// The penalty for losers exists only as text; nothing here records who lost.
    /// </summary>
    class LosersPlayWithEyesClosed : Condition
    {
        public LosersPlayWithEyesClosed()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Any players who lose this round have to play next round with their eyes closed";
            timerLength = PRE_CONDITION_DURATION;
            // The only class here in the PRECON_RARE category.
            freqType = CondFreq.PRECON_RARE;
            ticketCalc();
            // Sets the crazy flag, like RunningIsForbidden.
            isCrazy = true;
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

    /// <summary>
    /// Plain prompt with the standard duration and common frequency.
    /// </summary>
    class HiFiveOtherPlayers : Condition
    {
        public HiFiveOtherPlayers()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Hi-five every other player";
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
    class DanceLikeStripper : Condition
    {
        public DanceLikeStripper(): base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Dance like a stripper";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            // Adult-content tag as in TouchThighs.
            over18 = AdultContent.SKULL_FUCK;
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

    /// <summary>
    /// ActLikeMonkey, ActLikeElephant and ActLikeBunny differ only in their text and frequency
    /// category.
    /// </summary>
    class ActLikeMonkey : Condition
    {
        public ActLikeMonkey()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Act like a monkey";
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

    class ActLikeElephant : Condition
    {
        public ActLikeElephant()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Act like an elephant";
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

    class ActLikeBunny : Condition
    {
        public ActLikeBunny()
            : base()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Act like a bunny";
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

}
