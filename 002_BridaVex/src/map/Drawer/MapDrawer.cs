/*
 * Maps campaign positions in feet to pixels of one bitmap, draws airports, rings, the own position
 * and air or ground units on it, and writes it as a PNG. Each drawing method opens its own
 * Graphics on the shared bitmap, so calls may come in any order before PrintAsPng. _nearest keeps
 * the first unit position for the optional highlight.
 */
using BridaVex.BmsFile.BMSUtils;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BridaVex.map.Drawer
{
    /// <summary>
    /// Draws on a theater map whose image spans the campaign area (campW x campH feet, x east,
    /// y north) and saves it as %TEMP%\bmsAirportsMap.png.
    /// </summary>
    public class MapDrawer
    {
        public readonly string OutputPath = Path.Combine(Path.GetTempPath(), "bmsAirportsMap.png");
        private readonly Bitmap _map;
        private readonly double _campW;
        private readonly double _campH;
        /// <summary>
        /// Pixel position of the first unit drawn across all DrawUnits calls. Later units never
        /// replace it.
        /// </summary>
        private PointF? _nearest;

        public MapDrawer(Bitmap background, double campW, double campH)
        {
            // Without a background, a 1024×1024 bitmap cleared to a plain colour is used instead.
            _map = background ?? new Bitmap(1024, 1024);
            if (background == null)
            {
                using var g = Graphics.FromImage(_map);
                g.Clear(Color.FromArgb(226, 222, 208));
            }
            _campW = campW;
            _campH = campH;
        }

        public static PointF GridToFeet(int x, int y)
        {
            var km = (float)new clsPhyconst().KM_TO_FT;
            // Each grid cell is one kilometre square, and adding .5 takes its centre, e.g. cell
            // (2, 3) becomes 2.5 km and 3.5 km, expressed in feet.
            return new PointF((x + .5f) * km, (y + .5f) * km);
        }

        public void DrawAirTargetsOnMap(List<MyUnit> units, string side)
        {
            DrawUnits(units, side, true);
        }

        public void DrawGroundTargetsOnMap(List<MyUnit> units, string side)
        {
            DrawUnits(units, side, false);
        }

        public void DrawAirport(PointF feet, string name, Color color)
        {
            var p = ToPixel(feet);
            using var g = Graphics.FromImage(_map);
            using var pen = new Pen(color, 3);
            // A 12-pixel circle centred on the point, with a bar 18 pixels wide across it.
            g.DrawEllipse(pen, p.X - 6, p.Y - 6, 12, 12);
            g.DrawLine(pen, p.X - 9, p.Y, p.X + 9, p.Y);
            if (name != null) DrawLabel(g, name, p, color);
        }

        public void DrawRing(PointF feet, Color color)
        {
            var p = ToPixel(feet);
            using var g = Graphics.FromImage(_map);
            using var pen = new Pen(color, 3);
            // At 28 pixels the ring encloses the 12-pixel airport mark drawn at the same spot.
            g.DrawEllipse(pen, p.X - 14, p.Y - 14, 28, 28);
        }

        public void DrawOwn(PointF feet)
        {
            var p = ToPixel(feet);
            using var g = Graphics.FromImage(_map);
            using var brush = new SolidBrush(Color.Lime);
            g.FillEllipse(brush, p.X - 6, p.Y - 6, 12, 12);
            g.DrawEllipse(Pens.Black, p.X - 6, p.Y - 6, 12, 12);
        }

        /// <summary>
        /// Saves the map; highlightNearest rings the first unit drawn (the lists come nearest first).
        /// </summary>
        public void PrintAsPng(bool highlightNearest = false)
        {
            // Nothing is ringed when no unit was drawn.
            if (highlightNearest && _nearest != null)
            {
                using var g = Graphics.FromImage(_map);
                using var pen = new Pen(Color.Yellow, 3);
                g.DrawEllipse(pen, _nearest.Value.X - 16, _nearest.Value.Y - 16, 32, 32);
            }
            _map.Save(OutputPath, ImageFormat.Png);
        }

        /// <summary>
        /// Air units are triangles, ground units squares, red or blue by side, named beside.
        /// </summary>
        private void DrawUnits(List<MyUnit> units, string side, bool isAir)
        {
            var color = side == "red" ? Color.Red : Color.Blue;
            using var g = Graphics.FromImage(_map);
            using var brush = new SolidBrush(color);
            foreach (var unit in units)
            {
                var p = ToPixel(GridToFeet(unit.X, unit.Y));
                // ??= assigns only while still null, so the first unit of the first list drawn is
                // kept.
                _nearest ??= p;
                if (isAir)
                    g.FillPolygon(brush, new[] { new PointF(p.X, p.Y - 8), new PointF(p.X - 7, p.Y + 6), new PointF(p.X + 7, p.Y + 6) });
                else
                    g.FillRectangle(brush, p.X - 6, p.Y - 6, 12, 12);
                DrawLabel(g, unit.Name, p, color);
            }
        }

        private static void DrawLabel(Graphics g, string text, PointF p, Color color)
        {
            using var font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
            using var brush = new SolidBrush(color);
            // The label sits 10 pixels right of and 7 above the point. A null name becomes an
            // empty string.
            g.DrawString(text ?? "", font, brush, p.X + 10, p.Y - 7);
        }

        private PointF ToPixel(PointF feet)
        {
            // Y is flipped because image rows grow downward while campaign y grows north. E.g.
            // with campW 1,000,000 ft on a 1024-pixel map, x = 500,000 ft gives pixel 512, and y =
            // campH gives row 0 at the top.
            return new PointF((float)(feet.X / _campW * _map.Width), (float)((1 - feet.Y / _campH) * _map.Height));
        }
    }
}
