// converted from java to C#
// DUE 4/6/2011

namespace BUTTON.Conditions.EndCondition
{
    abstract class SeqCondition : Condition
    {
        public static int RAPIDLY = 950; // fudge factor to compinste for com output speed

        /// <summary>
        /// default constructor
        /// </summary>
        protected SeqCondition()
        {

        }

        public abstract override bool isValid();
        public abstract override bool run();

    }
}
