/*
 * A physical pre-condition whose spin count is chosen when init runs. The constructor therefore
 * leaves the message unset, and isValid and run only return true.
 */
using System;
using Microsoft.Xna.Framework;
namespace BUTTON.Conditions.PreCondition
{
    class LookUpSpinAround : Condition
    {
        public LookUpSpinAround()
        {
            type = ConditionType.PRE_CONDITION;
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_RARE;
            ticketCalc();
            isPhysical = true;
        }
        public override void init()
        {
            Random rand = new Random(DateTime.Now.Millisecond);
            // The upper bound of Next is exclusive, so the count is 3 to 6.
            int spinTimes = rand.Next(3, 7);
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Look upwards and spin around " + spinTimes + " times";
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
