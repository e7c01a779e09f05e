/*
 * Describes one threat by its spoken phrase, display name and maximum range, which defaults to
 * 100.
 */
namespace BridaVex.BmsDb
{
    public class Threat
    {
        public string VaName = "";
        public string Name = "";
        public double MaxRange = 100;

        public Threat(){}

        public Threat(string vaName, string name, double maxRange)
        {
            VaName = vaName;
            Name = name;
            MaxRange = maxRange;
        }
    }
}
