using System;
using BridaVex.setup;
using BridaVex.Tests.Campaign;

namespace BridaVex.Tests.Units
{
    /// <summary>
    /// The campaign environment with the simulator's program running, flying at Osan (37.09 N,
    /// 127.03 E, the stand-in's flight data): the plug-in's quick-save key makes it save its own
    /// campaign, which the unit database then reads.
    /// </summary>
    public sealed class UnitsEnv : IDisposable
    {
        public readonly CampaignEnv Campaign = new CampaignEnv();

        public UnitsEnv()
        {
            Campaign.Sim.StartFalcon();
        }

        public void Dispose()
        {
            Campaign.Dispose();
        }
    }
}
