/*
 * Ends a round by turning button presses into outcomes. init picks once whether a press wins or
 * loses, and run, called repeatedly, applies that outcome to each ALIVE player the first time
 * their controller reports exactly one press. playerHasPressed keeps a player from being handled
 * twice, and reset clears it. run sets endRoundin to 1 once the count of players neither ALIVE nor
 * INACTIVE matches numActivePLayers.
 */
using System;


namespace BUTTON.Conditions.EndCondition
{
	class GenAnyButton : Condition
	{
		private Game1 game;
		private Random rand;
		private bool[] playerHasPressed;
		private int winLoseNum;

		public GenAnyButton()
		{
			game = GlobalVars.getGame();
			this.timerLength = END_CONDITION_DURATION;
			this.type = ConditionType.END_CONDITION;
			this.freqType = CondFreq.ENDCON_COMMON;
			this.ticketCalc();
			playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
			for(int a = 0; a < GlobalVars.MAX_PLAYERS; a++){
				playerHasPressed[a] = false;
			}
		}
		public override void reset(){
			playerHasPressed = new bool[GlobalVars.MAX_PLAYERS];
			for(int a = 0; a < GlobalVars.MAX_PLAYERS; a++){
				playerHasPressed[a] = false;
			}
		}
		public override void init(){
			// Seeded from the clock's millisecond part, so the seed is always 0 to 999.
			rand = new Random(DateTime.Now.Millisecond);
			// About one init in ten picks WIN; the rest pick LOSE.
			if(rand.NextDouble() < .10){//.1
				winLoseNum = WIN; //Make them win
			}else{
				winLoseNum = LOSE; //Make them lose
			}
			this.screenMessage = "Any player whose button is pressed " + GlobalVars.WIN_LOSE_WORDS[winLoseNum];
		}
		public override bool isValid()
		{
			return true;
		}

		public override string getPastTenseMessage(){
			return "Any player whose button was pressed " + GlobalVars.WIN_LOSE_WORDS_PAST_TENSE[winLoseNum];
		}

		public override string getScreenMessage(){
			return this.screenMessage;
		}

		public override bool run()
		{
			bool rv = true;
			int numAlive = 0;
			
			for(int a = 0; a < GlobalVars.MAX_PLAYERS; a++){
				// The state is read before any change below, so a player set to WIN or DIEING here
				// is first counted on the next run call.
				PlayerActive state = game.getPlayers()[a].getPlayerState();
				if(state != PlayerActive.ALIVE && state != PlayerActive.INACTIVE){
					numAlive++;
				}
				if(game.getPlayers()[a].getController().numTimesPressed() == 1
				   		&& (state == PlayerActive.ALIVE) && !playerHasPressed[a]){
					if(winLoseNum == WIN){
						GlobalVars.getGame().getPlayers()[a].setPlayerState(PlayerActive.WIN);
					}else{
						GlobalVars.getGame().getPlayers()[a].setPlayerState(PlayerActive.DIEING);
					}
					playerHasPressed[a] = true;
				}
			}
			if(numAlive == GlobalVars.getGame().numActivePLayers){
				endRoundin = 1;
			}

			return rv;
		}
	}
}
