using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BridaVex.setup;
using Xunit;

namespace BridaVex.Tests.Wpf
{
    public class ConfigValuesTests
    {
        /// <summary>
        /// Every combo box that the WPF settings window fills from ConfigValues (all but those its
        /// own code fills) has a value list, and that list holds the setting's default.
        /// </summary>
        [Fact]
        public void EveryComboOfTheWpfWindowFindsItsValuesAndDefault()
        {
            string source = Path.Combine(Common.SimEnv.RepoDir, "002_BridaVex", "src", "Forms", "WPF");
            string fill = File.ReadAllText(Path.Combine(source, "ConfigFormWpf.PopulateControls.xaml.cs"));
            // the excluded names of PopulateComboBox and the country boxes of the loader's switch
            string excluded = fill.Substring(fill.IndexOf("excludedNames = "), fill.IndexOf("};", fill.IndexOf("excludedNames = ")) - fill.IndexOf("excludedNames = "));
            string countries = fill.Substring(fill.IndexOf("switch (comboBox.Name)"), fill.IndexOf("default:", fill.IndexOf("switch (comboBox.Name)")) - fill.IndexOf("switch (comboBox.Name)"));
            var ownCode = Regex.Matches(excluded + countries, @"""(\w+)""").Cast<Match>().Select(m => m.Groups[1].Value);
            var combos = Regex.Matches(File.ReadAllText(Path.Combine(source, "ConfigFormWpf.Layout.xaml.cs")), @"new ComboBox\(\), nameof\((\w+)\)")
                .Cast<Match>().Select(m => m.Groups[1].Value).Except(ownCode).ToList();
            var values = new ConfigValues();

            Assert.Contains("VoiceName", combos);
            foreach (string name in combos)
            {
                var combo = values.GetControlByControlName(name);
                Assert.True(combo != null, $"no values for {name}");
                // VoiceName lists the installed voices, which need not hold the default
                if (name != "VoiceName" && DefaultConfigurationJson.ConfigOptions.TryGetValue(name, out var dflt))
                    Assert.True(combo.Value.Contains(dflt.ToString()), $"{name}: no default {dflt}");
            }
        }
    }
}
