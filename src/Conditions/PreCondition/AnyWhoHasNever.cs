// converted from java to C#
// DUE 4/6/2011
using System;
using BUTTON.States;


namespace BUTTON.Conditions.PreCondition
{
    class AnyWhoHasNever : Condition
    {
        /// <summary>
        /// Created in init and seeded from the current millisecond (0 to 999), so two instances
        /// initialised within the same millisecond draw the same prompt.
        /// </summary>
        Random rand;
        bool once = false;

        /// <summary>
        /// The prompt is not assigned here; it is built in init, so a new combination can be drawn
        /// each time init is called.
        /// </summary>
        public AnyWhoHasNever()
        {
            type = ConditionType.PRE_CONDITION;
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_OFTEN;
            this.ticketCalc();
            this.over18 = AdultContent.SKULL_FUCK;
        }

        /// <summary>
        /// Builds the prompt from two draws. Next(0, 4) picks one of four actions and Next(0, 5)
        /// picks one of five outcomes, which gives 20 combinations. For example, draws of 1 then 3
        /// yield "Any player who has ever wet their bed, hold hands".
        /// </summary>
        public override void init()
        {
            rand = new Random(DateTime.Now.Millisecond);
            int i = rand.Next(0, 4);
            string action = "";
            string execStr = "";
            // Each action ends in a comma and a space, so it joins the outcome text directly.
            if (i == 0) action = "been caught by their mother, ";
            else if (i == 1) action = "wet their bed, ";
            else if (i == 2) action = "had a threesome, ";
            else if (i == 3) action = "gone skinny dipping, ";

            i = rand.Next(0, 5);
            if (i == 0) execStr = "strip an article of clothing";
            else if (i == 1) execStr = "sit down";
            else if (i == 2) execStr = "is out for this round";
            else if (i == 3) execStr = "hold hands";
            else if (i == 4) execStr = "take 2 steps back";

            screenMessage = "Any player who has ever " + action + execStr;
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
            }
            return true;
        }

    }
}
