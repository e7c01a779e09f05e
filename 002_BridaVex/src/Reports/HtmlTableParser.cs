using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace BridaVex.Reports
{
    /// <summary>One <c>&lt;td&gt;</c>, carrying everything the PDF emitter needs.</summary>
    public class ParsedCell
    {
        /// <summary>Name of the first <c>{{name}}</c> placeholder in the cell's text, else null.</summary>
        public string Token;
        /// <summary>The cell's full text with whitespace runs collapsed.</summary>
        public string Text = "";
        /// <summary>Text before the placeholder.</summary>
        public string TokenPrefix = "";
        /// <summary>Text after the placeholder.</summary>
        public string TokenSuffix = "";

        public int ColSpan = 1;
        public int RowSpan = 1;

        public string BackgroundHex;
        public float BorderTopWidth, BorderRightWidth, BorderBottomWidth, BorderLeftWidth;

        /// <summary>Font size when the cell declared <c>font-size: Npt</c>, else 10pt.</summary>
        public float FontSizePt = 10f;
        public bool Bold;
        /// <summary>0 = left, 1 = center, 2 = right - the <c>Element.ALIGN_*</c> values.</summary>
        public int HAlign = 0;
        /// <summary>4 = top, 5 = middle, 6 = bottom - the <c>Element.ALIGN_*</c> values.</summary>
        public int VAlign = 6;

        /// <summary><c>mso-rotate</c> in degrees, when declared.</summary>
        public int Rotation;

        /// <summary>True when the cell declared <c>white-space: nowrap</c>.</summary>
        public bool NoWrap;

        /// <summary>Total width of the columns this cell spans. Set by
        /// <see cref="HtmlTableParser.ResolveSharedBorders"/>.</summary>
        public float ColumnWidthPt;

        /// <summary>Total height of the rows this cell spans. Set by
        /// <see cref="HtmlTableParser.ResolveSharedBorders"/>.</summary>
        public float RowHeightPt;

        public ParsedCell() { }
    }

    /// <summary>One <c>&lt;tr&gt;</c> with its cells and its height (15pt when not declared).</summary>
    public class ParsedRow
    {
        public List<ParsedCell> Cells = new List<ParsedCell>();

        public float HeightPt = 15f;

        public ParsedRow() { }
    }

    /// <summary>One parsed <c>&lt;table&gt;</c>. <see cref="ColumnWidthsPt"/> holds one entry per
    /// column after <c>span</c> expansion.</summary>
    public class ParsedTable
    {
        public List<float> ColumnWidthsPt = new List<float>();
        public List<ParsedRow> Rows = new List<ParsedRow>();

        public ParsedTable() { }
    }

    /// <summary>Parses the table out of a Word-emitted HTML file into a <see cref="ParsedTable"/>
    /// the PDF builder can consume directly, using HtmlAgilityPack.</summary>
    public static class HtmlTableParser
    {
        /// <summary>Parses the first <c>&lt;table&gt;</c> in the file.</summary>
        public static ParsedTable Parse(string htmlPath)
        {
            using (FileStream fs = File.OpenRead(htmlPath))
                return Parse(fs, htmlPath);
        }

        public static ParsedTable Parse(Stream htmlStream)
        {
            return Parse(htmlStream, "<stream>");
        }

        private static ParsedTable Parse(Stream htmlStream, string sourceNameForErrors)
        {
            HtmlDocument doc = new HtmlDocument { OptionFixNestedTags = true };
            // The bytes are decoded as windows-1252, the code page this parser reads Word exports
            // with.
            doc.Load(htmlStream, Encoding.GetEncoding("windows-1252"));

            // Only the first style block supplies class rules.
            var styleNode = doc.DocumentNode.SelectSingleNode("//style");
            var classStyles = styleNode != null ? ParseCssClasses(styleNode.InnerHtml) : new Dictionary<string, Dictionary<string, string>>();

            var tableNode = doc.DocumentNode.SelectSingleNode("//table");
            if (tableNode == null)
                throw new InvalidOperationException($"No <table> found in '{sourceNameForErrors}'.");

            var table = new ParsedTable();

            var colNodes = tableNode.SelectNodes("./col");
            foreach (var col in colNodes ?? Enumerable.Empty<HtmlNode>())
            {
                int span = 1;
                string spanAttr = col.GetAttributeValue("span", null);
                // A failed parse leaves span at 0, and the Math.Max below turns that into one
                // column.
                if (spanAttr != null) int.TryParse(spanAttr, out span);

                var decls = ParseDeclarations(col.GetAttributeValue("style", ""));
                // Defaults to 48pt when width is missing or not given in pt.
                float width = ParsePt(decls.GetValueOrDefault("width"), 48f);

                // A `<col span="3">` expands to 3 adjacent columns sharing one width.
                for (int i = 0; i < Math.Max(span, 1); i++) table.ColumnWidthsPt.Add(width);
            }

            var rowNodes = tableNode.SelectNodes("./tr");
            foreach (var tr in rowNodes ?? Enumerable.Empty<HtmlNode>())
            {
                var trDecls = ParseDeclarations(tr.GetAttributeValue("style", ""));
                // Hidden rows are dropped before the grid is built, so rowspans counting them will
                // cover the next visible rows.
                if ((trDecls.GetValueOrDefault("display") ?? "").Trim().Equals("none", StringComparison.OrdinalIgnoreCase))
                    continue;

                var row = new ParsedRow { HeightPt = ParsePt(trDecls.GetValueOrDefault("height"), 15f) };

                // Only direct td children are read; th cells are not.
                var cellNodes = tr.SelectNodes("./td");
                foreach (var td in cellNodes ?? Enumerable.Empty<HtmlNode>())
                {
                    row.Cells.Add(ParseCell(td, classStyles));
                }

                table.Rows.Add(row);
            }

            ResolveSharedBorders(table);

            return table;
        }

        /// <summary>
        /// Rebuilds the cell grid from the row and column spans, records each cell's spanned width and
        /// height, and resolves the borders so each shared edge is drawn only once: a cell keeps its left
        /// and top edge (ruled when it or the neighbour on that side declares a rule) and keeps its right
        /// and bottom edge only on the table's outer boundary. Every ruled edge becomes 0.75pt.
        /// </summary>
        private static void ResolveSharedBorders(ParsedTable table)
        {
            int numCols = table.ColumnWidthsPt.Count;
            int numRows = table.Rows.Count;
            // With no columns or no rows there is no grid. Borders stay as parsed, and
            // ColumnWidthPt and RowHeightPt stay 0.
            if (numCols == 0 || numRows == 0) return;

            // Occupancy pass - rowspan/colspan claim grid cells without those cells appearing as
            // their own <td>s, so the effective grid has to be rebuilt here.
            var occupancy = new ParsedCell[numRows, numCols];
            var spannedAt = new Dictionary<ParsedCell, (int Row, int Col)>();

            for (int r = 0; r < numRows; r++)
            {
                int c = 0;
                foreach (var cell in table.Rows[r].Cells)
                {
                    while (c < numCols && occupancy[r, c] != null) c++;
                    // Cells beyond the last column are never placed. They get no spannedAt entry,
                    // so they keep their declared borders and zero spanned width and height.
                    if (c >= numCols) break;

                    spannedAt[cell] = (r, c);

                    // Spans are clipped to the grid. A rowspan of 3 starting on the second-to-last
                    // row claims only 2 rows.
                    for (int rr = r; rr < Math.Min(r + cell.RowSpan, numRows); rr++)
                        for (int cc = c; cc < Math.Min(c + cell.ColSpan, numCols); cc++)
                            occupancy[rr, cc] = cell;

                    // Advance by the declared span, which may run past numCols. The check above
                    // then stops the row.
                    c += cell.ColSpan;
                }
            }

            var origLeft = new Dictionary<ParsedCell, float>();
            var origTop = new Dictionary<ParsedCell, float>();
            var origRight = new Dictionary<ParsedCell, float>();
            var origBottom = new Dictionary<ParsedCell, float>();
            foreach (var cell in spannedAt.Keys)
            {
                origLeft[cell] = cell.BorderLeftWidth;
                origTop[cell] = cell.BorderTopWidth;
                origRight[cell] = cell.BorderRightWidth;
                origBottom[cell] = cell.BorderBottomWidth;
            }

            // Resolve each edge from the ORIGINAL widths only - writing committed results back mid-loop
            // would let one edge's fix read as the sibling edge's opposing neighbor in the next iteration.
            var resolved = new Dictionary<ParsedCell, float[]>();
            foreach (var kv in spannedAt)
            {
                var cell = kv.Key;
                var (r, c) = kv.Value;
                // For example, r = 1 with RowSpan = 2 gives rBottom = 2, the last row this cell
                // covers.
                int rBottom = Math.Min(r + cell.RowSpan, numRows) - 1;
                int cRight = Math.Min(c + cell.ColSpan, numCols) - 1;

                float cellWidthPt = 0f;
                for (int col = c; col <= cRight; col++) cellWidthPt += table.ColumnWidthsPt[col];
                cell.ColumnWidthPt = cellWidthPt;

                float cellHeightPt = 0f;
                for (int row = r; row <= rBottom; row++) cellHeightPt += table.Rows[row].HeightPt;
                cell.RowHeightPt = cellHeightPt;

                var leftNeighbor = c > 0 ? occupancy[r, c - 1] : null;
                // Neighbours are taken only at the cell's top-left slot. For a cell spanning
                // several rows or columns, the other cells along that edge are not consulted.
                var topNeighbor = r > 0 ? occupancy[r - 1, c] : null;

                // Left and top edges are ruled when either this cell or the neighbour on that side declares
                // a rule; right and bottom edges only count on the table boundary.
                float newLeft = Math.Max(origLeft[cell], leftNeighbor != null ? origRight[leftNeighbor] : 0f);
                float newTop = Math.Max(origTop[cell], topNeighbor != null ? origBottom[topNeighbor] : 0f);
                // Interior right and bottom edges are cleared because the neighbour's left or top
                // edge, resolved above, draws that line instead.
                float newRight = cRight == numCols - 1 ? origRight[cell] : 0f;
                float newBottom = rBottom == numRows - 1 ? origBottom[cell] : 0f;

                // Any positive declared width becomes 0.75pt, so all rules come out uniform no
                // matter what the source declared.
                resolved[cell] = new[]
                {
                    newLeft > 0 ? 0.75f : 0f,
                    newTop > 0 ? 0.75f : 0f,
                    newRight > 0 ? 0.75f : 0f,
                    newBottom > 0 ? 0.75f : 0f
                };
            }

            foreach (var kv in resolved)
            {
                kv.Key.BorderLeftWidth = kv.Value[0];
                kv.Key.BorderTopWidth = kv.Value[1];
                kv.Key.BorderRightWidth = kv.Value[2];
                kv.Key.BorderBottomWidth = kv.Value[3];
            }
        }

        private static ParsedCell ParseCell(HtmlNode td, Dictionary<string, Dictionary<string, string>> classStyles)
        {
            var decls = new Dictionary<string, string>();

            string classAttr = td.GetAttributeValue("class", null);
            // The class attribute is matched as one whole string, so "a b" finds no rule.
            if (classAttr != null && classStyles.TryGetValue(classAttr, out var classDecls))
            {
                // Class declarations go in first so the inline style can override them key by key.
                foreach (var kv in classDecls) decls[kv.Key] = kv.Value;
            }

            foreach (var kv in ParseDeclarations(td.GetAttributeValue("style", "")))
                decls[kv.Key] = kv.Value;

            var cell = new ParsedCell
            {
                ColSpan = GetIntAttr(td, "colspan", 1),
                RowSpan = GetIntAttr(td, "rowspan", 1),
            };

            string text = HtmlEntity.DeEntitize(td.InnerText ?? "").Trim();
            // Collapse Word's leftover non-breaking-space / whitespace runs down to plain spacing.
            text = Regex.Replace(text, @"\s+", " ");
            if (text == "\u00A0") text = "";
            cell.Text = text;

            // Only the first placeholder is captured. "Alt: {{ alt }} ft" gives Token "alt",
            // prefix "Alt: " and suffix " ft".
            var tokenMatch = Regex.Match(text, @"\{\{([^{}]+)\}\}");
            if (tokenMatch.Success)
            {
                cell.Token = tokenMatch.Groups[1].Value.Trim();
                cell.TokenPrefix = text.Substring(0, tokenMatch.Index);
                cell.TokenSuffix = text.Substring(tokenMatch.Index + tokenMatch.Length);
            }

            string bg = decls.GetValueOrDefault("background");
            // Only hex colours are kept; named colours leave BackgroundHex null.
            if (!string.IsNullOrWhiteSpace(bg) && bg.StartsWith("#"))
                cell.BackgroundHex = bg.Trim();

            // The border shorthand is the fallback for each side. A side-specific declaration
            // wins, and "none" there clears it.
            float defaultBorder = ParseBorderWidth(decls.GetValueOrDefault("border"));
            cell.BorderTopWidth = ParseBorderWidth(decls.GetValueOrDefault("border-top"), defaultBorder);
            cell.BorderRightWidth = ParseBorderWidth(decls.GetValueOrDefault("border-right"), defaultBorder);
            cell.BorderBottomWidth = ParseBorderWidth(decls.GetValueOrDefault("border-bottom"), defaultBorder);
            cell.BorderLeftWidth = ParseBorderWidth(decls.GetValueOrDefault("border-left"), defaultBorder);

            string textAlign = (decls.GetValueOrDefault("text-align") ?? "").Trim();
            switch (textAlign)
            {
                // Matching is case-sensitive; any other value, such as "justify", falls to left.
                case "center": cell.HAlign = 1; break;
                case "right": cell.HAlign = 2; break;
                default: cell.HAlign = 0; break;
            }

            string vAlign = (decls.GetValueOrDefault("vertical-align") ?? "").Trim();
            switch (vAlign)
            {
                case "top": cell.VAlign = 4; break;
                case "middle": cell.VAlign = 5; break;
                default: cell.VAlign = 6; break; // no vertical-align declared means bottom
            }

            string fontWeight = decls.GetValueOrDefault("font-weight");
            // Only numeric weights count. A keyword like "bold" leaves Bold false.
            if (int.TryParse(fontWeight, out int weight))
                cell.Bold = weight >= 600;

            // Per-cell font size, defaulting to 10pt.
            cell.FontSizePt = ParsePt(decls.GetValueOrDefault("font-size"), 10f);

            // Non-integer rotation values leave Rotation at 0.
            if (int.TryParse(decls.GetValueOrDefault("mso-rotate"), out int rotation))
                cell.Rotation = rotation;

            cell.NoWrap = (decls.GetValueOrDefault("white-space") ?? "").Trim()
                .Equals("nowrap", StringComparison.OrdinalIgnoreCase);

            return cell;
        }

        /// <summary>Parses a `&lt;style&gt;` block's `.name { ...; }` class rules.</summary>
        private static Dictionary<string, Dictionary<string, string>> ParseCssClasses(string styleBlockHtml)
        {
            var result = new Dictionary<string, Dictionary<string, string>>();
            // Any ".name {...}" in the block matches, including the class part of a compound
            // selector. A later rule for the same name replaces an earlier one.
            var matches = Regex.Matches(styleBlockHtml, @"\.([\w\-]+)\s*\{([^}]*)\}");
            foreach (Match m in matches)
            {
                result[m.Groups[1].Value] = ParseDeclarations(m.Groups[2].Value);
            }
            return result;
        }

        /// <summary>Splits a `prop: value; prop: value` declaration block into a lowercased-key map.</summary>
        private static Dictionary<string, string> ParseDeclarations(string cssText)
        {
            var map = new Dictionary<string, string>();
            if (string.IsNullOrWhiteSpace(cssText)) return map;
            foreach (string decl in cssText.Split(new[] { ';' }))
            {
                int colon = decl.IndexOf(':');
                // This skips pieces with no colon or an empty property name. A value containing
                // colons keeps everything after the first one.
                if (colon <= 0) continue;
                string key = decl.Substring(0, colon).Trim().ToLowerInvariant();
                string value = decl.Substring(colon + 1).Trim();
                if (key.Length > 0) map[key] = value;
            }
            return map;
        }

        /// <summary>Reads a `0.5pt solid #000000` / `0.5pt` / `none` border declaration into points.</summary>
        private static float ParseBorderWidth(string value, float fallback = 0f)
        {
            if (string.IsNullOrWhiteSpace(value)) return fallback;
            if (value.Trim().Equals("none", StringComparison.OrdinalIgnoreCase)) return 0f;
            // Only pt widths are read, taking the first number followed by "pt". Other units fall
            // back.
            var m = Regex.Match(value, @"([\d.]+)\s*pt");
            return m.Success ? float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) : fallback;
        }

        /// <summary>Reads a `Npt` dimension value (width/height) into points.</summary>
        private static float ParsePt(string value, float fallback)
        {
            if (string.IsNullOrWhiteSpace(value)) return fallback;
            // A value in px, em or % is not converted and returns the fallback.
            var m = Regex.Match(value, @"([\d.]+)\s*pt");
            return m.Success ? float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) : fallback;
        }

        private static int GetIntAttr(HtmlNode node, string name, int fallback)
        {
            string raw = node.GetAttributeValue(name, null);
            // A missing or non-numeric attribute gives the fallback.
            return (raw != null && int.TryParse(raw, out int v)) ? v : fallback;
        }

        private static string GetValueOrDefault(this Dictionary<string, string> dict, string key)
        {
            // A missing key yields null, which callers coalesce or pass to parsers that treat it
            // as absent.
            return dict.TryGetValue(key, out string v) ? v : null;
        }
    }
}
