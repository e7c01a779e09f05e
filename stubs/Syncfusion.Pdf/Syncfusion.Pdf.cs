// Stand-in for the Syncfusion.Pdf library (paid, not served here). Only the members the plug-in
// calls; the document is written for real through iTextSharp.LGPLv2.Core. Text and grids are laid
// out top to bottom in the order they were drawn, one PDF page per added page.
using System.Collections.Generic;
using System.IO;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;

namespace Syncfusion.Pdf
{
    public enum PdfPageOrientation
    {
        Portrait,
        Landscape
    }

    public class PdfPageSettings
    {
        public PdfPageOrientation Orientation { get; set; }
    }

    public class PdfPage
    {
        public PdfGraphics Graphics { get; } = new PdfGraphics();
    }

    public class PdfPageCollection : List<PdfPage>
    {
        public new PdfPage Add()
        {
            var page = new PdfPage();
            base.Add(page);
            return page;
        }
    }

    public class PdfDocument : System.IDisposable
    {
        public PdfPageSettings PageSettings { get; } = new PdfPageSettings();
        public PdfPageCollection Pages { get; } = new PdfPageCollection();

        public void Save(string fileName)
        {
            var size = PageSettings.Orientation == PdfPageOrientation.Landscape
                ? iTextSharp.text.PageSize.A4.Rotate()
                : iTextSharp.text.PageSize.A4;
            var doc = new iTextSharp.text.Document(size, 10f, 10f, 10f, 10f);
            using (var fs = new FileStream(fileName, FileMode.Create))
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                for (int p = 0; p < Pages.Count; p++)
                {
                    if (p > 0) doc.NewPage();
                    foreach (var element in Pages[p].Graphics.Elements)
                        doc.Add(element);
                }
                doc.Close();
            }
        }

        public void Close(bool completely = false)
        {
            Pages.Clear();
        }

        public void Dispose()
        {
            Close(true);
        }
    }
}

namespace Syncfusion.Pdf.Graphics
{
    public enum PdfFontFamily
    {
        Helvetica
    }

    public enum PdfFontStyle
    {
        Regular,
        Bold
    }

    public class PdfFont
    {
        internal iTextSharp.text.Font Font;
    }

    public class PdfStandardFont : PdfFont
    {
        public PdfStandardFont(PdfFontFamily family, float size, PdfFontStyle style = PdfFontStyle.Regular)
        {
            var itStyle = style == PdfFontStyle.Bold ? iTextSharp.text.Font.BOLD : iTextSharp.text.Font.NORMAL;
            Font = iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, size, itStyle);
        }
    }

    public class PdfBrush
    {
        internal iTextSharp.text.BaseColor Color;
    }

    public static class PdfBrushes
    {
        public static PdfBrush Black => new PdfBrush { Color = iTextSharp.text.BaseColor.Black };
    }

    public class PdfGraphics
    {
        internal readonly List<iTextSharp.text.IElement> Elements = new List<iTextSharp.text.IElement>();

        /// <summary>
        /// The point is ignored in this stub, unlike Syncfusion, which draws at it. Here the string
        /// becomes a paragraph after earlier elements.
        /// </summary>
        public void DrawString(string s, PdfFont font, PdfBrush brush, System.Drawing.PointF point)
        {
            var f = new iTextSharp.text.Font(font.Font);
            f.Color = brush.Color;
            Elements.Add(new iTextSharp.text.Paragraph(s, f) { SpacingAfter = 10f });
        }
    }
}

namespace Syncfusion.Pdf.Grid
{
    public enum PdfGridBuiltinStyle
    {
        GridTable3Accent6,
        GridTable4,
        GridTable4Accent5
    }

    public class PdfPaddings
    {
        public float Left, Right, Top, Bottom;

        public PdfPaddings(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }
    }

    public class PdfGridStyle
    {
        public PdfFont Font { get; set; }
        public PdfPaddings CellPadding { get; set; }
    }

    public class PdfGridColumn
    {
        public float Width { get; set; } = 80f;
    }

    public class PdfGrid
    {
        private System.Data.DataTable _table;

        public List<PdfGridColumn> Columns { get; } = new List<PdfGridColumn>();
        public PdfGridStyle Style { get; } = new PdfGridStyle();

        /// <summary>A DataTable: one grid column per table column, the header row from the column names.</summary>
        public object DataSource
        {
            get => _table;
            set
            {
                // Only a DataTable is accepted here, since the value is cast to one.
                _table = (System.Data.DataTable)value;
                Columns.Clear();
                foreach (System.Data.DataColumn c in _table.Columns)
                    Columns.Add(new PdfGridColumn());
            }
        }

        /// <summary>
        /// Empty in this stub, unlike Syncfusion, which applies the named table style. The grid is
        /// drawn unstyled.
        /// </summary>
        public void ApplyBuiltinStyle(PdfGridBuiltinStyle style)
        {
        }

        /// <summary>
        /// The location is ignored here, unlike Syncfusion, which draws the grid at that point.
        /// </summary>
        public void Draw(PdfPage page, System.Drawing.PointF location)
        {
            if (Columns.Count == 0) return;
            var font = Style.Font?.Font ?? iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 9f);
            var headerFont = new iTextSharp.text.Font(font);
            headerFont.SetStyle(iTextSharp.text.Font.BOLD);
            var pad = Style.CellPadding;
            var table = new iTextSharp.text.pdf.PdfPTable(Columns.Count) { WidthPercentage = 100f };
            // Widths only set proportions across the full page width here. Syncfusion treats them
            // as widths in points.
            table.SetWidths(Columns.ConvertAll(c => c.Width).ToArray());
            foreach (System.Data.DataColumn c in _table.Columns)
                table.AddCell(Cell(c.ColumnName, headerFont, pad));
            foreach (System.Data.DataRow row in _table.Rows)
                foreach (var value in row.ItemArray)
                    table.AddCell(Cell(value?.ToString() ?? "", font, pad));
            page.Graphics.Elements.Add(table);
        }

        private static iTextSharp.text.pdf.PdfPCell Cell(string text, iTextSharp.text.Font font, PdfPaddings pad)
        {
            var cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(text, font));
            if (pad != null)
            {
                cell.PaddingLeft = pad.Left;
                cell.PaddingRight = pad.Right;
                cell.PaddingTop = pad.Top;
                cell.PaddingBottom = pad.Bottom;
            }
            return cell;
        }
    }
}
