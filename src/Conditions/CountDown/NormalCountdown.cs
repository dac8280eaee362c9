/*
 * Counts 3, 2, 1 over three seconds from the first run call, playing a sound for each number, then
 * shows "Go!" and plays the go sound at full volume. init creates the sounds that run plays, and
 * the first call to run starts the clock.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Conditions.CountDown
{
	class NormalCountdown : Condition
	{
		private int counter;
		private DateTime time;
		private bool firstTime;

		//Sounds
		SoundData sd3;
		SoundData sd2;
		SoundData sd1;
		SoundData sdGO;

		public NormalCountdown(){
			firstTime = true;
			this.counter = 4;
			this.type = ConditionType.COUNTDOWN;
			this.screenMessage = "3";
			this.timerLength = counter;
			this.floatTimerMS = 3000 + GO_DURATION;
			this.freqType = CondFreq.BACKUP_OFTEN;
			this.ticketCalc();
		}

		public override bool isValid()
		{
			return true;
		}

		public override string getScreenMessage(){
			return this.screenMessage;
		}

		public override void init(){
			sd3 = new SoundData(SfxType.COUNTDOWN1);
			sd2 = new SoundData(SfxType.COUNTDOWN2);
			sd1 = new SoundData(SfxType.COUNTDOWN3);
			sdGO = new SoundData(SfxType.COUNTDOWN4);
		}

		public override bool run()
		{
			if(firstTime){
				time = DateTime.Now;
				firstTime = false;
			}
			// The extra 1 ms makes exactly 3000 ms elapsed give -1 and "Go!". For example, 1200 ms
			// elapsed leaves 1799, and 1 + 1799/1000 = 2 is shown.
			int miliSecLeft = 3000 - 1 - (DateTime.Now.Subtract(time).Seconds*1000 + DateTime.Now.Subtract(time).Milliseconds);
			if(miliSecLeft < 0){
				this.screenMessage = "Go!";
				TryPlaying(sdGO, 1f);
			}else if(miliSecLeft/1000 + 1 > 0){
				this.screenMessage = (1 + miliSecLeft/1000).ToString();
				switch (1 + miliSecLeft/1000)
				{
					case 3:
						TryPlaying(sd3, COUNTDOWN_VOLUME);
						break;
					case 2:
						TryPlaying(sd2, COUNTDOWN_VOLUME);
						break;
					case 1:
						TryPlaying(sd1, COUNTDOWN_VOLUME);
						break;
				}
			}
			

			return true;
		}
	}
}
