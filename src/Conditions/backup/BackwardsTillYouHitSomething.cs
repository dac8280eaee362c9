using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;

namespace BUTTON.Conditions.backup
{
    /// <summary>
    /// This condition has the players walk backwards until they hit something
    /// </summary>
    class BackwardsTillYouHitSomething : Condition
    {
        /// <summary>
        /// A random number generator seeded from the current time.
        /// </summary>
        private Random rand;

        private DateTime time;

        private bool firstTime;

        /// <summary>
        /// Setup here only sets the type, rarity and tickets. Random and message setup wait for the
        /// first getScreenMessage or run call.
        /// </summary>
        public BackwardsTillYouHitSomething()
        {
            firstTime = true;
            timerLength = 10;
            type = ConditionType.BACKUP;

            freqType = CondFreq.BACKUP_RARE;

            ticketCalc();
        }

        //Initializes variables inside the BackwardsTillYouHitSomething class
        public override void init()
        {
            time = DateTime.Now;
            // The seed is the seconds into the current hour, 0 to 3599. Example: 12:05:30 gives 30
            // + 5 * 60 = 330.
            rand = new Random((time.Second + (time.Minute * 60)));

            screenMessage = "Walk backwards until you hit something";
            // Clearing the flag makes init run at most once per instance.
            firstTime = false;
        }

        //Returns if a condition is valid or not.  If Valid = it can be used by the ConditionManager, else = not
        public override bool isValid()
        {
            return true;
        }

        //Passes the String of words to draw to the screen.
        public override String getScreenMessage()
        {
            if (firstTime)
            {
                init();
            }

            return screenMessage;
        }

        //Initializes the condition if needed; it is always complete.
        public override bool run()
        {
            if (firstTime)
            {
                init();
            }
            // Always complete, so the round moves on after the first call.
            return true;
        }
    }
}
