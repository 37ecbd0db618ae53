using AS4.Foundation;
using AS4.Implementation;
using PRIRETIA.ACE.CLI.Foundation.A4;
using System;

namespace AS4.Examples
{
    /// <summary>
    /// Does the host's part: loads the factory, switches adaptive sleep on and prints what the
    /// helper reads back, each value with the status of its call.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            IA4Factory factory = new AS4Factory();
            factory.Initialize();
            IAS4Helper helper = (IAS4Helper)factory.GetA4Interface("IAS4Helper");

            Console.WriteLine("set adaptive sleep on: " + helper.SetAdaptiveSleepStatus(true));

            bool bEnable = false;
            Console.WriteLine("adaptive sleep: " + helper.GetAdaptiveSleepStatus(ref bEnable) + " " + bEnable);

            bool bDynamicHA = false;
            Console.WriteLine("dynamic HA: " + helper.GetDynamicHAStatus(ref bDynamicHA) + " " + bDynamicHA);

            uint uStrength = 0;
            Console.WriteLine("strength: " + helper.GetStrength(ref uStrength) + " " + uStrength);

            PowerPlanFlag powerPlan = PowerPlanFlag.POWERPLAN_BALANCED;
            Console.WriteLine("power plan: " + helper.GetCurrentPowerPlan(ref powerPlan) + " " + powerPlan);

            uint uFeedback = 0;
            Console.WriteLine("service feedback: " + ((AS4Helper)helper).GetServiceFeedback(ref uFeedback) + " " + uFeedback);

            factory.Destroy();
        }
    }
}
