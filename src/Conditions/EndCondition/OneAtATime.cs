/*
 * Applies a press-count rule: an alive player whose controller count equals the target wins or
 * dies, checked every frame whatever text is shown. The sentence naming the target is revealed one
 * word per 820 ms, followed by the win/lose word, and then the text is blanked. init sets the
 * target (8 to 15, with WIN at chance 0.4), splits the sentence into words and shows the first.
 * run advances the text on a timer and resets the clock at each step.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System;

namespace BUTTON.Conditions.EndCondition
{
    class OneAtATime : Condition
    {
		Game1 game;
		public int numPresses;
		Random rand;
		DateTime time; 
		public int winLoseNum;
		int TIME_BETWEEN_WORDS = 820;
		String[] array;
		int currentIndex;
		bool done = false;
		public OneAtATime()
        {
			game = GlobalVars.getGame();
			timerLength = END_CONDITION_DURATION;
			type = ConditionType.END_CONDITION;
			freqType = CondFreq.ENDCON_COMMON;
			ticketCalc();
        }

		public override void init() 
		{
			time = DateTime.Now; 
			rand = new Random(DateTime.Now.Second);
			numPresses = rand.Next(8, 16);
			if (rand.NextDouble() < 0.4)
			{
				winLoseNum = WIN;
			}
			else
			{
				winLoseNum = LOSE;
			}
			// The sentence always has seven words, e.g. "Any player whose button is pressed 12
			// times".
			array = ("Any player whose button is pressed " + numPresses + " times").Split(' ');
			screenMessage = array[currentIndex];
			currentIndex++;
		}
		public override bool isValid() { return true; }
		public override string getScreenMessage() { return screenMessage; }
		public override bool run()
        {
			
			bool keepRunning = true;
			int deadCount = 0;
			// Trace for seven words: words 1 to 6 follow at 820 ms steps, and at index 7 the
			// win/lose word appears, about 5.7 s in. Once the index is 8, the next step blanks the
			// text, and done keeps it blank.
			if ( done || ((TIME_BETWEEN_WORDS - DateTime.Now.Subtract(time).TotalMilliseconds < 0) && currentIndex > array.Length))
			{
				screenMessage = " ";
				done = true;
			}
			else
			{
				if ((TIME_BETWEEN_WORDS - DateTime.Now.Subtract(time).TotalMilliseconds < 0) && currentIndex == array.Length)
				{
					screenMessage = GlobalVars.WIN_LOSE_WORDS[winLoseNum] ?? "";
					currentIndex++;
					time = DateTime.Now;
				}
				else
				{
					if (TIME_BETWEEN_WORDS - DateTime.Now.Subtract(time).TotalMilliseconds < 0 && currentIndex < array.Length)
					{
						screenMessage = array[currentIndex];
						currentIndex++;
						time = DateTime.Now;
					}
				}
			}

			for( int i = 0; i < GlobalVars.MAX_PLAYERS; i++ )
			{
				PlayerActive pState = game.getPlayers()[i].getPlayerState();
				if (pState != PlayerActive.ALIVE && pState != PlayerActive.SPECTATOR)
				{
					deadCount++;
				}
				if( game.getPlayers()[i].getController().numTimesPressed() == numPresses && pState == PlayerActive.ALIVE)
				{
					if( winLoseNum == WIN )
					{
						GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.WIN);
					}
					else
					{
						GlobalVars.getGame().getPlayers()[i].setPlayerState(PlayerActive.DIEING);
					}
				}
			}
			if( deadCount == GlobalVars.getGame().numActivePLayers )
			{
				endRoundin = 1;
			}
			return keepRunning;
		}

    }
}
