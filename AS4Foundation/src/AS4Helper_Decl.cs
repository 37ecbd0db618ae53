/*
 * Declares status codes, sleep and power-plan selectors, a time-of-day struct, and an interface
 * whose members all return an AS4ServiceStatus, passing read values back through ref parameters
 * and taking written values by value.
 */
namespace AS4.Foundation {
    public enum SleepType
    {
        S3 = 0,
        /// <summary>
        /// Implicitly 1, one past S3; reordering these members changes their numeric values.
        /// </summary>
        S4
    }

    public enum AS4ServiceStatus
    {
        STATUS_OK = 0,
        STATUS_FAILED = 1,
        STATUS_SERVICE_NOT_RUNNING = 2,
        /// <summary>
        /// Every value is explicit, and only STATUS_OK is zero.
        /// </summary>
        STATUS_ACPIDRIVER_NOT_EXISTING = 3
    }

    public enum PowerPlanFlag
    {
        POWERPLAN_BALANCED = 0,
        /// <summary>
        /// Implicitly 1, with the next member 2; the trailing comma adds no member.
        /// </summary>
        POWERPLAN_POWER_SAVER,
        POWERPLAN_HIGH_PERFORMANCE,
    }

    /// <summary>
    /// The time of day a sleep timer is set to; the native side fills or copies it as is.
    /// </summary>
    public struct AbsoluteTime
    {
        public uint uHour;
        public uint uMinute;
    }

    public interface IAS4Helper
    {
        AS4ServiceStatus Initialize();
        AS4ServiceStatus UnInitialize();

        /// <summary>
        /// The value comes back through the ref argument while the return carries the status, as
        /// with every Get member here.
        /// </summary>
        AS4ServiceStatus GetAdaptiveSleepStatus(ref bool bEnable);
        AS4ServiceStatus SetAdaptiveSleepStatus(bool bEnable);

        AS4ServiceStatus GetDynamicHAStatus(ref bool bEnable);
        AS4ServiceStatus SetDynamicHAStatus(bool bEnable);

        AS4ServiceStatus GetUserHeuristicsLockStatus(ref bool bLock);
        AS4ServiceStatus SetUserHeuristicsLockStatus(bool bLock);

        AS4ServiceStatus DeleteHistory(uint ulSessionId);

        /// <summary>
        /// The SleepType picks which of the two sleep states the time applies to.
        /// </summary>
        AS4ServiceStatus GetAbsoluteTimer(SleepType st, ref AbsoluteTime at);

        AS4ServiceStatus SetAbsoluteTimer(SleepType st, AbsoluteTime at);

        /// <summary>
        /// Relative timers use a plain uint duration rather than an AbsoluteTime.
        /// </summary>
        AS4ServiceStatus GetRelativeTimer(SleepType st, ref uint uDuration);

        AS4ServiceStatus SetRelativeTimer(SleepType st, uint uDuration);

        AS4ServiceStatus RestoreFactoryDefault();

        AS4ServiceStatus GetCurrentPowerPlan(ref PowerPlanFlag pPowerPlanFlag);
        AS4ServiceStatus SetCurrentPowerPlan(PowerPlanFlag powerPlanFlag);

        AS4ServiceStatus GetStrength(ref uint uStrength);
        AS4ServiceStatus SetStrength(uint uStrength);

    }


}
