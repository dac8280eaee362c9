/*
 * Defines a pre-condition, flagged as crazy, that switches play into slow motion. init sets the
 * global slow-mo flag and puts both sound effects and music into slow-mo mode, while isValid and
 * run just return true.
 */
namespace BUTTON.Conditions.PreCondition
{
    class SlowMo:Condition  // Everyone should act as if their movements were in slow motion while round in play
    {
        public SlowMo()
        {
            this.type = ConditionType.PRE_CONDITION;
            this.screenMessage = "Slow-mo round";
            timerLength = PRE_CONDITION_DURATION;
            this.freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
            // whatRoundValid is set to 3 here, unlike the other pre-conditions in this document.
            this.whatRoundValid = 3;
            this.isCrazy = true;
        }

        public override bool isValid()
        {
            return true;
        }
        public override void init()
        {
            GlobalVars.setIsSlowMoRound(true);
            SoundManager.SetSlowMo(true);
            GlobalVars.getGame().musicManager.SetSlowMo(true);
        }
        public override bool run()
        {
            return true;
        }
    }
}
