/*
 * Defines an adult-flagged pre-condition whose instruction names a place picked at random in init;
 * isValid and run do no checks and return true.
 */
using System;

namespace BUTTON.Conditions.PreCondition
{
    class DoneItSomewhere:Condition
    {
        Random rand;
        bool once;

        public DoneItSomewhere()
        {
            this.type = ConditionType.PRE_CONDITION;
            timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_COMMON;
            ticketCalc();
            this.over18 = AdultContent.DIRTY;
        }

        public override void init()
        {
            // Seeded from the current millisecond, so the seed is one of 0 to 999.
            rand = new Random(DateTime.Now.Millisecond);
            // Next excludes its upper bound, so toUse is 0 to 7 and every value matches one branch
            // below, which keeps place non-empty; for example, 3 gives "on a beach".
            int toUse = rand.Next(0, 8);
            String place = "";
            if (toUse == 0)
                place = "on a train";
            else if (toUse == 1)
                place = "on a boat";
            else if (toUse == 2)
                place = "in a forest";
            else if (toUse == 3)
                place = "on a beach";
            else if (toUse == 4)
                place = "at school";
            else if (toUse == 5)
                place = "at work";
            else if (toUse == 6)
                place = "in public";
            else if (toUse == 7)
                place = "in a hottub";

            screenMessage = "All players who have \"done it\" " + place + ", kneel down";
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
