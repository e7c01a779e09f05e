// Stand-in for the simulator's shared-memory reader library. The simulator's shared memory is, here,
// a JSON file (the simulator stand-in's flight data) named by the environment variable
// BRIDAVEX_FLIGHTDATA; when it is unset or the file is missing, there is no shared memory (null).
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace DraroNoSharedMem
{
    public sealed class Reader : IDisposable
    {
        public const string FileVariable = "BRIDAVEX_FLIGHTDATA";

        /// <summary>
        /// Bit fields and string ids may be written as numbers or as member names ("OnGround, NoseGearDown").
        /// </summary>
        public FlightData GetCurrentData()
        {
            string path = Environment.GetEnvironmentVariable(FileVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            var json = JObject.Parse(File.ReadAllText(path));
            FlagsToNumber(json, "lightBits", typeof(Headers.LightBits));
            FlagsToNumber(json, "lightBits2", typeof(Headers.LightBits2));
            FlagsToNumber(json, "lightBits3", typeof(Headers.LightBits3));
            FlagsToNumber(json, "hsiBits", typeof(Headers.HsiBits));
            if (json["StringData"]?["data"] is JArray entries)
            {
                foreach (JObject entry in entries) FlagsToNumber(entry, "strId", typeof(Headers.StringIdentifier));
            }
            var data = json.ToObject<FlightData>();
            data.leftMFD = Pad(data.leftMFD);
            data.rightMFD = Pad(data.rightMFD);
            return data;
        }

        private static void FlagsToNumber(JObject json, string name, Type flags)
        {
            if (json[name]?.Type == JTokenType.String)
            {
                string names = (string)json[name];
                json[name] = names == "" ? 0 : Convert.ToUInt32(Enum.Parse(flags, names));
            }
        }

        /// <summary>The simulator always gives 20 side-button labels per display.</summary>
        private static FlightData.OptionSelectButtonLabel[] Pad(FlightData.OptionSelectButtonLabel[] labels)
        {
            var all = new FlightData.OptionSelectButtonLabel[20];
            for (int i = 0; i < all.Length; i++)
            {
                all[i] = labels != null && i < labels.Length && labels[i] != null ? labels[i] : new FlightData.OptionSelectButtonLabel();
            }
            return all;
        }

        public void Dispose()
        {
        }
    }
}
