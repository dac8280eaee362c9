/*
 * Declares game-wide enumerations for controller mode, environment, player slots and state, sound
 * types, menu entries, colours and characters. None of them holds logic, and all members except
 * the SPECTATOR alias take their zero-based position as their value.
 */
namespace BUTTON {
    public enum ControllerMode {
        ONE_CONTROLLER,
        TWO_CONTROLLER,
        MANY_CONTROLLER,
        MEGA_MODE,
        MEGA_MODE_4,
    };

    public enum EnviormentInfo
    {
        NORMAL, CRAZY, LIGHTNING
    };

    public enum LJPlayerIndex
    {
        One, Two, Three, Four, Five, Six, Seven, Eight
    };

    public enum PlayerActive
    {
        INACTIVE, ALIVE, DEAD, SAD, WIN, DIEING,
        /// <summary>
        /// SPECTATOR is an alias with the same value, 0, as INACTIVE, so no comparison can tell the
        /// two apart, and a switch can't have a case for each.
        /// </summary>
        SPECTATOR = INACTIVE
    }    

    public enum SfxType
    {
        /// <summary>
        /// SoundManager.PlaySound(SfxType) plays only BUTTON1–4, COUNTDOWN0–4, JINGLE0–6 and
        /// ROUND_END. WIN, LOSE, UP and DOWN only tag per-player instances, and THUNDER reaches no
        /// case there.
        /// </summary>
        WIN, LOSE, UP, DOWN, THUNDER,
        BUTTON1, BUTTON2, BUTTON3, BUTTON4,
        COUNTDOWN0, COUNTDOWN1, COUNTDOWN2, COUNTDOWN3, COUNTDOWN4,
        JINGLE0, JINGLE1, JINGLE2, JINGLE3, JINGLE4, JINGLE5, JINGLE6,
        ROUND_END
    }

    public enum MenuButton
    {
        CONTROLLERS, MEGA_MODE, SETTINGS, CREDITS
    }

    public enum PlayerColor
    {
        BLUE
    }

    public enum characters
    {
        OCTOPUS, GOAT, CAT, OWL
    }
}
