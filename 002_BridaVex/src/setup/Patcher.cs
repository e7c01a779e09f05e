namespace BridaVex.setup
{
    /// <summary>
    /// "Enable in MP" (Pro): the simulator file it patches and the patch itself are not part of
    /// this source, so the request is refused with a message and nothing is changed.
    /// </summary>
    public static class Patcher
    {
        public static void PatchBmsFile()
        {
            WellaVo.WriteToVaLog("Enabling SkyGuard in multiplayer is not available in this build.", Globals.LogWarning);
            Config.SaySomething("Unable");
        }
    }
}
