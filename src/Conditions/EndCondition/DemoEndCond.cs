/*
 * End condition that always passes and only shows text. init sets the screen message,
 * getPastTenseMessage returns a fixed line, and whatRoundValid is set to 3 after ticketCalc.
 */
namespace BUTTON.Conditions.EndCondition
{
	class DemoEndCond : Condition
	{
		private Game1 game;

		public DemoEndCond()
		{
			// The game is read from GlobalVars once, at construction.
			game = GlobalVars.getGame();
			this.timerLength = END_CONDITION_DURATION_SHORT;
			this.type = ConditionType.END_CONDITION;
			this.freqType = CondFreq.ENDCON_OFTEN;
			this.ticketCalc();
			this.whatRoundValid = 3;
		}
		public override void init(){
			this.screenMessage = "First player to buy the full game wins!";
		}
		public override bool isValid()
		{
			return true;
		}
		public override string getScreenMessage(){
			return screenMessage;
		}
		public override string getPastTenseMessage(){
			return "Seriously, think about buying the full game.";
		}
		public override bool run()
		{
			return true;
		}
	}
}
