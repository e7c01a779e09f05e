using NAudio.Wave;
using System.IO.Compression;
using System.Text.Json;
using System.Windows;

namespace BridaVex.commands.BmsDb { 
    /// <summary>
    /// Holds no members, only a public parameterless constructor.
    /// </summary>
    public class Utils {
        public Utils() { }
    }
}
