/*
 * The number of backup steps is chosen lazily. Whichever of getScreenMessage or run is called
 * first triggers init, which draws a random step count, builds the message and lengthens the
 * timer. Later calls reuse that count.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Conditions
{
	class BackupCondition : Condition
	{
		Random rand;
		int maxSteps = 7;
		int steps;
		DateTime time;
		bool firstTime;

		public BackupCondition(){
			firstTime = true;
			this.timerLength = 5;
			this.type = ConditionType.BACKUP;
			this.freqType = CondFreq.BACKUP_OFTEN;
			this.ticketCalc();
		}

		public override void init(){
			maxSteps = GlobalVars.getMaxNumStepsBack();
			
			time = DateTime.Now;
			rand = new Random(time.Second + time.Minute*60);
			// Next excludes its upper bound, so the +1 makes maxSteps itself reachable. With the
			// default of 7 the range is 3 to 7.
			steps = rand.Next(3,maxSteps+1);
			screenMessage = "Take " + steps + " steps back";
			firstTime = false;
			// Integer division: 5 steps gives 6 + 2 = 8, and 7 steps gives 6 + 3 = 9.
			this.timerLength = 6 + steps/2;
		}
		public override bool isValid()
		{
			return true;
		}

		public override string getScreenMessage(){
			if(firstTime){
				init();
			}
			return screenMessage;
		}

		public override bool run()
		{
			if(firstTime){
				init();
			}
			screenMessage = "Take " + steps + " steps back";
			return true;
		}
	}
}
