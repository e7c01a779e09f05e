using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BridaVex.Reports
{
    /// <summary>
    /// Takes a parsed HTML report template (produced by Microsoft Excel "File > Save As HTML")
    /// plus a dictionary of token values ({{NAME}} placeholders keyed by token text) and
    /// produces a similarly-formatted PDF and/or an annotated HTML file.
    /// </summary>
    public class ReportExporter
    {
        /// <summary>
        /// Reads the template HTML from a file, replaces any {{TOKEN}} placeholders with
        /// formatted values, and writes a PDF to <paramref name="pdfPath"/>.
        /// </summary>
        public void Export(string htmlPath, string pdfPath,
                           Dictionary<string, object> tokenValues,
                           Dictionary<string, TokenFormat> formatMap = null,
                           Dictionary<string, string> colorMap = null)
        {
            using (var fs = File.OpenRead(htmlPath))
                Export(fs, pdfPath, tokenValues, formatMap, colorMap);
        }

        /// <summary>
        /// Reads the template HTML from a stream, replaces any {{TOKEN}} placeholders with
        /// formatted values, and writes a PDF to <paramref name="pdfPath"/>.
        /// </summary>
        public void Export(Stream htmlStream, string pdfPath,
                           Dictionary<string, object> tokenValues,
                           Dictionary<string, TokenFormat> formatMap = null,
                           Dictionary<string, string> colorMap = null)
        {
            formatMap = formatMap ?? new Dictionary<string, TokenFormat>();

            var parsed = HtmlTableParser.Parse(htmlStream);
            WarnAboutMismatchedTokens(parsed, tokenValues);

            // Page width is the sum of the template's column widths in points; the PDF page adds a
            // 20pt margin on each side on top of this.
            float pageWidth = parsed.ColumnWidthsPt.Sum();

            // One PdfPTable datagrid mirroring the source sheet: each cell carries its own
            // HorizontalAlignment / VerticalAlignment / Colspan / Rowspan / MinimumHeight.
            var pdfTable = new PdfPTable(parsed.ColumnWidthsPt.Count)
            {
                TotalWidth = pageWidth,
                LockedWidth = true
            };
            // SetWidths takes relative widths; because TotalWidth is locked to their sum, each
            // column comes out at its exact template width in points.
            pdfTable.SetWidths(parsed.ColumnWidthsPt.ToArray());

            // Cells are added in template order and PdfPTable places them by Colspan/Rowspan, so a
            // row that lists a different number of cells than the grid expects shifts every cell
            // after it.
            foreach (var row in parsed.Rows)
            {
                foreach (var cell in row.Cells)
                    pdfTable.AddCell(BuildCell(cell, row.HeightPt, tokenValues, formatMap, colorMap));
            }

            // Heights must be calculated before TotalHeight is read, since the page is sized to
            // fit the whole table on one page.
            pdfTable.CalculateHeights(true);
            float pageHeight = pdfTable.TotalHeight;

            // Adds 40pt to each dimension to hold the 20pt margins set on the Document; a 500 x
            // 300 table gives a 540 x 340 page.
            var pageSize = new Rectangle(pageWidth + 40, pageHeight + 40);
            var doc = new Document(pageSize, 20, 20, 20, 20);

            // GetDirectoryName returns null for a root path, so "." keeps CreateDirectory from
            // receiving null.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(pdfPath)) ?? ".");

            using (var pdfStream = new FileStream(pdfPath, FileMode.Create))
            {
                // The writer must be attached before Open, or the document content has nowhere to
                // go.
                PdfWriter.GetInstance(doc, pdfStream);
                doc.Open();
                doc.Add(pdfTable);
                doc.Close();
            }
        }

        private const string ImageTokenPrefix = "IMAGE_";

        /// <summary>
        /// Any report token whose name starts with "IMAGE_" is treated as an image
        /// placeholder — the value supplied for it is a file path, not report text.
        /// In the PDF output, this path is embedded via iTextSharp's
        /// <see cref="iTextSharp.text.Image"/> type (which handles BMP, GIF, JPEG and PNG);
        /// in the HTML output, it is embedded as a base64 <c>data:</c> URI so the output
        /// file stays self-contained (no dependency on the source file's location).
        /// </summary>
        private static bool IsImageToken(string token) =>
            token != null && token.StartsWith(ImageTokenPrefix, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Reads the template HTML from a file, replaces any {{TOKEN}} placeholders with
        /// formatted values, embeds the report font and an OpenKneeboard sizing script,
        /// and writes the resulting HTML to <paramref name="outputHtmlPath"/>.
        /// </summary>
        public void ExportHtml(string htmlPath, string outputHtmlPath,
                           Dictionary<string, object> tokenValues,
                           Dictionary<string, TokenFormat> formatMap = null,
                           Dictionary<string, string> colorMap = null)
        {
            using (var fs = File.OpenRead(htmlPath))
                ExportHtml(fs, outputHtmlPath, tokenValues, formatMap, colorMap);
        }

        /// <summary>
        /// Reads the template HTML from a stream, replaces any {{TOKEN}} placeholders with
        /// formatted values, embeds the report font and an OpenKneeboard sizing script,
        /// and writes the resulting HTML to <paramref name="outputHtmlPath"/>.
        /// </summary>
        public void ExportHtml(Stream htmlStream, string outputHtmlPath,
                           Dictionary<string, object> tokenValues,
                           Dictionary<string, TokenFormat> formatMap = null,
                           Dictionary<string, string> colorMap = null)
        {
            formatMap = formatMap ?? new Dictionary<string, TokenFormat>();

            string html;
            // Read in the same code page the file is written in, so that 0xA0 bytes survive the
            // round trip.
            using (var reader = new StreamReader(htmlStream, HtmlEncoding))
            html = reader.ReadToEnd();

            string base64 = GetEmbeddedFontBase64("BankGothic Lt BT Light.ttf");
            string fontStyle = @"
<style>
@font-face {
    font-family: 'BankGothic Lt BT';
    src: url('data:font/ttf;base64," + base64 + @"') format('truetype');
    font-weight: normal;
    font-style: normal;
}
</style>";

            // The font style goes just after the opening head tag's closing bracket, so it comes
            // before the template's own styles. If there is no head tag it is placed at the very
            // start.
            int headIndex = html.IndexOf("<head", StringComparison.OrdinalIgnoreCase);
            if (headIndex >= 0)
            {
                int closeBracket = html.IndexOf('>', headIndex);
                if (closeBracket >= 0)
                    html = html.Insert(closeBracket + 1, fontStyle);
            }
            else
            {
                html = fontStyle + html;
            }
            // Excel's "Save As HTML" emits `mso-rotate:90` for rotated text, which
            // browser engines such as the one OpenKneeboard uses ignore entirely.
            // `writing-mode:vertical-rl; transform:rotate(180deg)` is the CSS way to
            // produce the same result: the text is laid out vertically and then turned
            // by 180 degrees, so it reads bottom-to-top.
            html = Regex.Replace(html, @"mso-rotate\s*:\s*90\s*;", "writing-mode:vertical-rl;transform:rotate(180deg);");
            // Excel's Save-As-HTML output can wrap parts of the template in hidden spans
            //   <span style='display:none'>...</span>
            // whose contents rendering engines skip. Un-hide wherever that wrapper appears.
            html = Regex.Replace(html, @"<span\s+style=['""]display:\s*none['""]>([\s\S]*?)</span>", "$1",
                                 RegexOptions.IgnoreCase);

            // Each cell is rewritten on its own, and the first {{TOKEN}} in the cell decides its
            // colour and whether it holds an image. The lazy match stops at the first closing td,
            // so nested tables would be cut short.
            html = Regex.Replace(html, @"<td\b[^>]*>[\s\S]*?</td>", cellMatch =>
            {
                string cellHtml = cellMatch.Value;
                // The token text may span line breaks inside Excel's markup; runs of whitespace
                // collapse to one space so the name matches dictionary keys.
                var tokenMatch = Regex.Match(cellHtml, @"\{\{([\s\S]*?)\}\}");
                string token = tokenMatch.Success
                    ? Regex.Replace(tokenMatch.Groups[1].Value, @"\s+", " ").Trim()
                    : null;

                string bgAttr = token != null ? ResolveBackgroundHex(token, colorMap) : null;
                string imagePath = token != null ? ResolveImagePath(token, tokenValues) : null;

                if (imagePath != null)
                {
                    // Mirrors the PDF path, where an image token (IMAGE_*) fills
                    // its cell rather than being treated as inline text.
                    string mime = GetImageMimeType(imagePath);
                    string base64Image = Convert.ToBase64String(File.ReadAllBytes(imagePath));
                    string imgTag = "<img src=\"data:" + mime + ";base64," + base64Image +
                        "\" style=\"position:absolute;top:0;right:0;bottom:0;left:0;width:100%;height:100%;object-fit:contain\">";
                    // Every placeholder in an image cell is replaced by the same img tag, not just
                    // the first one.
                    cellHtml = Regex.Replace(cellHtml, @"\{\{([\s\S]*?)\}\}", m => imgTag);
                    // The absolutely positioned img needs a positioned td to size itself against;
                    // it fills the cell and keeps its aspect ratio.
                    cellHtml = PrependCellStyle(cellHtml, "position:relative");
                }
                else
                {
                    cellHtml = Regex.Replace(cellHtml, @"\{\{([\s\S]*?)\}\}", m =>
                    {
                        string innerToken = Regex.Replace(m.Groups[1].Value, @"\s+", " ").Trim();
                        string text = ResolveTokenText(innerToken, tokenValues, formatMap);
                        // Values are HTML-encoded so that text such as "<" or "&" cannot break the
                        // markup.
                        return System.Net.WebUtility.HtmlEncode(text);
                    });
                }

                if (bgAttr != null)
                    cellHtml = ApplyBackgroundOverride(cellHtml, bgAttr);

                return cellHtml;
            });
            
            // ---------------------------
            // OpenKneeboard size easement
            // ---------------------------
            int widthPx = 1200;
            int heightPx = 800;

            // Scale to match Excel’s displayed size
            double scale = 1.3333333333333333;
            // 1200 x 800 scaled by 4/3 (points to pixels at 96 dpi) gives 1600 x 1066; the cast
            // truncates 1066.67.
            int scaledWidth  = (int)(widthPx  * scale);
            int scaledHeight = (int)(heightPx * scale);

            // Inject OpenKneeboard script call
            string scriptTag = $@"
<script>
    (function() {{
        var width = {scaledWidth};
        var height = {scaledHeight};

        if (window.OpenKneeboard?.SetPreferredPixelSize) {{
            // For v1.9+, you can also use 'await OpenKneeboard.SetPreferredPixelSize(width, height);'
            // but the .then() pattern is safe for most versions.
            window.OpenKneeboard.SetPreferredPixelSize(width, height);
            console.log(""OpenKneeboard size set to "" + width + ""x"" + height);
        }} else {{
            console.log(""OpenKneeboard API not found. Displaying normally."");
        }}
    }})();
</script>";

            // The script goes before the last closing head tag, or at the very start if there is
            // none.
            int bodyClose = html.LastIndexOf("</head>", StringComparison.OrdinalIgnoreCase);
            if (bodyClose >= 0)
            {
                html = html.Insert(bodyClose, scriptTag);
            }
            else
            {
                html = scriptTag + html;
            }
            
            string outDir = Path.GetDirectoryName(Path.GetFullPath(outputHtmlPath));
            Directory.CreateDirectory(outDir);

            // Write HTML first to a temp file to avoid encoding issues
            var tempDir = Path.Combine(Path.GetTempPath(), "DraroNoBMS");
            Directory.CreateDirectory(tempDir);

            var tempPath = Path.Combine(tempDir, Path.GetFileName(outputHtmlPath));
            // The temp name reuses only the output file name, so two exports with the same name
            // share one temp file.
            File.WriteAllText(tempPath, html, HtmlEncoding);

            // Copy temp file to OpenKneeboard watch folder avoiding lock interference
            File.Copy(tempPath, outputHtmlPath, overwrite: true);
            File.Delete(tempPath);
        }

        /// <summary>
        /// Puts the declaration first, so that a later declaration of the same property already in
        /// the cell's style still wins.
        /// </summary>
        private static string PrependCellStyle(string cellHtml, string declaration)
        {
            var openTag = Regex.Match(cellHtml, @"^<td\b([^>]*)>");
            if (!openTag.Success) return cellHtml;

            string attrs = openTag.Groups[1].Value;
            // The backreference requires the closing quote to match the opening one, so a quote of
            // the other kind inside the value does not end the match.
            var styleMatch = Regex.Match(attrs, @"style\s*=\s*(['""])([\s\S]*?)\1", RegexOptions.IgnoreCase);

            string newAttrs;
            if (styleMatch.Success)
            {
                string quote = styleMatch.Groups[1].Value;
                string newStyle = declaration + ";" + styleMatch.Groups[2].Value;
                newAttrs = attrs.Substring(0, styleMatch.Index)
                         + "style=" + quote + newStyle + quote
                         + attrs.Substring(styleMatch.Index + styleMatch.Length);
            }
            else
            {
                newAttrs = attrs + " style='" + declaration + "'";
            }

            // The td tag is rebuilt from the captured attributes, and everything after the opening
            // tag is kept unchanged.
            return "<td" + newAttrs + ">" + cellHtml.Substring(openTag.Length);
        }

        private static string ApplyBackgroundOverride(string cellHtml, string backgroundHex)
        {
            var openTag = Regex.Match(cellHtml, @"^<td\b([^>]*)>");
            if (!openTag.Success) return cellHtml;

            string attrs = openTag.Groups[1].Value;
            var styleMatch = Regex.Match(attrs, @"style\s*=\s*(['""])([\s\S]*?)\1", RegexOptions.IgnoreCase);

            string newAttrs;
            if (styleMatch.Success)
            {
                string quote = styleMatch.Groups[1].Value;
                // Any existing background or background-color declarations are removed before the
                // new colour is appended, so the override cannot be shadowed by a later
                // declaration.
                string existingStyle = Regex.Replace(styleMatch.Groups[2].Value, @"background(-color)?\s*:[^;]*;?", "", RegexOptions.IgnoreCase).TrimEnd(';', ' ');
                if (existingStyle.Length > 0) existingStyle += ";";
                existingStyle += "background:" + backgroundHex;
                newAttrs = attrs.Substring(0, styleMatch.Index)
                         + "style=" + quote + existingStyle + quote
                         + attrs.Substring(styleMatch.Index + styleMatch.Length);
            }
            else
            {
                newAttrs = attrs + " style='background:" + backgroundHex + "'";
            }

            return "<td" + newAttrs + ">" + cellHtml.Substring(openTag.Length);
        }
        
        private static PdfPCell BuildCell(ParsedCell cell, float rowHeightPt,
                                          Dictionary<string, object> tokenValues,
                                          Dictionary<string, TokenFormat> formatMap,
                                          Dictionary<string, string> colorMap)
        {
            // An image token (IMAGE_*) contributes an actual image instead of text,
            // scaled to fit the cell (the cell's grid size is already honored via
            // ColumnWidthPt / RowHeightPt on the surrounding PdfPTable, the same way
            // text cells get their MinimumHeight below).
            string imagePath = cell.Token != null ? ResolveImagePath(cell.Token, tokenValues) : null;

            PdfPCell pdfCell;
            if (imagePath != null)
            {
                var image = iTextSharp.text.Image.GetInstance(imagePath);
                // Six points are taken off each dimension to match the 3pt padding on every side.
                // The scaling uses the cell's own RowHeightPt rather than rowHeightPt.
                image.ScaleToFit(cell.ColumnWidthPt - 6, cell.RowHeightPt - 6);
                pdfCell = new PdfPCell(image);
            }
            else
            {
                // Literal text around the placeholder in the same cell is kept as a prefix and a
                // suffix.
                string displayText = cell.Token != null
                    ? cell.TokenPrefix + ResolveTokenText(cell.Token, tokenValues, formatMap) + cell.TokenSuffix
                    : cell.Text;

                var font = FontFactory.GetFont("Helvetica", cell.FontSizePt,
                    cell.Bold ? iTextSharp.text.Font.BOLD : iTextSharp.text.Font.NORMAL,
                    BaseColor.Black);

                pdfCell = new PdfPCell(new Phrase(displayText, font));
            }

            pdfCell.Colspan = cell.ColSpan;
            pdfCell.Rowspan = cell.RowSpan;
            pdfCell.HorizontalAlignment = cell.HAlign;
            pdfCell.VerticalAlignment = cell.VAlign;
            pdfCell.Padding = 3f;
            // MinimumHeight lets the row grow taller than the template height when content
            // overflows, but never shrinks it below that height.
            pdfCell.MinimumHeight = rowHeightPt;
            pdfCell.UseVariableBorders = true;
            pdfCell.BorderWidthTop = cell.BorderTopWidth;
            pdfCell.BorderWidthRight = cell.BorderRightWidth;
            pdfCell.BorderWidthBottom = cell.BorderBottomWidth;
            pdfCell.BorderWidthLeft = cell.BorderLeftWidth;
            pdfCell.NoWrap = cell.NoWrap;
            // A colour supplied for the cell's token in colorMap overrides the template fill.
            string bg = cell.Token != null ? ResolveBackgroundHex(cell.Token, colorMap) : null;
            if (bg == null)
            {
                // No override: fall back to the fill baked into the template HTML.
                bg = cell.BackgroundHex;
            }
            if (bg != null)
                pdfCell.BackgroundColor = HexToColor(bg);

            // Only right-angle rotations are applied to the PDF cell.
            if (cell.Rotation == 90 || cell.Rotation == 180 || cell.Rotation == 270)
                pdfCell.Rotation = cell.Rotation;

            return pdfCell;
        }

        private static TokenFormat ResolveFormat(string token, Dictionary<string, TokenFormat> formatMap)
        {
            return formatMap.TryGetValue(token, out var f) ? f : TokenFormat.Default;
        }

        // Missing or null values render as an empty string.
        private static string ResolveTokenText(string token, Dictionary<string, object> tokenValues, Dictionary<string, TokenFormat> formatMap)
        {
            // A missing key and a null value both produce empty text, and no formatting is applied
            // to them.
            if (!tokenValues.TryGetValue(token, out var value) || value == null) return "";
            return ResolveFormat(token, formatMap).FormatValue(value);
        }

        /// <summary>
        /// Missing key (no color mapping) or an empty colour yields null — callers are expected
        /// to keep whatever fill colour the template already encoded for that cell.
        /// </summary>
        private static string ResolveBackgroundHex(string token, Dictionary<string, string> colorMap)
        {
            return colorMap != null && colorMap.TryGetValue(token, out var hex) && !string.IsNullOrEmpty(hex) ? hex : null;
        }

        /// <summary>
        /// Returns the image file path for this token if its name marks it as an
        /// image placeholder (IMAGE_*) and the supplied value resolves to a file that
        /// exists on disk; otherwise null so callers fall back to treating the value
        /// as ordinary formatted text.
        /// </summary>
        private static string ResolveImagePath(string token, Dictionary<string, object> tokenValues)
        {
            if (!IsImageToken(token)) return null;
            // Only a string value can name an image. Any other type, or a path to a file that does
            // not exist, falls back to text.
            if (!tokenValues.TryGetValue(token, out var value) || !(value is string path)) return null;
            return File.Exists(path) ? path : null;
        }

        private static string GetImageMimeType(string imagePath)
        {
            // An unknown extension is labelled image/png.
            return Path.GetExtension(imagePath).ToLowerInvariant() switch
            {
                ".png"  => "image/png",
                ".jpg"  => "image/jpeg",
                ".jpeg" => "image/jpeg",
                ".gif"  => "image/gif",
                ".bmp"  => "image/bmp",
                _       => "image/png",
            };
        }

        /// <summary>
        /// Prints to stdout (standard output) — never error — any template token whose
        /// name has no entry in <paramref name="tokenValues"/> (rendered blank), and any
        /// supplied value whose key matches no token in the template. Generic
        /// introspection; no per-report knowledge.
        /// </summary>
        private static void WarnAboutMismatchedTokens(ParsedTable parsed, Dictionary<string, object> tokenValues)
        {
            var templateTokens = parsed.Rows
                .SelectMany(r => r.Cells)
                .Where(c => c.Token != null)
                .Select(c => c.Token)
                .Distinct()
                .ToList();

            var missing = templateTokens.Where(t => !tokenValues.ContainsKey(t)).ToList();
            if (missing.Count > 0)
                Console.WriteLine("[ReportExporter] Warning: template tokens with no supplied value (rendered blank): " + string.Join(", ", missing));

            // The check is case-sensitive, the same as the lookups used during rendering.
            var extra = tokenValues.Keys.Where(k => !templateTokens.Contains(k)).ToList();
            if (extra.Count > 0)
                Console.WriteLine("[ReportExporter] Warning: supplied values with no matching token in template: " + string.Join(", ", extra));
        }

        private static BaseColor HexToColor(string hex)
        {
            // Expects six hex digits after an optional "#"; a shorter string throws and a longer
            // one is truncated. For example, "#FF8000" gives (255, 128, 0).
            hex = hex.TrimStart('#');
            int r = Convert.ToInt32(hex.Substring(0, 2), 16);
            int g = Convert.ToInt32(hex.Substring(2, 2), 16);
            int b = Convert.ToInt32(hex.Substring(4, 2), 16);
            return new BaseColor(r, g, b);
        }
        
        /// <summary>
        /// Windows-1252, not UTF-8 — Excel's HTML export writes the non-breaking space
        /// (U+00A0) as a single byte 0xA0 in this code page. Decoding with UTF-8 instead
        /// yields a U+FFFD replacement character for that byte, corrupting those cells on
        /// re-read/re-write. Writing the output file back out must use the same encoding
        /// (see the WriteAllText call above) or the 0xA0 byte gets re-encoded as UTF-8's
        /// C2A0 pair.
        /// </summary>
        private static readonly Encoding HtmlEncoding = Encoding.GetEncoding("windows-1252");

        private static string GetEmbeddedFontBase64(string fileName)
        {
            var asm = typeof(ReportExporter).Assembly;
            // The match is on the name's ending, so the namespace prefix the build gives the
            // resource does not matter. If several resources match, the first one is used.
            string resourceName = asm.GetManifestResourceNames()
                .FirstOrDefault(n => n.EndsWith($".Resources.Fonts.{fileName}", StringComparison.OrdinalIgnoreCase));
            if (resourceName == null)
                throw new System.IO.FileNotFoundException($"Embedded font resource not found: Resources\\Fonts\\{fileName}");
            using var stream = asm.GetManifestResourceStream(resourceName);
            if (stream == null)
                throw new InvalidOperationException($"Could not open embedded font resource: {resourceName}");
            using var ms = new System.IO.MemoryStream();
            stream.CopyTo(ms);
            return Convert.ToBase64String(ms.ToArray());
        }
    }
}
