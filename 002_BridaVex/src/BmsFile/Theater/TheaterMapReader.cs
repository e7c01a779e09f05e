using BridaVex.BmsFile.BMSUtils;
using BridaVex.setup;
using System.Drawing;

namespace BridaVex.BmsFile.Theater
{
    public class TheaterMapReader
    {
        /// <summary>
        /// Returns the entry of the installed theater list named by Globals.DraroNoTheater.
        /// </summary>
        public static TheaterInfo ReadTheaterMap()
        {
            TheaterReader reader = new TheaterReader();
            TheaterCollection collection = reader.ReadTheaterList();

            // Set the selected theater (e.g., from user input)
            reader.SetSelectedTheater(collection, Globals.DraroNoTheater);

            // Access the selected theater
            TheaterInfo selectedTheater = collection.Theaters[collection.SelectedTheater];
            return selectedTheater;
        }
        public static void GetMap(string theaterName = null) {

            if (theaterName == null)
                theaterName = Globals.DraroNoTheater;

            BMSUtils.BmsFile bmsFile = new BMSUtils.BmsFile(false, "cam", true, false);

            // Exports three maps per theater, indices -1, 0 and 1, each written to its own PNG
            // named after the theater and index.
            for (int MapToLoad = -1; MapToLoad <= 1; MapToLoad++)
            {
                Bitmap image = bmsFile.MyCamp.LoadTheaterMap(MapToLoad);

                bmsFile.MyCamp.SaveTheaterMapPng($"f:\\Downloads\\New\\temp\\BMS\\{theaterName}_Map_{MapToLoad}.png", image);
                image.Dispose();
            }
        }

        public static void GenAllTheaterMaps()
        {
            // The global theater is switched to each theater in turn, then restored along with its
            // airport data, so the caller's selection survives the export.
            string orgTheater = Globals.DraroNoTheater;
            TheaterReader reader = new TheaterReader();
            TheaterCollection collection = reader.ReadTheaterList();
            try
            {
            foreach (var kvp in collection.Theaters)
            {
                string key = kvp.Key;
                TheaterInfo value = kvp.Value;
                Globals.DraroNoTheater = value.Name;
                // Set the selected theater
                reader.SetSelectedTheater(collection, value.Name);
                // Export the maps of the selected theater
                TheaterMapReader.GetMap(value.Name);

            }
            }
            finally
            {
            Globals.DraroNoTheater = orgTheater;
            map.AirportsData.DefineTheater(orgTheater);
            }
        }
    }
}
