using BUTTON.Conditions;

namespace BUTTON.States
{
    /// <summary>
    /// Holds the option values. physical, crazy and adult are plain public fields, while steps,
    /// music and sound go through setters that also push the value out. The constructor assigns the
    /// defaults directly, so nothing reaches GlobalVars or the sound managers until a setter is
    /// called.
    /// </summary>
    public class Settings
    {
        public int physical;
        public int crazy;
        public AdultContent adult;

        private int numOfSteps;
        private int musicVol;
        private int sfxVol;

        public Settings()
        {
            physical = GlobalVars.PHYSICAL_SETTING_DEFAULT;
            crazy = GlobalVars.CRAZY_SETTING_DEFAULT;
            adult = GlobalVars.ADULT_SETTING_DEFAULT;

            numOfSteps = GlobalVars.NUM_STEPS_SETTING_DEFAULT;
            musicVol = GlobalVars.MUSIC_SETTING_DEFAULT;
            sfxVol = GlobalVars.SOUND_SETTING_DEFAULT;
        }

        public int GetNumSteps() { return numOfSteps; }
        public void SetNumSteps(int setting)
        {
            numOfSteps = setting;
            GlobalVars.setMaxNumStepsBack(numOfSteps);
        }

        public int GetMusic() { return musicVol; }
        public void SetMusic(int setting)
        {
            musicVol = setting;
            // Only 0 means mute: SetMusic(0) turns the strong music mute on, while any other
            // value, such as 5, turns it off and is only stored.
            if (setting == 0)
            {
                GlobalVars.getGame().musicManager.SetMuteStrong(true);
            }
            else
            {
                GlobalVars.getGame().musicManager.SetMuteStrong(false);
            }
        }

        public int GetSound() { return sfxVol; }
        public void SetSound(int setting)
        {
            sfxVol = setting;
            // The same rule applies to sound effects through SoundManager.
            if (setting == 0)
            {
                SoundManager.SetMuteStrong(true);
            }
            else
            {
                SoundManager.SetMuteStrong(false);
            }
        }

    }
}
