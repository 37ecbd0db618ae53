/*
 * Wraps a native proxy library in managed calls. Each public method passes its arguments straight
 * to one imported native function and returns the AS4ServiceStatus it reports. Values are read
 * back through ref parameters that the native side fills in. The properties are built on those
 * methods, drop the status, and return whatever the ref variable holds, so a failed read yields
 * the value it started with. AS4Factory calls Initialize and UnInitialize from its own Initialize
 * and Destroy.
 */
using AS4.Foundation;
using System.Runtime.InteropServices;

namespace AS4.Implementation
{
    public class AS4Helper : IAS4Helper
    {
        /// <summary>
        /// Every import names the same DLL with CharSet.Unicode, and the status enum comes back as
        /// the return value of each call.
        /// </summary>
        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus InitializeAS4Service();

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus UnInitializeAS4Service();

        /// <summary>
        /// A ref bool is marshaled by pointer, by default as a 4-byte Win32 BOOL, so the native
        /// side writes the current state straight into the caller's variable.
        /// </summary>
        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus GetAS4FeatureStatus(ref bool bEnable);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus SetAS4FeatureStatus(bool bEnable);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus GetDynamicHAStatusNative(ref bool bEnable);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus SetDynamicHAStatusNative(bool bEnable);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus GetUserHeuristicsLockStatusNative(ref bool bLock);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus SetUserHeuristicsLockStatusNative(bool bLock);
        
        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus DeleteHistoryNative(uint ulSessionId);
       
        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus GetAbsoluteTimerNative(SleepType st, ref AbsoluteTime at);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus SetAbsoluteTimerNative(SleepType st, AbsoluteTime at);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus GetRelativeTimerNative(SleepType st, ref uint uDuration);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus SetRelativeTimerNative(SleepType st, uint uDuration);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus RestoreFactoryDefaultNative();

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus GetCurrentPowerPlanNative(ref PowerPlanFlag pPowerPlanFlag);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus SetCurrentPowerPlanNative(PowerPlanFlag powerPlanFlag);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus GetStrengthNative(ref uint uStrength);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus SetStrengthNative(uint uStrength);

        [DllImport("AS4.NativeProxy.dll", CharSet = CharSet.Unicode)]
        private static extern AS4ServiceStatus GetServiceFeedbackNative(ref uint uFeedback);


        /// <summary>
        /// The status from the read is dropped, and bEnable starts false, so a failed read reports
        /// the feature as off; the setter ignores its result as well.
        /// </summary>
        public bool AS4Enabled
        {
            get
            {
                bool bEnable = false;
                GetAdaptiveSleepStatus(ref bEnable);
                return bEnable;
            }

            set
            {
                SetAdaptiveSleepStatus(value);
            }
        }

        /// <summary>
        /// Reads through GetDynamicHAStatus and writes through SetDynamicHAStatus; like AS4Enabled,
        /// it ignores the returned status, so a failed read comes back as false.
        /// </summary>
        public bool DynamicHAEnabled
        {
            get
            {
                bool bEnable = false;
                GetDynamicHAStatus(ref bEnable);
                return bEnable;
            }

            set
            {
                SetDynamicHAStatus(value);
            }
        }

        /// <summary>
        /// Reads and writes go through GetStrength and SetStrength, the same native pair the public
        /// methods use.
        /// </summary>
        public uint AS4Preset
        {
            get
            {
                // This starts at 1, so a failed native read makes AS4Preset return 1 rather than
                // 0.
                uint uStrength = 1;
                GetStrength(ref uStrength);
                return uStrength;
            }

            set
            {
                SetStrength(value);
            }
        }

        /// <summary>
        /// This is read-only because only a getter for feedback is imported.
        /// </summary>
        public uint AS4ServiceFeedback
        {
            get
            {
                // This starts at 0 and comes back unchanged if the native read fails.
                uint uFeedback = 0;
                GetServiceFeedback(ref uFeedback);
                return uFeedback;
            }
        }

        /// <summary>
        /// The native status is returned as is, but AS4Factory.Initialize ignores it.
        /// </summary>
        public AS4ServiceStatus Initialize()
        {
            return InitializeAS4Service();
        }

        /// <summary>
        /// AS4Factory.Destroy ignores this status as well.
        /// </summary>
        public AS4ServiceStatus UnInitialize()
        {
            return UnInitializeAS4Service();
        }

        /// <summary>
        /// This is the method behind the AS4Enabled getter, even though its native counterpart has
        /// a different name.
        /// </summary>
        public AS4ServiceStatus GetAdaptiveSleepStatus(ref bool bEnable)
        {
            return GetAS4FeatureStatus(ref bEnable);
        }

        public AS4ServiceStatus SetAdaptiveSleepStatus(bool bEnable)
        {
            return SetAS4FeatureStatus(bEnable);
        }

        public AS4ServiceStatus GetDynamicHAStatus(ref bool bEnable)
        {
            return GetDynamicHAStatusNative(ref bEnable);
        }

        public AS4ServiceStatus SetDynamicHAStatus(bool bEnable)
        {
            return SetDynamicHAStatusNative(bEnable);
        }

        /// <summary>
        /// The lock state has no property wrapper, so callers must use this pair and check the
        /// status themselves.
        /// </summary>
        public AS4ServiceStatus GetUserHeuristicsLockStatus(ref bool bLock)
        {
            return GetUserHeuristicsLockStatusNative(ref bLock);
        }

        public AS4ServiceStatus SetUserHeuristicsLockStatus(bool bLock)
        {
            return SetUserHeuristicsLockStatusNative(bLock);
        }

        /// <summary>
        /// The session id passes through unchanged as a 32-bit unsigned value.
        /// </summary>
        public AS4ServiceStatus DeleteHistory(uint ulSessionId)
        {
            return DeleteHistoryNative(ulSessionId);
        }

        public AS4ServiceStatus GetAbsoluteTimer(SleepType st, ref AbsoluteTime at)
        {
            return GetAbsoluteTimerNative(st, ref at);
        }

        public AS4ServiceStatus SetAbsoluteTimer(SleepType st, AbsoluteTime at)
        {
            return SetAbsoluteTimerNative(st, at);
        }

        /// <summary>
        /// The duration travels as a uint in both directions, and the getter overwrites uDuration
        /// in place.
        /// </summary>
        public AS4ServiceStatus GetRelativeTimer(SleepType st, ref uint uDuration)
        {
            return GetRelativeTimerNative(st, ref uDuration);
        }

        public AS4ServiceStatus SetRelativeTimer(SleepType st, uint uDuration)
        {
            return SetRelativeTimerNative(st, uDuration);
        }

        /// <summary>
        /// It takes no arguments and returns only the native status, and since the class holds no
        /// fields, there is no managed state to reset.
        /// </summary>
        public AS4ServiceStatus RestoreFactoryDefault()
        {
            return RestoreFactoryDefaultNative();
        }

        /// <summary>
        /// PowerPlanFlag crosses as its underlying enum value, by pointer for the getter and by
        /// value for the setter.
        /// </summary>
        public AS4ServiceStatus GetCurrentPowerPlan(ref PowerPlanFlag pPowerPlanFlag)
        {
            return GetCurrentPowerPlanNative(ref pPowerPlanFlag);
        }

        public AS4ServiceStatus SetCurrentPowerPlan(PowerPlanFlag powerPlanFlag)
        {
            return SetCurrentPowerPlanNative(powerPlanFlag);
        }

        public AS4ServiceStatus GetStrength(ref uint uStrength)
        {
            return GetStrengthNative(ref uStrength);
        }

        public AS4ServiceStatus SetStrength(uint uStrength)
        {
            return SetStrengthNative(uStrength);
        }

        public AS4ServiceStatus GetServiceFeedback(ref uint uFeedback)
        {
            return GetServiceFeedbackNative(ref uFeedback);
        }
    }


}
