/*
 * Declares three enumerations for the conditions code. None sets explicit values, so each member's
 * value is its zero-based position in its list.
 */
namespace BUTTON.Conditions {
    public enum AdultContent
    {
        CLEAN,
        DIRTY,
        SKULL_FUCK
    }

    /// <summary>
    /// Seventeen members in four prefixed groups, numbered 0 to 16 in order; only the PRECON group
    /// has a SUPER_OFTEN member.
    /// </summary>
    public enum CondFreq
    {
        BACKUP_SUPER_RARE,
        BACKUP_RARE,
        BACKUP_COMMON,
        BACKUP_OFTEN,
        PRECON_SUPER_RARE,
        PRECON_RARE,
        PRECON_COMMON,
        PRECON_OFTEN,
        PRECON_SUPER_OFTEN,
        ENDCON_SUPER_RARE,
        ENDCON_RARE,
        ENDCON_COMMON,
        ENDCON_OFTEN,
        CDOWN_SUPER_RARE,
        CDOWN_RARE,
        CDOWN_COMMON,
        CDOWN_OFTEN
    }

    /// <summary>
    /// MID_CONDITION sits between COUNTDOWN and END_CONDITION, so its value is 3.
    /// </summary>
    public enum ConditionType
    {
        BACKUP,
        PRE_CONDITION,
        COUNTDOWN,
        MID_CONDITION, 
        END_CONDITION
    }
}
