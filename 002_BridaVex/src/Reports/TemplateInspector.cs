using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace BridaVex.Reports
{
    /// <summary>
    /// Scans an exported .htm sheet (via <see cref="HtmlTableParser"/>) and
    /// writes a starting-point <c>&lt;Name&gt;_TokenFormatMapGenerated</c> /
    /// <c>&lt;Name&gt;_Data</c> skeleton to disk. The sheet may be a single
    /// .htm file, a folder of them, or a .htm file embedded as an assembly
    /// resource.
    ///
    /// The generated map is just a skeleton: every token is emitted as
    /// <c>""</c> (plain text, no formatting - an empty spec), with a comment
    /// if that token appears more than once in the sheet (every occurrence
    /// resolves to the same value, so a duplicate is a "confirm this is
    /// intended" signal rather than a bug). Replace the empty string with a
    /// format string (e.g. "#.##V" or "#.#°") to opt that token into number
    /// formatting, or with a typed <c>TokenFormat</c> for a prefix or a date.
    /// </summary>
    public static class TemplateInspector
    {
        /// <summary>
        /// Makes an arbitrary string (typically a sheet/file name) safe to use as
        /// part of a C# identifier for a generated class name.
        /// </summary>
        public static string SanitizeIdentifier(string name)
        {
            // Every character that is not a letter or digit becomes '_'. For example, "fuel-log 2"
            // becomes "fuel_log_2".
            var cleaned = new string(name.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
            // A C# identifier cannot be empty or start with a digit, so a '_' is put in front. For
            // example, "737" becomes "_737", and "" becomes "_".
            if (cleaned.Length == 0 || char.IsDigit(cleaned[0])) cleaned = "_" + cleaned;
            // Only the first character is uppercased. After the step above it always exists, so
            // indexing [0] cannot fail.
            return char.ToUpperInvariant(cleaned[0]) + cleaned.Substring(1);
        }

        /// <summary>
        /// Scans one .htm file and writes both generated skeletons into
        /// <paramref name="outputDir"/>.
        /// </summary>
        public static SheetScanResult ScanAndGenerate(string htmlPath, string outputDir, string namespaceName)
        {
            var parsed = HtmlTableParser.Parse(htmlPath);
            var sheetId = SanitizeIdentifier(Path.GetFileNameWithoutExtension(htmlPath));
            return ScanAndGenerateCore(parsed, sheetId, htmlPath, Path.GetFileName(htmlPath), outputDir, namespaceName);
        }

        /// <summary>
        /// Scans every .htm/.html file in a folder (see <see cref="ScanAndGenerate(string, string, string)"/>).
        /// A file matched by both patterns is only scanned once.
        /// </summary>
        public static SheetScanResult[] ScanFolderAndGenerate(string folderPath, string outputDir, string namespaceName)
        {
            // On Windows, a search pattern with a three-letter extension like "*.htm" also matches
            // ".html" files. The same file can therefore come back from both searches, which is
            // why Distinct is used. The order is sorted so the results come out the same from run
            // to run.
            var files = Directory.GetFiles(folderPath, "*.htm")
                .Concat(Directory.GetFiles(folderPath, "*.html"))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(f => f)
                .ToArray();

            // Each file writes its own two outputs. Two file names that sanitize to the same
            // identifier write to the same paths, and the later file overwrites the earlier.
            return files.Select(f => ScanAndGenerate(f, outputDir, namespaceName)).ToArray();
        }

        /// <summary>
        /// The tokens found in an .htm file, sorted, without generating either
        /// skeleton.
        /// </summary>
        public static string[] GetTokens(string htmlPath)
            => GetTokenOccurrenceCounts(HtmlTableParser.Parse(htmlPath)).Keys.OrderBy(t => t).ToArray();

        /// <summary>
        /// Every token found in an .htm file, paired with how many times it
        /// appears.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, int> GetTokenOccurrenceCounts(string htmlPath)
            => GetTokenOccurrenceCounts(HtmlTableParser.Parse(htmlPath));

        /// <summary>
        /// The tokens that appear more than once in an .htm file, returned as
        /// {token, occurrenceCount} pairs sorted by token, without generating
        /// either skeleton file.
        /// </summary>
        public static (string Token, int Count)[] GetDuplicateTokens(string htmlPath)
            => DuplicatesFromCounts(GetTokenOccurrenceCounts(htmlPath));

        /// <summary>
        /// Builds the skeleton format map source text (no file I/O - the same
        /// content <see cref="ScanAndGenerate(string, string, string)"/>
        /// writes to disk).
        /// </summary>
        public static string GenerateFormatMapSkeleton(string htmlPath, string namespaceName, string className)
            => BuildFormatMapSkeleton(GetTokenOccurrenceCounts(htmlPath), Path.GetFileName(htmlPath), namespaceName, className);

        /// <summary>
        /// Builds the skeleton <c>*_Data</c> source text (no file I/O -
        /// the same content <see cref="ScanAndGenerate(string, string, string)"/>
        /// writes to disk).
        /// </summary>
        public static string GenerateDataSkeleton(string htmlPath, string namespaceName, string className)
            => BuildDataSkeleton(GetTokenOccurrenceCounts(htmlPath), Path.GetFileName(htmlPath), namespaceName, className);

        /// <summary>
        /// Loads one embedded .htm resource as a stream, by prefix plus sheet
        /// name (the ".htm" extension is appended).
        /// </summary>
        public static Stream GetResourceStream(Assembly assembly, string resourceNamePrefix, string sheetName)
        {
            var resourceName = resourceNamePrefix + sheetName + ".htm";
            var stream = assembly.GetManifestResourceStream(resourceName);
            // The error lists every resource name in the assembly, because a wrong prefix or
            // namespace is the usual reason a lookup fails.
            if (stream == null)
            {
                throw new InvalidOperationException(
                    $"Embedded resource not found: '{resourceName}'. " +
                    $"Available resources in this assembly: {string.Join(", ", assembly.GetManifestResourceNames())}");
            }
            return stream;
        }

        /// <summary>
        /// Scans one .htm file embedded as an assembly resource (rather than a
        /// file on disk) and writes both generated skeletons into
        /// <paramref name="outputDir"/>. The generated class name is a
        /// sanitized version of the sheet name.
        /// </summary>
        public static SheetScanResult ScanAndGenerate(
            Assembly assembly, string resourceNamePrefix, string sheetName, string outputDir, string namespaceName)
        {
            // The stream is disposed when this method returns, so parsing has to finish inside it.
            using var stream = GetResourceStream(assembly, resourceNamePrefix, sheetName);
            var parsed = HtmlTableParser.Parse(stream);

            var sheetId = SanitizeIdentifier(sheetName);
            // The resource name is rebuilt the same way GetResourceStream builds it. It serves as
            // both the source id in the result and the description in the generated comment.
            var resourceName = resourceNamePrefix + sheetName + ".htm";
            return ScanAndGenerateCore(parsed, sheetId, resourceName, resourceName, outputDir, namespaceName);
        }

        /// <summary>
        /// Scans every sheet passed in (see
        /// <see cref="ScanAndGenerate(Assembly, string, string, string, string)"/>).
        /// </summary>
        public static SheetScanResult[] ScanResourcesAndGenerate(
            Assembly assembly, string resourceNamePrefix, System.Collections.Generic.IEnumerable<string> sheetNames,
            string outputDir, string namespaceName)
        {
            return sheetNames
                .Select(name => ScanAndGenerate(assembly, resourceNamePrefix, name, outputDir, namespaceName))
                .ToArray();
        }

        private static System.Collections.Generic.Dictionary<string, int> GetTokenOccurrenceCounts(ParsedTable parsed)
        {
            // Cells without a token are ignored. A sheet with no tokens produces empty
            // dictionaries, and the skeletons still compile.
            return parsed.Rows.SelectMany(r => r.Cells)
                .Where(c => c.Token != null)
                .GroupBy(c => c.Token!)
                .ToDictionary(g => g.Key, g => g.Count());
        }

        private static (string Token, int Count)[] DuplicatesFromCounts(System.Collections.Generic.Dictionary<string, int> counts)
        {
            // Only tokens that appear two or more times are listed. The list is sorted by name so
            // it matches the order in the generated files.
            return counts
                .Where(kv => kv.Value > 1)
                .OrderBy(kv => kv.Key)
                .Select(kv => (kv.Key, kv.Value))
                .ToArray();
        }

        private static SheetScanResult ScanAndGenerateCore(
            ParsedTable parsed, string sheetId, string resultSourceId, string commentSourceDescription,
            string outputDir, string namespaceName)
        {
            var counts = GetTokenOccurrenceCounts(parsed);

            // The base name stays without "Generated" so that the comment below can refer to it.
            // Only the emitted class name and the file name carry the suffix.
            var formatMapClassName = sheetId + "_TokenFormatMap";
            var formatMapSource = BuildFormatMapSkeleton(counts, commentSourceDescription, namespaceName, formatMapClassName + "Generated");
            // File.WriteAllText overwrites any file that is already there. Running the scan again
            // throws away edits made to a generated file at this path.
            var formatMapPath = Path.Combine(outputDir, formatMapClassName + "Generated.generated.cs");
            // Deliberately different class name than the real *_TokenFormatMap this is
            // a skeleton for - two classes with the same name in the same namespace
            // wouldn't compile.
            File.WriteAllText(formatMapPath, formatMapSource);

            var dataClassName = sheetId + "_Data";
            var dataSource = BuildDataSkeleton(counts, commentSourceDescription, namespaceName, dataClassName);
            var dataPath = Path.Combine(outputDir, dataClassName + ".generated.cs");
            File.WriteAllText(dataPath, dataSource);

            // FormatMapClassName reports the emitted name, including "Generated", and not the base
            // name.
            return new SheetScanResult
            {
                HtmlPath = resultSourceId,
                SheetId = sheetId,
                Tokens = counts.Keys.OrderBy(t => t).ToArray(),
                Duplicates = DuplicatesFromCounts(counts),
                FormatMapClassName = formatMapClassName + "Generated",
                FormatMapPath = formatMapPath,
                DataClassName = dataClassName,
                DataFilePath = dataPath
            };
        }

        private static string BuildFormatMapSkeleton(
            System.Collections.Generic.Dictionary<string, int> counts, string sourceDescription,
            string namespaceName, string className)
        {
            // Tokens are written sorted, so rerunning on an unchanged sheet produces the same
            // text.
            var tokens = counts.Keys.OrderBy(t => t).ToArray();
            var sb = new StringBuilder();
            sb.AppendLine("using System.Collections.Generic;");
            sb.AppendLine("using Reports;");
            sb.AppendLine();
            sb.AppendLine($"namespace {namespaceName}");
            sb.AppendLine("{");
            sb.AppendLine($"    // Auto-generated from {sourceDescription} by TemplateInspector - edit freely, this is a one-time starting point.");
            sb.AppendLine("    //");
            sb.AppendLine("    // Every token below defaults to \"\" (plain text, no formatting). Replace it with a short");
            sb.AppendLine("    // format string: only a '.' followed by '#'/'0' switches it to number formatting - the");
            sb.AppendLine("    // count of '#'/'0' after the '.' is the decimal places, and anything after that is a");
            sb.AppendLine("    // literal suffix. A leading '#'/'0' with no '.' is just a placeholder and is ignored.");
            sb.AppendLine("    //");
            sb.AppendLine("    //   \"#.###\"   -> number, 3 decimal places, no suffix (e.g. \"1.234\")");
            sb.AppendLine("    //   \"#.##V\"   -> number, 2 decimal places, \"V\" suffix (e.g. \"1.23V\")");
            sb.AppendLine("    //   \"#.#°\"    -> number, 1 decimal place, \"°\" suffix (e.g. \"25.3°\")");
            sb.AppendLine("    //   \"V\"       -> no decimal control, just append \"V\" to the value as-is");
            sb.AppendLine("    //   \"#V\"      -> same as \"V\" - a lone '#' with no '.' does nothing on its own");
            sb.AppendLine("    //");
            sb.AppendLine("    // For anything this shorthand doesn't cover - a prefix, or a date - use the full form:");
            sb.AppendLine("    //   new TokenFormat { Type = TokenValueType.Date, DateFormat = \"yyyy-MM-dd\" }");
            sb.AppendLine("    //   new TokenFormat { Type = TokenValueType.Number, Decimals = 2, Prefix = \"$\" }");
            sb.AppendLine($"    public static class {className}");
            sb.AppendLine("    {");
            sb.AppendLine("        public static readonly Dictionary<string, TokenFormat> Map = new Dictionary<string, TokenFormat>");
            sb.AppendLine("        {");
            foreach (var token in tokens)
                sb.AppendLine($"            [\"{token}\"] = \"\",{DuplicateNote(counts[token])}");
            sb.AppendLine("        };");
            sb.AppendLine();
            // A token missing from Map gets TokenFormat.Default, which is plain text.
            sb.AppendLine("        public static TokenFormat Get(string token) => Map.TryGetValue(token, out var f) ? f : TokenFormat.Default;");
            sb.AppendLine("    }");
            sb.AppendLine("}");
            return sb.ToString();
        }

        private static string BuildDataSkeleton(
            System.Collections.Generic.Dictionary<string, int> counts, string sourceDescription,
            string namespaceName, string className)
        {
            var tokens = counts.Keys.OrderBy(t => t).ToArray();
            var sb = new StringBuilder();
            sb.AppendLine("using System.Collections.Generic;");
            sb.AppendLine();
            sb.AppendLine($"namespace {namespaceName}");
            sb.AppendLine("{");
            sb.AppendLine($"    // Auto-generated from {sourceDescription} by TemplateInspector.");
            sb.AppendLine("    //");
            sb.AppendLine("    // Replace \"null\" on each line with the real value (a literal, a variable, or a call into");
            sb.AppendLine("    // your own measurement/data code) - e.g. data[\"ATIS\"] = GetAtisText();");
            sb.AppendLine("    // Every line already compiles, so you can fill these in one at a time, in any order,");
            sb.AppendLine("    // and rebuild successfully at any point along the way.");
            sb.AppendLine($"    public static class {className}");
            sb.AppendLine("    {");
            sb.AppendLine("        public static Dictionary<string, object> Build()");
            sb.AppendLine("        {");
            sb.AppendLine("            var data = new Dictionary<string, object>();");
            sb.AppendLine();
            foreach (var token in tokens)
                sb.AppendLine($"            data[\"{token}\"] = null; // fill in{DuplicateNote(counts[token])}");
            sb.AppendLine();
            sb.AppendLine("            return data;");
            sb.AppendLine("        }");
            sb.AppendLine("    }");
            sb.AppendLine("}");
            return sb.ToString();
        }

        /// <summary>
        /// The note is added only when a token appears more than once. Every occurrence of that
        /// token gets the same value.
        /// </summary>
        private static string DuplicateNote(int occurrenceCount)
            => occurrenceCount > 1
                ? $" // appears {occurrenceCount}x in the sheet - same value fills every occurrence, confirm that's intended"
                : "";

    }
}
