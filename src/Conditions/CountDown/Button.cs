/*
 * Spells B, U, T, T, O, N one letter per second over six seconds, playing a countdown sound with
 * each letter, then shows "BUTTON!!!" and plays the go sound at full volume. init creates the
 * sound objects that run passes to TryPlaying. The first call to run starts the clock that every
 * later call measures against.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Conditions.CountDown
{
	class Button : Condition
	{
		private int counter;
		private DateTime time;
		private bool firstTime;

		//Sounds
		SoundData sd6;
		SoundData sd5;
		SoundData sd4;
		SoundData sd3;
		SoundData sd2;
		SoundData sd1;
		SoundData sdGO;

		public Button(){
			firstTime = true;
			this.counter = 7;
			this.type = ConditionType.COUNTDOWN;
			this.screenMessage = "B";
			this.timerLength = counter;
			// Six seconds of letters plus the go display time.
			this.floatTimerMS = 6000 + GO_DURATION;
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
			sd6 = new SoundData(SfxType.COUNTDOWN0);
			sd5 = new SoundData(SfxType.COUNTDOWN1);
			sd4 = new SoundData(SfxType.COUNTDOWN2);
			sd3 = new SoundData(SfxType.COUNTDOWN3);
			sd2 = new SoundData(SfxType.COUNTDOWN3);
			sd1 = new SoundData(SfxType.COUNTDOWN3);
			sdGO = new SoundData(SfxType.COUNTDOWN4);
		}

		public override bool run()
		{
			if(firstTime){
				time = DateTime.Now;
				firstTime = false;
			}
			// Remaining time in a 5999 ms window. For example, 2500 ms elapsed leaves 3499, so 1 +
			// 3499/1000 = 4 selects "T"; 6000 ms elapsed gives -1, which ends the spelling.
			int miliSecLeft = 5999 - (DateTime.Now.Subtract(time).Seconds*1000 + DateTime.Now.Subtract(time).Milliseconds);
			if(miliSecLeft < 0){
				this.screenMessage = "BUTTON!!!";
				TryPlaying(sdGO, 1f);
			}else if(miliSecLeft/1000 + 1 > 0){
				switch (1 + miliSecLeft/1000)
				{
					case 6:
						screenMessage = "B";
						TryPlaying(sd6, COUNTDOWN_VOLUME);
						break;
					case 5:
						screenMessage = "U";
						TryPlaying(sd5, COUNTDOWN_VOLUME);
						break;
					case 4:
						screenMessage = "T";
						TryPlaying(sd4, COUNTDOWN_VOLUME);
						break;
					case 3:
						screenMessage = "   T";
						TryPlaying(sd3, COUNTDOWN_VOLUME);
						break;
					case 2:
						screenMessage = "O";
						TryPlaying(sd2, COUNTDOWN_VOLUME);
						break;
					case 1:
						screenMessage = "N";
						TryPlaying(sd1, COUNTDOWN_VOLUME);
						break;
				}
			}
			

			return true;
		}
	}
}
