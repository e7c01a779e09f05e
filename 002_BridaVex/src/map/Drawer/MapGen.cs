using BridaVex.BmsFile.BMSUtils;
using BridaVex.setup;
using BridaVex.sharedMem;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace BridaVex.map.Drawer
{
    /// <summary>
    /// Builds the kneeboard map (%TEMP%\bmsAirportsMap.png): the theater map that
    /// TheaterMapConfigManager names (or the campaign's own map when UseInternalTheaterMap is set)
    /// with airports, own position and units drawn on it through mapDrawer.
    /// </summary>
    public class MapGen
    {
        public MapDrawer mapDrawer;
        private readonly MyCamp _camp;

        public MapGen(BridaVex.BmsFile.BMSUtils.BmsFile bmsFile)
        {
            _camp = bmsFile.MyCamp;
        }

        /// <summary>
        /// The airport map: every airport of the theater data (with names), the own position, and
        /// the briefing's departure, arrival and alternate airbases circled.
        /// </summary>
        public void ShowAirportsOnSquareMap(bool showAirports, bool showNames, bool showOwnPosition, bool markBriefingAirbases)
        {
            mapDrawer = new MapDrawer(LoadBackground(), _camp.CampW, _camp.CampH);
            if (showAirports) DrawAirports(showNames);
            if (markBriefingAirbases && Globals.DataCard?.AirBasePanel != null)
            {
                var panel = Globals.DataCard.AirBasePanel;
                foreach (var airBase in new[] { panel.DEP, panel.ARR, panel.ALTN })
                {
                    var pos = ObjectivePosition(airBase.CampId);
                    if (pos != null) mapDrawer.DrawRing(pos.Value, Color.Yellow);
                }
            }
            if (showOwnPosition) DrawOwnPosition();
            mapDrawer.PrintAsPng();
        }

        /// <summary>
        /// Starts a threat map with the own position on it; the caller draws the units and prints.
        /// </summary>
        public void GenThreatMap(bool isDebug, bool showAirports)
        {
            mapDrawer = new MapDrawer(LoadBackground(), _camp.CampW, _camp.CampH);
            if (showAirports) DrawAirports(false);
            DrawOwnPosition();
            if (isDebug) WellaVo.WriteToVaLog($"Threat map {mapDrawer.OutputPath}", "purple");
        }

        private Bitmap LoadBackground()
        {
            if (_camp.TheaterMap != null) return (Bitmap)_camp.TheaterMap.Clone();

            var path = TheaterMapConfigManager.GetMapPathFromConfig(Globals.DraroNoTheater);
            if (path == null)
            {
                TheaterMapConfigManager.GenerateDefaultMapConfig();
                TheaterMapConfigManager.UpdateTheaterMapConfigFromLst();
                path = TheaterMapConfigManager.GetMapPathFromConfig(Globals.DraroNoTheater);
            }
            if (path == null)
            {
                WellaVo.WriteToVaLog($"No map image for {Globals.DraroNoTheater}, drawing on a plain map", "orange");
                return null;
            }

            using var image = Image.FromFile(path);
            return new Bitmap(image);
        }

        private void DrawAirports(bool showNames)
        {
            foreach (var airport in Globals.DraroNoAirportsData.Values)
            {
                var pos = ObjectivePosition(airport.CampId);
                if (pos == null) continue;
                mapDrawer.DrawAirport(pos.Value, showNames ? airport.Name : null, airport.Side == "red" ? Color.Red : Color.Blue);
            }
        }

        private void DrawOwnPosition()
        {
            // The simulator gives the own position in feet: x north, y east.
            var north = double.Parse(SharedMem.GetReadings("x").ToString(), CultureInfo.InvariantCulture);
            var east  = double.Parse(SharedMem.GetReadings("y").ToString(), CultureInfo.InvariantCulture);
            mapDrawer.DrawOwn(new PointF((float)east, (float)north));
        }

        /// <summary>
        /// The centre of the objective's grid cell in feet (x east, y north); null when the
        /// campaign has no objective with that id.
        /// </summary>
        private PointF? ObjectivePosition(int campId)
        {
            var objNr = _camp.GetObjNrByCampId((short)campId);
            if (objNr < 0) return null;
            var obj = _camp.ObjectiveTable[objNr];
            return MapDrawer.GridToFeet(obj.x, obj.y);
        }
    }
}
