/*
 * Adds to the configuration form a shared program count of 6 and the names of its chaff and flare
 * salvo and burst text boxes.
 */
using System.Windows.Forms;
using BridaVex;
using System.Collections.Generic;

namespace BridaVex.setup.Forms {
    public partial class ConfigurationForm : Form{
        public static int MaxProg = 6;
        public static List<string> CmdsTextBoxName = new List<string> { "cmdsChaffSalvoIntv", "cmdsChaffSalvoQty", "cmdsChaffBurstIntv", "cmdsChaffBurstQty", "cmdsFlareSalvoIntv", "cmdsFlareSalvoQty", "cmdsFlareBurstIntv", "cmdsFlareBurstQty" };
    }
}
