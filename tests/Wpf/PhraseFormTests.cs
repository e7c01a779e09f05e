using System.Collections.Generic;
using BridaVex.keyStrokes;
using BridaVex.setup;
using Xunit;

namespace BridaVex.Tests.Wpf
{
    public class PhraseFormTests
    {
        /// <summary>
        /// The phrase window shows and filters the phrase table by column name: its grid bindings,
        /// the category and "special" filters, the radio rows hidden under user filters, and the
        /// Enable ticks (read as bool) that its Update button saves as disabledCmd.json; a command
        /// disabled there comes back unticked.
        /// </summary>
        [Fact]
        public void PhraseTableHoldsWhatThePhraseWindowFiltersOn()
        {
            // As InitProfile reads it from the phrase window's disabledCmd.json.
            Globals.UserDisabledCommands = new List<string> { "RadioTaxi" };
            try
            {
                var data = new PhrasesData();
                data.AddPhrase("Lights", "landing lights on", "", "special", "SimLandingLights", "sim");
                data.AddPhrase("Comms", "request taxi", "", "radio", "RadioTaxi", "radio");

                foreach (var path in WpfSource.BindingPaths("PhraseForm.xaml"))
                    Assert.True(data.Phrases.Columns.Contains(path), $"no column {path}");
                var lights = data.Phrases.Rows[0];
                Assert.Equal("landing lights on", lights["Phrase"]);
                Assert.Equal("special", lights["CmdType"]);
                Assert.Equal("SimLandingLights", lights["Cmd"]);
                Assert.True(lights["Enable"] is bool enabled && enabled);
                var taxi = data.Phrases.Rows[1];
                Assert.Equal("radio", taxi["CmdGroup"]);
                Assert.True(taxi["Enable"] is bool taxiEnabled && !taxiEnabled);
                Assert.Contains("Lights", data.Categories);
            }
            finally
            {
                Globals.UserDisabledCommands = new List<string>();
            }
        }
    }
}
