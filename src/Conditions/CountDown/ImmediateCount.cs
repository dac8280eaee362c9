/*
 * Shows "Go!" straight away with no count. init sets the message and creates the sound. run plays
 * the go sound only on its first call and keeps the message "Go!" on every call.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Conditions.CountDown
{
	class ImmediateCount : Condition
	{
		private bool firstTime;

		//Sounds

		SoundData sdGO;

		public ImmediateCount(){
			firstTime = true;
			this.type = ConditionType.COUNTDOWN;
			this.timerLength = 1;
			// The float timer lasts only the go display time.
			this.floatTimerMS = GO_DURATION;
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
			this.screenMessage = "Go!";
			
			sdGO = new SoundData(SfxType.COUNTDOWN4);
		}

		public override bool run()
		{
			if(firstTime){
				TryPlaying(sdGO, 1f);
				firstTime = false;
			}
			this.screenMessage = "Go!";
			return true;
		}
	}
}
