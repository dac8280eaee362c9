/*
 * Runs a 3-2-1 count that ends in "False start!", then a second 3-2-1 that ends in "Go!", nine
 * seconds in all from the first run call. The firstCount flag shifts the first count six seconds
 * earlier. Once that count is over, the flag clears the played flags on the three count sounds so
 * the second count reuses them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Conditions.CountDown
{
	class FalseStart : Condition
	{
		private DateTime time;
		private bool firstTime, firstCount;

		//Sounds
		SoundData sd3;
		SoundData sd2;
		SoundData sd1;
		SoundData sdGO;

		public FalseStart(){
			firstTime = true;
			firstCount = true;
			this.type = ConditionType.COUNTDOWN;
			this.screenMessage = "3";
			this.timerLength = 9;
			this.floatTimerMS = 9000 + GO_DURATION;
			this.freqType = CondFreq.BACKUP_RARE;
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
			int miliSecLeft = 8999 - (DateTime.Now.Subtract(time).Seconds*1000 + DateTime.Now.Subtract(time).Milliseconds);
			if(firstCount){
				// During the first count the remaining time is 2999 minus elapsed, so 1000 ms
				// elapsed shows "2" and 3000 ms gives -1, which shows "False start!".
				miliSecLeft -= 6000;
			}
			// At 6000 ms elapsed the shifted value is -3001, which switches to the second count;
			// that frame changes no message. From then on 6001 ms gives 2998, shown as "3", until
			// 9000 ms gives "Go!".
			if(miliSecLeft < -2999 && firstCount){
				firstCount = false;
				sd1.hasBeenPlayed = false;
				sd2.hasBeenPlayed = false;
				sd3.hasBeenPlayed = false;
			}else
			if(miliSecLeft < 0 && firstCount){
				this.screenMessage = "False start!";
			}else if(miliSecLeft < 0 && !firstCount){
				this.screenMessage = "Go!";
				TryPlaying(sdGO, 1f);
			}else{

				if(miliSecLeft/1000 + 1 > 0){
					this.screenMessage = (1 + miliSecLeft/1000).ToString();
				}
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
