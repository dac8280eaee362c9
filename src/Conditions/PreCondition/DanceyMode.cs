/*
 * Runs a dance round. init records a start time, shuffles the instruction messages, puts "Dancy
 * round!" first and starts the dance music. Each run call then shows the next message once its
 * millisecond threshold in times has passed. init must come before run, because RandomizeStrings
 * needs the Random that init creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
namespace BUTTON.Conditions.PreCondition
{
    class DanceyMode : Condition
    {
        DateTime time;
        /// <summary>
        /// Milliseconds after init at which each message appears. After the first at 2000, the
        /// thresholds are about 1765 ms apart, and only nine of the fifteen shuffled messages are
        /// ever shown.
        /// </summary>
        int[] times = {2000,5529,7294,9059,10824,12588,14353,16118,17882};
        Random rand;

       public string[] POSSIBLE_MSGS = {
                                           
                                        "Catch the apples","Strike a pose","Wave your hands","Shake that ass","Close your eyes",
                                        "Spin around","Turn around","Spin your arms","Twist your legs","Cross your legs",
                                        "Cross your arms","Speak the word","Robot dance","Touch your toes","Avoid the floor"
                                       };
        string[] msgs = new string[15];
        int currentIndex;
        public DanceyMode()
        {
            timerLength = PRE_CONDITION_DURATION_LONGER;
            type = ConditionType.PRE_CONDITION;
            screenMessage = "??";
            floatTimerMS = (float)19.647 * 1000;
            whatRoundValid = 3;
            freqType = CondFreq.PRECON_SUPER_OFTEN;
            ticketCalc();
            isCrazy = true;
        }
        public override bool isValid()
        {
            return true;
        }
        public override void init()
        {
            time = DateTime.Now;
            rand = new Random(DateTime.Now.Millisecond);
            msgs = RandomizeStrings(POSSIBLE_MSGS);
            msgs[0] = "Dancy round!";
            GlobalVars.getGame().musicManager.PlayDancy();
            
        }

        /// <summary>
        /// Tags each string with a rand.Next() key, sorts by that key and copies the values into a
        /// new array of the same length, so the input array is left untouched. Strings with equal
        /// keys keep their input order.
        /// </summary>
        public string[] RandomizeStrings(string[] arr)
        {
            List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
            // Add all strings from array
            // Add new random int each time
            foreach (string s in arr)
            {
                list.Add(new KeyValuePair<int, string>(rand.Next(), s));
            }
            // Sort the list by the random number
            var sorted = from item in list
                         orderby item.Key
                         select item;
            // Allocate new string array
            string[] result = new string[arr.Length];
            // Copy values to array
            int index = 0;
            foreach (KeyValuePair<int, string> pair in sorted)
            {
                result[index] = pair.Value;
                index++;
            }
            // Return copied array
            return result;
        }
        
        public override bool run()
        {
            if(currentIndex >= times.Length)
            {
                screenMessage = msgs[8];
                return true;
            }
            // Elapsed time is the Seconds part times 1000 plus the Milliseconds part of the time
            // since init. For example, 6000 ms elapsed with currentIndex 1 gives 5529 - 6000 =
            // -471, so msgs[1] shows and the index moves to 2. At most one step happens per call.
            int timeLeft = times[currentIndex] - ((DateTime.Now.Subtract(time).Seconds * 1000)+(DateTime.Now.Subtract(time).Milliseconds));
            if(timeLeft < 0 && currentIndex< 10)
            {
                screenMessage = msgs[currentIndex];
                ++currentIndex;
            }
            return true;
        }
    }
}
