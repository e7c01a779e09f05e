using BridaVex.commands.sim;
using BridaVex.setup;
using BridaVex.sharedMem;

namespace BridaVex.commands.other
{
    public class Checker
    {
        /// <summary>
        /// Runs the follow-up action for a radio command's checker name; unknown names do nothing.
        /// </summary>
        public static void Check(string checker)
        {
            Sim sim = new Sim();

            switch (checker)
            {
                case "checkRefuelStart":
                    // Reminds the pilot to open the door only when the refuel-ready status is not
                    // set.
                    if (!SharedMem.GetStatus("RefuelRDY"))
                        Config.SaySomething("Open air refueling door");
                    break;
                case "checkRefuelEnd":
                    // With unPrepForRefuel enabled, the simulator routine runs instead of the
                    // spoken reminder, whatever the door state.
                    if (ConfigFile.IsTrue("unPrepForRefuel"))
                        sim.UnPrepForRefuel();
                    else if (SharedMem.GetStatus("RefuelRDY"))
                        Config.SaySomething("Close air refueling door");
                    break;
                case "checkFenceIn":
                    sim.FenceIn();
                    break;
                case "checkFenceOut":
                    sim.FenceOut();
                    break;
                default:
                    return;
            }
        }
    }
}
