/*
 * Announces a silent round. In init, it mutes sound effects and music with the weak mute and stops
 * the current music.
 */
namespace BUTTON.Conditions.PreCondition
{
    class Silent : Condition
    {
        public Silent()
        {
            type = ConditionType.PRE_CONDITION;
            screenMessage = "Shhhh!! Silent round";
            timerLength = PRE_CONDITION_DURATION;
            freqType = CondFreq.PRECON_OFTEN;
            ticketCalc();
            whatRoundValid = 3;
        }

        public override bool isValid() { return true; }

        public override void init()
        {
            // Uses SetMuteWeak, which is separate from the SetMuteStrong calls that Settings makes
            // from the volume options.
            SoundManager.SetMuteWeak(true);
            GlobalVars.getGame().musicManager.SetMuteWeak(true);
            GlobalVars.getGame().musicManager.Stop();
        }

        public override bool run()
        {
            return true;
        }
    }
}
