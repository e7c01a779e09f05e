namespace BridaVex.commands.icp {
    /// <summary>
    /// Holds TACAN band and mode, field, and the command-steering inversion flag.
    /// </summary>
    public class TilsState {
        public string TacanBand { get; set; }
        public string TacanMode { get; set; }
        public string Field { get; set; }
        public bool IsCmdStrgInverted { get; set; } = false;
    }
}
