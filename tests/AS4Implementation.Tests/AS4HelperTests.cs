/*
 * Exercises the AS4 factory and helper with xUnit, building a fresh factory in the constructor,
 * taking the helper by name and destroying the factory in Dispose. Most tests write a value,
 * either through a Set call or a property on AS4Helper, then read it back with the matching Get
 * call. They check both the returned AS4ServiceStatus and the value that comes back through the
 * ref argument.
 */
using System;
using AS4.Foundation;
using Xunit;

namespace AS4.Implementation.Tests
{
    /// <summary>
    /// One class, since the native proxy stand-in keeps its state per process; each test joins the
    /// helper as the host does and sets up what it reads.
    /// </summary>
    public class AS4HelperTests : IDisposable
    {
        private readonly AS4Factory factory = new AS4Factory();
        private readonly IAS4Helper helper;

        /// <summary>
        /// xUnit builds a new instance of this class for every test, so Initialize and the helper
        /// lookup run once per test.
        /// </summary>
        public AS4HelperTests()
        {
            factory.Initialize();
            helper = (IAS4Helper)factory.GetA4Interface("IAS4Helper");
        }

        /// <summary>
        /// Dispose also runs after the test that has already called Destroy, so a second Destroy
        /// must not throw or that test fails.
        /// </summary>
        public void Dispose()
        {
            factory.Destroy();
        }

        [Fact]
        public void FactoryHandsOutOneHelperByNameAndDestroyEndsTheSession()
        {
            // The lowercase name shows that the lookup ignores case and returns the same helper
            // object rather than a new one.
            Assert.Same(helper, factory.GetA4Interface("ias4helper"));
            Assert.Null(factory.GetA4Interface("IAS4Other"));

            // The helper fetched before Destroy still answers calls afterwards, but it reports
            // STATUS_SERVICE_NOT_RUNNING.
            factory.Destroy();
            bool b = false;
            Assert.Equal(AS4ServiceStatus.STATUS_SERVICE_NOT_RUNNING, helper.GetAdaptiveSleepStatus(ref b));
        }

        [Fact]
        public void AdaptiveSleepSwitchesOnAndOff()
        {
            bool b = false;
            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.SetAdaptiveSleepStatus(true));
            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.GetAdaptiveSleepStatus(ref b));
            Assert.True(b);

            ((AS4Helper)helper).AS4Enabled = false;
            // Setting the AS4Enabled property directly is visible to GetAdaptiveSleepStatus, so
            // the property and the Get call share one value.
            helper.GetAdaptiveSleepStatus(ref b);
            Assert.False(b);
            Assert.False(((AS4Helper)helper).AS4Enabled);
        }

        [Fact]
        public void DynamicHASwitchesOnAndOff()
        {
            bool b = false;
            ((AS4Helper)helper).DynamicHAEnabled = true;
            // DynamicHAEnabled and the Get and Set calls share one value in both directions, as
            // the next two checks show.
            helper.GetDynamicHAStatus(ref b);
            Assert.True(b);

            helper.SetDynamicHAStatus(false);
            Assert.False(((AS4Helper)helper).DynamicHAEnabled);
        }

        [Fact]
        public void HeuristicsLockSwitchesOnAndOff()
        {
            bool b = false;
            helper.SetUserHeuristicsLockStatus(true);
            helper.GetUserHeuristicsLockStatus(ref b);
            Assert.True(b);

            helper.SetUserHeuristicsLockStatus(false);
            helper.GetUserHeuristicsLockStatus(ref b);
            Assert.False(b);
        }

        [Fact]
        public void DeleteHistory()
        {
            // Only the status is checked here. Nothing reads back the effect of the value 42.
            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.DeleteHistory(42));
        }

        [Fact]
        public void TimersKeepS3AndS4Apart()
        {
            // S3 and S4 get different hours, minutes and durations, so if both types shared one
            // slot, a read below would return the other type's values.
            helper.SetAbsoluteTimer(SleepType.S3, new AbsoluteTime { uHour = 22, uMinute = 30 });
            helper.SetAbsoluteTimer(SleepType.S4, new AbsoluteTime { uHour = 6, uMinute = 5 });
            helper.SetRelativeTimer(SleepType.S3, 15);
            helper.SetRelativeTimer(SleepType.S4, 120);

            AbsoluteTime at = new AbsoluteTime();
            uint uDuration = 0;
            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.GetAbsoluteTimer(SleepType.S3, ref at));
            Assert.Equal((22u, 30u), (at.uHour, at.uMinute));
            helper.GetAbsoluteTimer(SleepType.S4, ref at);
            Assert.Equal((6u, 5u), (at.uHour, at.uMinute));
            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.GetRelativeTimer(SleepType.S3, ref uDuration));
            Assert.Equal(15u, uDuration);
            helper.GetRelativeTimer(SleepType.S4, ref uDuration);
            Assert.Equal(120u, uDuration);
        }

        [Fact]
        public void RestoreFactoryDefaultUndoesEarlierSets()
        {
            helper.SetAdaptiveSleepStatus(true);
            helper.SetRelativeTimer(SleepType.S4, 90);
            helper.SetCurrentPowerPlan(PowerPlanFlag.POWERPLAN_HIGH_PERFORMANCE);
            helper.SetStrength(3);

            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.RestoreFactoryDefault());

            // Each variable starts away from its expected default (true, 1, power saver, 0), so a
            // passing assert proves the Get call wrote it. After the restore, adaptive sleep is
            // off, the S4 relative timer is 0, the plan is balanced and strength is 1.
            bool b = true;
            uint uDuration = 1, uStrength = 0;
            PowerPlanFlag plan = PowerPlanFlag.POWERPLAN_POWER_SAVER;
            helper.GetAdaptiveSleepStatus(ref b);
            helper.GetRelativeTimer(SleepType.S4, ref uDuration);
            helper.GetCurrentPowerPlan(ref plan);
            helper.GetStrength(ref uStrength);
            Assert.False(b);
            Assert.Equal(0u, uDuration);
            Assert.Equal(PowerPlanFlag.POWERPLAN_BALANCED, plan);
            Assert.Equal(1u, uStrength);
        }

        [Fact]
        public void PowerPlan()
        {
            PowerPlanFlag plan = PowerPlanFlag.POWERPLAN_BALANCED;
            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.SetCurrentPowerPlan(PowerPlanFlag.POWERPLAN_POWER_SAVER));
            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.GetCurrentPowerPlan(ref plan));
            Assert.Equal(PowerPlanFlag.POWERPLAN_POWER_SAVER, plan);
        }

        [Fact]
        public void Strength()
        {
            uint uStrength = 0;
            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.SetStrength(2));
            Assert.Equal(AS4ServiceStatus.STATUS_OK, helper.GetStrength(ref uStrength));
            Assert.Equal(2u, uStrength);

            ((AS4Helper)helper).AS4Preset = 4;
            Assert.Equal(4u, ((AS4Helper)helper).AS4Preset);
        }

        [Fact]
        public void ServiceFeedback()
        {
            // Starting at 99, which differs from the fallback 0, shows that the call wrote the
            // value. The expected number is AS4_SERVICE_FEEDBACK when that variable is set,
            // otherwise 0, and uint.Parse throws if the variable is not a whole number.
            uint uFeedback = 99;
            Assert.Equal(AS4ServiceStatus.STATUS_OK, ((AS4Helper)helper).GetServiceFeedback(ref uFeedback));
            Assert.Equal(uint.Parse(Environment.GetEnvironmentVariable("AS4_SERVICE_FEEDBACK") ?? "0"), uFeedback);
        }
    }
}
