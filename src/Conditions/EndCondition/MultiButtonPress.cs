/*
 * Ends the round by press count. init picks a target from 5 to 15 and whether reaching it wins or
 * loses. run, called each frame, sets each alive player whose controller count equals the target
 * to WIN or DIEING. The round ends once the players who are neither ALIVE nor SPECTATOR number
 * numActivePLayers.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework;

namespace BUTTON.Conditions.EndCondition
{
class MultiButtonPress : Condition
{
		Game1 game;
		int numPresses;
		Random rand;
		int winLoseNum;

	public MultiButtonPress():base()
	{
		game = GlobalVars.getGame();
		timerLength = END_CONDITION_DURATION;
		type = ConditionType.END_CONDITION;
		freqType = CondFreq.ENDCON_OFTEN;
		ticketCalc();
	}

	public override void init() 
	{
		rand = new Random(DateTime.Now.Second);
		numPresses = rand.Next(5, 16);
		// WIN comes with probability CHANCE_WIN_END_CONDITION, otherwise LOSE; the same index also
		// picks the wording of both messages.
		if (rand.NextDouble() < CHANCE_WIN_END_CONDITION)
		{
			winLoseNum = WIN;
		}
		else
		{
			winLoseNum = LOSE;
		}
		screenMessage = "Any player whose button is pressed " + numPresses + " times " + GlobalVars.WIN_LOSE_WORDS[winLoseNum];
	}

	public override bool isValid(){ return true; }
		public override string getPastTenseMessage() { return "Any player whose button was pressed " + numPresses + " times " + GlobalVars.WIN_LOSE_WORDS_PAST_TENSE[winLoseNum]; }
	public override string getScreenMessage() { return screenMessage; }
	public override bool run()
	{
		bool keepRunning = true;
		int deadCount = 0;

		for( int i = 0; i < GlobalVars.MAX_PLAYERS; i++ )
		{
			PlayerActive pState = game.getPlayers()[i].getPlayerState();
			// Each state is read before this frame's change, so a player switched here counts as
			// out only on the next call.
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
