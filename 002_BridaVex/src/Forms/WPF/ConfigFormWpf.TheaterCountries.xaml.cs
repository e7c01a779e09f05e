using BridaVex.setup;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BridaVex.Forms.WPF
{
    public partial class ConfigFormWpf : Window
    {
        private List<string> GetCurrentTheaterCountries()
        {
            // Blank country names are dropped, and names differing only in case collapse into one
            // entry. When no airport data is loaded the query yields null, which becomes an empty
            // list so callers can always enumerate.
            var countries = Globals.DraroNoAirportsData?.Values
                .Select(x => x.Country)
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Distinct(System.StringComparer.OrdinalIgnoreCase)
                .OrderBy(x => x, System.StringComparer.OrdinalIgnoreCase)
                .ToList();

            if (countries == null)
            {
                countries = new List<string>();
            }

            return countries;
        }

        private void LoadTheaterCountries()
        {
            var countries = GetCurrentTheaterCountries();
            var theater = Globals.DraroNoTheater;

            // Matching ignores case, so a saved name in different casing still ticks the same
            // country.
            var selectedCountries = new HashSet<string>(
                ConfigFile.GetSelectedTheaterCountries(theater, countries),
                System.StringComparer.OrdinalIgnoreCase);

            TheaterCountries.Clear();
            TheaterCountries.AddRange(countries
                .Select(country => new TheaterCountryItem
                {
                    Name = country,
                    IsSelected = selectedCountries.Contains(country)
                }));

            theaterCountriesItems.ItemsSource = TheaterCountries;

            UpdateTheaterCountriesButtonText();
        }

        /// <summary>
        /// Shared handler for each country tick, keeping the summary and the warning in step with
        /// the current selection.
        /// </summary>
        private void TheaterCountry_Changed(object sender, RoutedEventArgs e)
        {
            UpdateTheaterCountriesButtonText();
            UpdateBmsVersionWarning();
        }

        public bool HasTheaterCountriesChangedFromConfig()
        {
            var selectedCountries = new HashSet<string>(
                TheaterCountries
                    .Where(x => x.IsSelected)
                    .Select(x => x.Name),
                System.StringComparer.OrdinalIgnoreCase);

            var savedCountries = new HashSet<string>(
                ConfigFile.GetSelectedTheaterCountries(),
                System.StringComparer.OrdinalIgnoreCase);

            // Order and duplicates are ignored, and names differing only in letter case count as
            // equal, so only a real change in the set of chosen countries reports a difference.
            return !selectedCountries.SetEquals(savedCountries);
        }

        private void theaterCountriesButton_Click(object sender, RoutedEventArgs e)
        {
            theaterCountriesPopup.IsOpen = true;
        }

        private void UpdateTheaterCountriesButtonText()
        {
            var selectedCountries = TheaterCountries
                .Where(x => x.IsSelected)
                .Select(x => x.Name)
                .ToList();

            // Up to two countries are named in full, for example "France, Spain". Three or more
            // show only a count, such as "3 selected".
            if (selectedCountries.Count == 0)
                theaterCountriesButton.Content = "None selected";
            else if (selectedCountries.Count <= 2)
                theaterCountriesButton.Content = string.Join(", ", selectedCountries);
            else
                theaterCountriesButton.Content = $"{selectedCountries.Count} selected";
        }

        private void TheaterCountriesSelectAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (var country in TheaterCountries)
            {
                country.IsSelected = true;
            }

            // The flags are set directly on the items, so the list is refreshed to show the new
            // tick state.
            theaterCountriesItems.Items.Refresh();

            UpdateTheaterCountriesButtonText();
            UpdateBmsVersionWarning();
        }

        private void TheaterCountriesSelectNone_Click(object sender, RoutedEventArgs e)
        {
            foreach (var country in TheaterCountries)
            {
                country.IsSelected = false;
            }

            theaterCountriesItems.Items.Refresh();

            UpdateTheaterCountriesButtonText();
            UpdateBmsVersionWarning();
        }
    }
}
