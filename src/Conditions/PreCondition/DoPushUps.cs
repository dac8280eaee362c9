// converted from java to C#
// DUE 4/6/2011
using System;
using BUTTON.States;


namespace BUTTON.Conditions.PreCondition
{
    class DoPushUps : Condition
    {
        public DoPushUps()
        {
            type = ConditionType.PRE_CONDITION;
            this.timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_OFTEN;
            this.ticketCalc();
            // Together with LieDown, this is one of only two conditions here that set isPhysical.
            isPhysical = true;

        }

        /// <summary>
        /// The count is picked when init runs, from a Random seeded with the current millisecond.
        /// Next(5, 11) excludes its upper bound, so the count is 5 to 10; for example, 7 gives "Do
        /// 7 push-ups".
        /// </summary>
        public override void init()
        {
            Random r = new Random(DateTime.Now.Millisecond);
            int num = r.Next(5, 11);
            screenMessage = "Do " + num + " push-ups";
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
