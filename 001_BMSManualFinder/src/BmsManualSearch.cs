/*
 * Builds a word index of PDF manuals, searches it, and finds a browser or PDF reader to open the
 * hits. Main checks that the per-user Config folder exists, then InitVars discovers browsers and
 * the default PDF reader into radioButtonSimpleBrowsers, creates the index table dataTable and the
 * result table resultsTable, and tries StoredDataRead to reload an earlier index from the CSV
 * files under MExePath\Files. BuildWordDataTable otherwise reads every PDF named in
 * Config\ManualList.cfg with PdfPig, adds one row per word in reading order, and writes the CSV
 * files back. Search and SearchNew rely on that row order, treating neighbouring rows as
 * neighbouring words, and pass each hit to storeResult, which keeps one result row per manual,
 * section and page. All state is in static fields, so InitVars has to run before any index read,
 * build or search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Outline;
using UglyToad.PdfPig.Content;
using System.IO;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Text;												
using Word=UglyToad.PdfPig.Content.Word;
using Microsoft.Win32;
using BMSManualFinder.Properties;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;


namespace BMSManualFinder
{
    public static class BmsManualSearch
    {
        /// <summary>
        /// Raised with a null sender because the class is static; so far only the indexingProgress
        /// setter raises it, with the name "indexingProgress".
        /// </summary>
        public static event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local before the null test, so a subscriber leaving between
        /// the test and the call cannot turn the call into a null invocation.
        /// </summary>
        private static void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(null, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Per-user root for the tool: its Config subfolder holds Reader.cfg, Browser.cfg and
        /// ManualList.cfg, and its Files subfolder holds the CSV index files read by StoredDataRead
        /// and written by the build methods.
        /// </summary>
        public static string MExePath = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games", "DraroNo\\BMSManualFinder");
        /// <summary>
        /// Search output, keyed by Manual, Section and Page, so one page of one section yields at
        /// most one row however many hits it has; each search clears it first.
        /// </summary>
        public static DataTable resultsTable;
        /// <summary>
        /// Stays -99 until the first search has run; each search then resets it to 0 and counts
        /// only the rows storeResult actually added, not the raw matches.
        /// </summary>
        public static int RecordsFoundCount = -99;
        /// <summary>
        /// Set only by BrowserStatus, when every line it read from Browser.cfg pointed at a missing
        /// file; an empty Browser.cfg also sets it, since 0 lines equals 0 disabled.
        /// </summary>
        public static bool allBrowsersDisabled = false;
        /// <summary>
        /// Word index: one row per word, added in the order the words were read, so a row's
        /// position stands for the word's place in the text and runs on from one manual into the
        /// next.
        /// </summary>
        public static DataTable dataTable = null;
        /// <summary>
        /// Maps a manual's file name to its full path; storeResult reverses it to get the name
        /// shown in the Manual column.
        /// </summary>
        public static Dictionary<string, string> fullPathLookup = null;
        /// <summary>
        /// Every set raises PropertyChanged, even when the value does not change.
        /// </summary>
        public static int indexingProgress
        {
            get { return _indexingProgress; }
            set { _indexingProgress = value; OnPropertyChanged("indexingProgress"); }
        }
        public static bool indexPopulatedFromCSV = false;
        public static bool IsBMSInstalled = false;
        public static string indexPopulatedFromCSVMsg= string.Empty;
        public static string indexLastModifiedTimestamp = string.Empty;
        public static bool indexBuilt = false;
        static int _indexingProgress = 20;
        /// <summary>
        /// Name-to-(path, exists) map; BrowserStatus, BrowserNew and GetSystemDefaultPDFReader each
        /// replace it with a new dictionary, but only BrowserStatus puts entries in it.
        /// </summary>
        public static Dictionary<string, (string, bool)>  browsers = null;
        /// <summary>
        /// The position of a path in this list is the FileIdx stored in dataTable rows and in
        /// pdffiles.csv, and storeResult indexes it with that FileIdx, so the list and the index
        /// have to come from the same build.
        /// </summary>
        private static List<string> files =null;//to keep PDF full paths
        /// <summary>
        /// Set by InitVars, from its argument or from the registry; an empty string when the
        /// registry key is missing.
        /// </summary>
        public static string docRoot = null;
        /// <summary>
        /// Root folder recorded with a stored index, read back from pdfRoot.csv by StoredDataRead.
        /// </summary>
        public static string docRootFromReadIndex = null;
        /// <summary>
        /// Filled by InitVars in this order: the browsers chosen by BrowserNew, an extra one from
        /// Browser.cfg, then the PDF reader tagged "Reader".
        /// </summary>
        public static List<radioBrowser> radioButtonSimpleBrowsers;
        /// <summary>
        /// Created in InitVars; most methods here call it without a null test, so they depend on
        /// InitVars having run first.
        /// </summary>
        public static LogWriter logger = null;


        /// <summary>
        /// Windows Forms needs the UI thread to be single-threaded apartment for its message loop
        /// and COM-based controls.
        /// </summary>
        [STAThread]
        static void Main()
        {
	        //The folder MExePath = USERPROFILE\Saved Games\DraroNo\BMSManualFinder is created when the MSI
            //installer is run. If it doesn't exist, something is seriously wrong, so cannot start application
            if(!Directory.Exists(MExePath+"\\Config"))
            {
                MessageBox.Show("It appears that the BMS Manual Finder is not installed correctly. Please reinstall the application.");
                return;
            }
            // Applies the project's Windows Forms start-up settings; it has to come before any
            // form is created.
            ApplicationConfiguration.Initialize();
            // InitVars runs before the form is shown so the form finds the browser list and any
            // stored index already loaded.
            InitVars();
            Application.Run(new SearchForm());
        }
        
        /// <summary>
        /// docFolder replaces the registry lookup; when it is given, IsBMSInstalled is left as it
        /// was.
        /// </summary>
        public static void InitVars(string docFolder = null)
        {
            //if a docFolder is not known, look up the default BMS installation location
            if (docFolder != null)
            {
                docRoot = docFolder;
            }
            else
            {
                // findBaseDir returns an empty string when the registry key is absent, which
                // leaves IsBMSInstalled false and docRoot empty.
                docRoot = findBaseDir("Falcon BMS 4.37");
                if (docRoot != string.Empty)
                {
                    IsBMSInstalled = true;
                }
            }

            // A new logger is made on each call of InitVars.
            logger = new LogWriter("Kick-off BMS Manual Finder");
            logger.LogWrite(string.Format("BMS Installed on PC:{0}. BMS install location of Docs (if true): {1}", IsBMSInstalled, docRoot));

            //discover browsers to populate radioButton options

            radioButtonSimpleBrowsers = new List<radioBrowser> {           };

            // BrowserNew runs on a pool thread, so its awaits don't need this thread, and it is
            // waited for, so the browsers come before the reader added below.
            Task.Run(() => BrowserNew(radioButtonSimpleBrowsers, logger)).Wait();


            // The reader is added after BrowserNew has finished, so it always comes after the
            // browsers in the list; a null result (no known default and no valid Reader.cfg entry)
            // adds nothing.
            radioBrowser pdfReader = GetSystemDefaultPDFReader();
            if(pdfReader != null)
            {
              pdfReader.Type = "Reader";
              radioButtonSimpleBrowsers.Add(pdfReader);
            }

            Thread.Sleep(100);//to give BrowserNew thread a chance to execute before kicking off StoredDataRead()

            // New, empty collections are created here for StoredDataRead to fill; a later InitVars
            // call discards any index already loaded.
            files = new List<string>();
            fullPathLookup = new Dictionary<string, string>();

            dataTable = new DataTable();                                        //meant for indexing
            // Columns: FileIdx is the position in files, cleanWord the word after cleanWord(),
            // docIdx a counter that starts at 1 for each PDF and runs across its pages, PageNo the
            // page, and BookmarkName the section title or "NA".
            DataColumn FileIdxCol = dataTable.Columns.Add("FileIdx", typeof(Int32));
            DataColumn textCol = dataTable.Columns.Add("cleanWord", typeof(String));
            DataColumn WordIndexCol = dataTable.Columns.Add("docIdx", typeof(Int32));
            DataColumn PageNoCol = dataTable.Columns.Add("PageNo", typeof(Int32));
            DataColumn BookmarkCol = dataTable.Columns.Add("BookmarkName", typeof(String));
            // docIdx alone is unique within one PDF, so together with FileIdx the key is unique
            // for a full build; adding a row whose key already exists throws, which StoredDataRead
            // catches and skips.
            dataTable.PrimaryKey = new DataColumn[] { FileIdxCol, textCol, WordIndexCol };

            //see if csv-files containing index exist (stored from previous indexing effort) and use these if so
            var indexReadResult = StoredDataRead(logger);
            // Item1 tells whether a usable index was loaded; Item2 is the message kept for
            // display.
            indexPopulatedFromCSV = indexReadResult.Item1;
            indexPopulatedFromCSVMsg = indexReadResult.Item2;
            //StoredDataRead will populate dataTable if successful
            

            resultsTable = new DataTable();                                        //meant for search results
            // Result columns: the manual's file name, the section title, the page, a file URL
            // ending in #page=N, and a text preview.
            DataColumn resultBookCol = resultsTable.Columns.Add("Manual", typeof(String));
            DataColumn resultBookmarkCol = resultsTable.Columns.Add("Section", typeof(String));
            DataColumn resultPageCol = resultsTable.Columns.Add("Page", typeof(Int32));
            DataColumn resultUrlCol = resultsTable.Columns.Add("URL", typeof(String));
            DataColumn resultPreviewCol = resultsTable.Columns.Add("Preview", typeof(String));
            // The key lets storeResult use Rows.Find to see whether a manual, section and page
            // already has a row.
            resultsTable.PrimaryKey = new DataColumn[] { resultBookCol, resultBookmarkCol, resultPageCol };
        }

        public static void WriteUniqueTermsCsv()
        {
            List<string> uniqueTerms = GetAllUniqueSearchTerms();
            string path = System.IO.Path.Combine(BmsManualSearch.MExePath, "Files", "uniqueTerms.csv");

            using (var writer = new System.IO.StreamWriter(path, false))
            {
                foreach (string term in uniqueTerms)
                {
                    writer.WriteLine(term);
                }
            }
            logger?.LogWrite(string.Format("uniqueTerms.csv written with {0} unique terms.", uniqueTerms.Count));
        }

        /// <summary>
        /// Narrows uniqueTerms.csv to a list of likely useful search terms in smartTerms.csv by
        /// dropping each term that matches any exclusion pattern or looks like a verb form.
        /// </summary>
        public static void WriteSmartTermsCSV()
        {
            string inputPath = System.IO.Path.Combine(MExePath, "Files", "uniqueTerms.csv");
            string outputPath = System.IO.Path.Combine(MExePath, "Files", "smartTerms.csv");

            // Without an input file nothing is written, and an existing smartTerms.csv is left as
            // it is.
            if (!File.Exists(inputPath))
            {
                logger?.LogWrite("uniqueTerms.csv not found.");
                return;
            }

            // Surrounding spaces are removed and blank lines dropped before filtering.
            var rawTerms = File.ReadAllLines(inputPath)
                .Select(t => t.Trim())
                .Where(t => !string.IsNullOrEmpty(t))
                .ToList();

            // A term matching any one pattern is dropped. Example: "radar" matches none of them
            // and is not a verb or verb prefix, so it is kept; "ok" is dropped by the 1-2
            // character pattern.
            var excludePatterns = new List<Regex>
{
    // Most aggressive
    new Regex(@"[^a-zA-Z0-9]", RegexOptions.IgnoreCase),

    // Only non-alphanumeric characters
    new Regex(@"^[^a-zA-Z0-9]*$", RegexOptions.IgnoreCase),

    // 1) plain numeric
    new Regex(@"^\d+$"),

    // 2) hex (0x prefix, hex digits)
    new Regex(@"^0x[0-9a-f]+$", RegexOptions.IgnoreCase),

    // 3) binary (0b prefix, binary digits)
    new Regex(@"^0b[01]+$", RegexOptions.IgnoreCase),

    // 4) starts with a digit but contains at least one letter later
    new Regex(@"^\d.*[a-zA-Z]+.*$"),

    // 5) alpha-numeric code-like patterns (3+ letters, 2+ digits, trailing alnum)
    new Regex(@"^[a-z]{3,}\d{2,}[a-z\d]{2,}$", RegexOptions.IgnoreCase),

    // 8) UUID/hash-like
    new Regex(@"^[a-f0-9]{8,}$", RegexOptions.IgnoreCase),

    // 9) long strings
    new Regex(@"^.{21,}$", RegexOptions.IgnoreCase),

    // 10) repeated chars
    new Regex(@"([a-zA-Z])\1{2,}", RegexOptions.IgnoreCase),

    // 13) derivational suffixes
    new Regex(@".*(tion|ness|ment|ably|ably|icity|iveness|fulness)$", RegexOptions.IgnoreCase),

    // 15) alpha+num+alpha code
    new Regex(@"[a-zA-Z]+\d+[a-zA-Z]+", RegexOptions.IgnoreCase),

    // 16) consonant-only short strings
    new Regex(@"^[^aeiou]{5,}$", RegexOptions.IgnoreCase),

    // 17) Technical prefixes
    new Regex(@"^(simf|inte|cont|prof)", RegexOptions.IgnoreCase),

    // 18) Abstract suffixes
    new Regex(@"(tion|ness|ility|ivity|ement|ation)$", RegexOptions.IgnoreCase),

    // 20) Combined weird patterns
    new Regex(@".*(^aa|^dd|^ff|^ii|^nn|^rr|^tt|^xx|^yy).*", RegexOptions.IgnoreCase),

    // 21) Symbol-only tokens
    new Regex(@"^[!%&*\[\]\\]+$", RegexOptions.IgnoreCase),

    // NEW: Leading asterisk with any optional preceding symbols or anything
    new Regex(@"^\*+.*", RegexOptions.IgnoreCase),

    // NEW: Multiple asterisks anywhere
    new Regex(@"\*{2,}", RegexOptions.IgnoreCase),

    // NEW: Bracketed strings: [Vf]
    new Regex(@"^\[.*?\]$", RegexOptions.IgnoreCase),

    // NEW: Backslash-led: \05
    new Regex(@"^\\.*", RegexOptions.IgnoreCase),

    // 29) Section numbers like "5.2.7" or "6.3.2.8"
    new Regex(@"^\d+(\.\d+){2,}$", RegexOptions.IgnoreCase),

    // 30) Surrounded by double underscores __XXXX__
    new Regex(@"^_+.*_+$", RegexOptions.IgnoreCase),

    // 31) Ellipsis-filled strings (""...."")
    new Regex(@"^.*\.\.\..*$", RegexOptions.IgnoreCase),

    // 32) Control codes like ""control.060"" or ""control-46""
    new Regex(@"^control[\.\-]+[0-9]+$", RegexOptions.IgnoreCase),

    // 33) Strings ending in ""++>"" or ""+>""
    new Regex(@"^.*>$", RegexOptions.IgnoreCase),

    // 34) Strings starting with ""[""
    new Regex(@"^\[.*", RegexOptions.IgnoreCase),

    // 35) 1-2 char - range, d|D, NW|Nw
    new Regex(@"^.{1,2}$", RegexOptions.IgnoreCase),

    // 36) UUID-like:  0006:03ea:0da8::5a3 or mixed colon hex
    new Regex(@"^[a-f0-9]{4}(:[a-f0-9]{4}){7}:\d+$", RegexOptions.IgnoreCase),

};
            // Compared exactly, so they match only lower-case terms; the index stores words
            // lower-cased by cleanWord.
            var knownVerbs = new[]
            {
        "do", "does", "did", "doing", "done",
        "use", "using", "used",
        "make", "makes", "made",
        "have", "has", "had",
        "go", "goes", "went", "gone",
        "can", "could", "may", "might",
        "will", "would", "shall", "should", "must",
        "run"
            };


            var inputTerms = new Dictionary<string, int>();


            // Example: "canopy" passes every pattern, but has no digit and starts with "can", so
            // it is dropped; "f16" has a digit, so the verb-prefix test is skipped and it is kept.
            var filtered = rawTerms
                .Where(term =>
                {

                    if (excludePatterns.Any(rx => rx.IsMatch(term))) return false;
                    if (knownVerbs.Contains(term)) return false;
                    if (!ContainsDigit(term) && knownVerbs.Any(v => term.StartsWith(v))) return false;
                    return true;
                })
                .Distinct()
                .OrderBy(t => t)
                .ToList();

            // Overwrites smartTerms.csv.
            File.WriteAllLines(outputPath, filtered);
            logger?.LogWrite(string.Format("smartTerms.csv written with {0} smart terms.", filtered.Count));
        }

        /// <summary>
        /// For each uninstall key path that exists under regKey, adds the DisplayName of every
        /// subkey that has both a DisplayName and an InstallLocation. Convert.ToString turns a
        /// missing value into an empty string, so the emptiness test also covers absent values, and
        /// an exception on one subkey is swallowed so the others are still read.
        /// </summary>
        private static void FindInstalls(RegistryKey regKey, List<string> keys, List<string> installed)
        {
            foreach (string key in keys)
            {
                using (RegistryKey rk = regKey.OpenSubKey(key))
                {
                    if (rk == null)
                    {
                        continue;
                    }
                    foreach (string skName in rk.GetSubKeyNames())
                    {
                        using (RegistryKey sk = rk.OpenSubKey(skName))
                        {
                            try
                            {
                                var displayName = Convert.ToString(sk.GetValue("DisplayName"));
                                var location = Convert.ToString(sk.GetValue("InstallLocation"));
                                if ((!String.IsNullOrEmpty(displayName)) && (!String.IsNullOrEmpty(location)))
                                {
                                    installed.Add(displayName);
                                }

                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Finds the PDF reader to offer: first the program the user chose for .pdf files, accepted
        /// only if its exe name holds one of three known substrings, then the first entry in
        /// Config\Reader.cfg whose file exists, which overrides it. Returns null when neither gives
        /// a reader.
        /// </summary>
        internal static radioBrowser GetSystemDefaultPDFReader()
        {
            string pdfReader = string.Empty;
            string defaultPdfReaderName = string.Empty;
            RegistryKey regKey = null;
            bool readerFound = false;

            logger.LogWrite("");
            logger.LogWrite("Checking for system default PDF reader ....");
            logger.LogWrite("-------------------------------------------");
            try
            {
                List<String> installedBrowserNames = new List<String>();
                List<String> keys = new List<String>();
                keys.Add(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
                keys.Add(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall");

                //Local Machine
                RegistryKey LocalMachine64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                FindInstalls(LocalMachine64, keys, installedBrowserNames);
                //Current User
                RegistryKey CurrentUser = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                FindInstalls(CurrentUser, keys, installedBrowserNames);
                //Sorted
                installedBrowserNames = installedBrowserNames.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
                installedBrowserNames.Sort();

                // If the UserChoice key is missing, OpenSubKey returns null and calling GetValue
                // on it throws; the catch below then leaves defaultPdfReaderName empty.
                logger.LogWrite("Checking registry: Computer\\HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\.pdf\\UserChoice");
                object registryValueAsObject = Microsoft.Win32.Registry.CurrentUser
                                               .OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice", false).GetValue("ProgId");

                // The default value (name null) of ProgId\shell\open\command under
                // HKEY_CLASSES_ROOT holds the command line used to open the file.
                regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(registryValueAsObject?.ToString() + "\\shell\\open\\command", false);
                if (regKey != null)
                {
                    pdfReader = regKey.GetValue(null)?.ToString();
                }

                readerFound = true;

                // The command line has its quotes removed and is cut just after ".exe". The reader
                // name is taken from the exe's file name.
                pdfReader = pdfReader.ToLower().Replace("\"", "");
                // Example: the command "C:\Apps\Reader\reader.exe" /open "%1" becomes
                // c:\apps\reader\reader.exe /open %1, which does not end in exe and so is cut just
                // after ".exe" to c:\apps\reader\reader.exe.
                if (!pdfReader.EndsWith("exe"))
                {
                    pdfReader = pdfReader.Substring(0, pdfReader.LastIndexOf(".exe", StringComparison.Ordinal) + 4);
                }
                // The file name is taken from the last backslash on, keeping the backslash:
                // \reader.exe in the example.
                string exeFileName = pdfReader.Substring(pdfReader.LastIndexOf(@"\", StringComparison.Ordinal));
                // In \reader.exe, ".exe" starts at 7, so Substring(1, 6) gives "reader".
                string exeBaseName = exeFileName.Substring(1, exeFileName.LastIndexOf(".exe", StringComparison.Ordinal) - 1).ToLower();
                // Capitalises the first letter, giving "Reader"; this name is what the
                // known-reader test below checks.
                defaultPdfReaderName = exeBaseName[0].ToString().ToUpper() + exeBaseName.Substring(1);

                
            }
            catch (Exception ex)
            {
                // After a failure pdfReader holds an error text and defaultPdfReaderName stays
                // empty, so the known-reader test fails and only Reader.cfg can still supply a
                // reader.
                pdfReader = string.Format("ERROR: An exception of type: {0} occurred in method: {1} in the following module: {2}", ex.GetType(),
                    ex.TargetSite, "GetSystemDefaultBrowser()");
                logger.LogWrite("");
                logger.LogWrite(string.Format("Checking registry for system default PDF reader failed ({0})", ex.GetType()));
                logger.LogWrite("-------------------------------------------");
            }

            finally
            {
                // Only the HKEY_CLASSES_ROOT key is closed here.
                regKey?.Close();
            }
            radioBrowser systemDefaultPdfReader=null;
            // Any other default reader is ignored. The short-name checks run in order, so a name
            // containing more than one of the substrings gets the last one that matched.
            if (defaultPdfReaderName.ToLower().Contains("foxit")  || defaultPdfReaderName.ToLower().Contains("acro") ||
                defaultPdfReaderName.ToLower().Contains("sumatra") )
            {
                readerFound = true;
                string shortName = string.Empty;

                if (defaultPdfReaderName.ToLower().Contains("foxit"))
                {
                    shortName = "Foxit";
                }
                if (defaultPdfReaderName.ToLower().Contains("acro"))
                {
                    shortName = "Acrobat";
                }
                if (defaultPdfReaderName.ToLower().Contains("sumatra"))
                {
                    shortName = "Sumatra";
                }

                // The full exe path derived above becomes the reader's executable.
                systemDefaultPdfReader = new radioBrowser(defaultPdfReaderName, pdfReader, shortName);
            }

            if (systemDefaultPdfReader != null)
            {
                logger.LogWrite("");
                logger.LogWrite("Found system default reader " + systemDefaultPdfReader.radioButtonName + " with executable " + systemDefaultPdfReader.ExecutablePath);
                logger.LogWrite("------------------------------------------");
            }
            else
            {
                logger.LogWrite("");
                logger.LogWrite("No system default pdf reader could be found");
            }
            
            //Read the Reader.cfg to get users preference of PDF reader
            
            logger.LogWrite("");
            logger.LogWrite("Checking for user-supplied PDF reader ....");
            logger.LogWrite("------------------------------------------");
            // The shared browsers map is reset here and not filled by this method.
            browsers = new Dictionary<string, (string, bool)>();
            string PreferedPDFFile = MExePath + "/Config/Reader.cfg";
            bool prefRead = false;
            // Reader.cfg is opened without a catch, so if it is missing the exception reaches
            // InitVars.
            using (StreamReader reader = new StreamReader(PreferedPDFFile))
            {
                if (reader != null)
                {
                    string line = reader.ReadLine();
                    // Reading stops at the first empty line, so entries after a blank line are
                    // never read.
                    while (line != null && line != string.Empty)
                    {
                        //Skip commented entries
                        if (!line.StartsWith("#"))
                        {
                            // Lines are expected as name=path; only the text between the first and
                            // second '=' is taken as the path.
                            string[] readerInfo = line.Split('=');
                            string readerName = readerInfo[0];
                            string readerPath = readerInfo[1];
                            // The first entry whose file exists wins (the loop breaks below). It
                            // reuses the system default object when there is one, overwriting its
                            // path and both names, and otherwise builds a new one named after the
                            // entry.
                            if (new FileInfo(readerPath).Exists)
                            {
                                if (systemDefaultPdfReader != null)
                                {
                                    systemDefaultPdfReader.ExecutablePath = readerPath;
                                    systemDefaultPdfReader.Name = readerName;
                                    systemDefaultPdfReader.radioButtonName = readerName;
                                }
                                else
                                {
                                    systemDefaultPdfReader = new radioBrowser(readerName, readerPath, readerName);
                                }
                                prefRead = true;
                                logger.LogWrite("Found user requested reader: " + readerName + " with executable " + readerPath);
                                // readerFound is set once the registry command had been read or a
                                // known reader matched, whether or not a reader object came from
                                // it.
                                if (readerFound == true)
                                {
                                    logger.LogWrite("User requested reader " + readerName + " will be used instead of system default reader " + systemDefaultPdfReader.radioButtonName);
                                }
                                else
                                {
                                    logger.LogWrite("User requested reader " + readerName + " found but no system default reader. " + readerName + " will be available");
                                }
                                break;
                            }
                            else
                            {
                                logger.LogWrite("User requested pdf reader does not seem to contain a valid file reference");
                            }
                        }

                        line = reader.ReadLine();
                    }
                }

            }

            if(prefRead == false)
            {
                logger.LogWrite("");
                logger.LogWrite("No user requested pdf reader found in Config\\Reader.cfg");
            }

            return systemDefaultPdfReader; 
        }

        

        /// <summary>
        /// Returns the lower-cased exe path of the program registered for https links, cut the same
        /// way as the PDF reader command. On any failure it returns a text starting with "ERROR:",
        /// which never equals an exe path, so BrowserNew then finds no default browser.
        /// </summary>
        internal static string GetSystemDefaultBrowser()
        {
            string browser = string.Empty;
            RegistryKey regKey = null;

            try
            {
                using RegistryKey userChoice = Microsoft.Win32.Registry.CurrentUser
                                                      .OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\https\UserChoice", false);
                // A missing UserChoice key makes userChoice null, and this call then throws into
                // the catch.
                object registryValueAsObject = userChoice.GetValue("ProgId");

                regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(registryValueAsObject?.ToString() + "\\shell\\open\\command", false);
                browser = regKey.GetValue(null).ToString();

                browser = browser.ToLower().Replace("\"", "");
                // Example: c:\apps\web\web.exe --single-argument %1 is cut to c:\apps\web\web.exe.
                if (!browser.EndsWith("exe"))
                {
                    browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
                }
            }
            catch (Exception ex)
            {
                browser = string.Format("ERROR: An exception of type: {0} occurred in method: {1} in the following module: {2}", ex.GetType(),
                    ex.TargetSite, "GetSystemDefaultBrowser()");
            }

            finally
            {
                regKey?.Close();
            }
            return browser;                       
        }

        /// <summary>
        /// Look up the installed browsers, then populate dictionary browsers from Browser.cfg
        /// and indicate if no viable browsers were found by setting allBrowsersDisabled accordingly
        /// </summary>
        public static async void BrowserStatus()
        {
            //first just get hold of default browser
            string defaultBrowserExecutable = GetSystemDefaultBrowser();
            // As an async void method, control returns to the caller at this await, and the caller
            // cannot await it or catch its exceptions.
            ReadOnlyCollection<Browser> browsers1 = await PlatformBrowser.GetInstalledBrowsers();
            int defaultBrowserIndex = -99;
            int secondaryBrowserIndex = -99;
            int thirdBrowserIndex = -99;

            List<string> browsersToCheckFor = new List<string>();
            browsersToCheckFor.Add("firefox");
            browsersToCheckFor.Add("chrome");
            browsersToCheckFor.Add("edge");
            browsersToCheckFor.Add("brave");
            browsersToCheckFor.Add("opera");
            browsersToCheckFor.Add("vivaldi");

            //first check for system default browser
            for (int i = 0; i < browsers1.Count; i++)
            {


                Browser browser = browsers1[i];
                // The default path is lower-case, so the installed path is lower-cased before
                // comparing.
                if (defaultBrowserExecutable == browser.ExecutablePath.ToLower())
                {
                    defaultBrowserIndex = i;
                }

                // These entries are skipped before the name checks, so they never take the
                // secondary or third slot.
                if ((browser.Name == "Internet Explorer") || browser.Name.ToLower().Contains("citrix"))
                {
                    //it was found that this "dummy " browser could be returned and crash the application if not handled
                    continue;
                }
                if (browser.Name.ToLower().Contains("chrome"))
                {
                    secondaryBrowserIndex = i;
                }

                if (browser.Name.ToLower().Contains("edge"))
                {
                    thirdBrowserIndex = i;
                }


                Console.WriteLine(browser);

            }

            //now that we know the index for the system default browser...
            for (int i = 0; i < browsers1.Count; i++)
            {
                Browser browser = browsers1[i];

                if (i == defaultBrowserIndex)
                {
                    continue;
                }

                if (i == secondaryBrowserIndex)
                {
                    continue;
                }

                if (i == thirdBrowserIndex)
                {
                    continue;
                }

                if ((browser.Name == "Internet Explorer") || browser.Name.ToLower().Contains("citrix"))
                {
                    //it was found that this "dummy " browser could be returned and crash the application if not handled
                    continue;
                }
                if (browser.Name.ToLower().Contains("brave"))
                {
                    secondaryBrowserIndex = i;
                }

                if (browser.Name.ToLower().Contains("edge"))
                {
                    thirdBrowserIndex = i;
                }

                Console.WriteLine(browser);
            }

            //Read the Browser.cfg to get users preference of brower, OR save file locations if previously used

            int linecount = 0;
            // linecount counts every line read and disabledCount the lines whose file is missing;
            // equal counts set allBrowsersDisabled below.
            int disabledCount = 0;

            // Rebuilt from scratch, so names from an earlier call do not remain.
            browsers = new Dictionary<string, (string, bool)>();

            string PreferedBrowserFile = System.IO.Path.Combine(MExePath, "Config", "Browser.cfg");
            // Browser.cfg has to exist; a missing file throws here and is not caught.
            using (StreamReader reader = new StreamReader(PreferedBrowserFile))
            {
                if (reader != null)
                {
                    string line = reader.ReadLine();
                    // Unlike in BrowserNew, every line up to the first blank one is used here,
                    // including lines starting with '#', and each line must hold an '='.
                    while (line != null && line != string.Empty)
                    {
                        linecount++;
                        string[] browserInfo = line.Split('=');
                        var fileInfo = new FileInfo(browserInfo[1]);
                        if (fileInfo.Exists)
                        {
                            // Names are lower-cased, so a name given twice keeps only its last
                            // path, though both lines are counted.
                            browsers[browserInfo[0].ToLower()] = (browserInfo[1], true);
                        }
                        else
                        {
                            browsers[browserInfo[0].ToLower()] = (browserInfo[1], false);
                            disabledCount++;
                        }
                        line = reader.ReadLine();
                    }
                }
            }

            // Example: three lines of which three have missing files gives 3 == 3 and marks every
            // browser unusable.
            if (linecount == disabledCount)
            {
                allBrowsersDisabled = true;
            }

        }

        
        /// <summary>
        /// Adds to ListOfBrowsers the system default browser, if it is installed, and then
        /// installed browsers matched by name against a fixed list, stopping at two entries in all.
        /// It then adds at most one extra browser from Browser.cfg. InitVars runs it on a pool
        /// thread and waits for it, so the list is complete before the PDF reader is added.
        /// </summary>
        public static async Task BrowserNew(List<radioBrowser> ListOfBrowsers, LogWriter logger)
        {
            //first just get hold of default browser
            string defaultBrowserExecutable = GetSystemDefaultBrowser();

            // The installed-browser list comes from PlatformBrowser; the default path from the
            // registry is matched against it below.
            ReadOnlyCollection<Browser> browsers1 = await PlatformBrowser.GetInstalledBrowsers();
            List < Browser > installedBrowsers = browsers1.ToList();

            logger.LogWrite("");
            logger.LogWrite("Found following browsers installed on system:");
            logger.LogWrite("---------------------------------------------");
            foreach(Browser browser in installedBrowsers)
            {
                logger.LogWrite(browser.Name + "," + browser.ExecutablePath);
            }
            //need to make sure browsers have distinct executable paths
            Dictionary<string, int> distinctExe = new Dictionary<string, int>();
            for (int i = 0; i < installedBrowsers.Count; i++)
            {
                // Keyed by lower-cased exe path, so a browser listed twice with the same
                // executable is kept once, the later index winning.
                distinctExe[installedBrowsers[i].ExecutablePath.ToLower()] = i;
            }

            List<Browser> distintBrowsers = new List<Browser>();
            foreach (string exePath in distinctExe.Keys)
            {
                distintBrowsers.Add(installedBrowsers[distinctExe[exePath]]);
            }

            Browser defaultBrowser = null;

            //first check for system default browser in the list
            for (int i = 0; i < distintBrowsers.Count; i++)
            {
                Browser browser = distintBrowsers[i];
                // Both sides are lower-case, so the test ignores case differences in the path.
                if (defaultBrowserExecutable == browser.ExecutablePath.ToLower())
                {
                    defaultBrowser = browser;
                    break;
                }
            }

            // The order of these names sets which installed browsers are tried first after the
            // default.
            List<string> eligibleBrowserNames = new List<string> { "firefox", "chrome", "edge", "brave", "opera", "vivaldi" };
            
            if (defaultBrowser != null)
            {              
                //remove default browser from list, if one already in it
                //so we wan have 3 browsers that is not default
                foreach(string brw in eligibleBrowserNames)
                {
                    // The default browser's own name is removed so it is not offered a second
                    // time. The break right after Remove also ends the foreach before it can move
                    // on over the changed list, which would throw.
                    if (defaultBrowser.Name.ToLower().Contains(brw))
                        {
                        eligibleBrowserNames.Remove(brw);
                        break;
                    }
                }

            }

            List<Browser> radioButtonBrowsers = new List<Browser>();

            // Starts at -1 so that ++radioPosition gives 0 for the first insert; each insert is
            // therefore an append.
            int radioPosition = -1;
            //fill out list with from  defaultBrowser first into list first
            if (defaultBrowser != null)
            {
                radioButtonBrowsers.Insert(++radioPosition, defaultBrowser);
            }

            //fill out rest of the list with firefox, chrome, edge

            foreach (string brw in eligibleBrowserNames)
            {
                // For each wanted name, only the first installed browser whose name contains it is
                // taken.
                foreach (Browser brw2 in distintBrowsers)
                {
                    if(brw2.Name.ToLower().Contains(brw))
                    {
                        radioButtonBrowsers.Insert(++radioPosition, brw2);
                        break;
                    }
                        
                    
                }

                // Once radioPosition reaches 1 the list holds two browsers: the default plus one
                // other, or, with no default, the first two matches.
                if(radioPosition == 1)
                {
                    break;
                }
            }

            logger.LogWrite("");
            logger.LogWrite("Out of installed browsers, these browsers will be used as options:");
            logger.LogWrite("------------------------------------------------------------------");
            foreach (Browser browser in radioButtonBrowsers)
            {
                logger.LogWrite(browser.Name + "," + browser.ExecutablePath);
            }

            for (int i = 0; i < radioButtonBrowsers.Count; i++)
            {


                Browser browser = radioButtonBrowsers[i];
                // The button label is the last space-separated word of the browser name; "Example
                // Web Browser" gives "Browser".
                string[] buttonNameParts = browser.Name.Split(' ');
                ListOfBrowsers.Add(new radioBrowser(browser.Name, browser.ExecutablePath, buttonNameParts[buttonNameParts.Length -1]));
            }


            //Read the Browser.cfg to get users preference of brower, OR save file locations if previously used

            logger.LogWrite("");
            logger.LogWrite("Checking for user-supplied additional browser ....");
            logger.LogWrite("--------------------------------------------------");
            // The shared browsers map is reset here and not filled by this method.
            browsers = new Dictionary<string, (string, bool)>();
            string PreferedBrowserFile = MExePath + "/Config/Browser.cfg";
            bool additionalRequested = false;
            // Browser.cfg has to exist; a missing file throws out of this task, and Wait in
            // InitVars rethrows it.
            using (StreamReader reader = new StreamReader(PreferedBrowserFile))
            {
                if (reader != null)
                {
                    string line = reader.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        //Skip commented entries
                        if (!line.StartsWith("#") && line.Contains('='))
                        {
                            string[] browserInfo = line.Split('=');
                            string[] browserName = browserInfo[0].Split(' ');
                            if (new FileInfo(browserInfo[1]).Exists)
                            {
                                additionalRequested = true;
                                radioBrowser user_requested_browser = new radioBrowser(browserInfo[0], browserInfo[1], browserName[browserName.Length - 1]);
                                logger.LogWrite("Additional user browser found in Browser.cfg: " + user_requested_browser.Name + "," + user_requested_browser.ExecutablePath);

                                // Compared on the lower-cased exe path, so a browser already
                                // chosen above is not added twice.
                                if (!ListOfBrowsers.Any(k => k.ExecutablePath.ToLower() == user_requested_browser.ExecutablePath.ToLower()))
                                {
                                    ListOfBrowsers.Add(user_requested_browser);
                                    logger.LogWrite("Added additional user browser: " + user_requested_browser.Name + "," + user_requested_browser.ExecutablePath);
                                }
                                else
                                {
                                    logger.LogWrite("Additional user browser already on list. Not added");
                                }
                                break;
                            }
                        }
                        line = reader.ReadLine();
                    }
                }

            }

            if (additionalRequested == false)
            {
                logger.LogWrite("No additional user browser requested");

            }
        }


        /// <summary>
        /// Check whether the dictionary-datatable and searchterms exists.
        /// If they do, populate the variables to be returned
        /// </summary>
        /// <returns></returns>
        public static (bool, string) StoredDataRead(LogWriter logger)
        {
            // Loads an earlier index in a fixed order: pdfRoot.csv, pdffiles.csv into files, a
            // check against ManualList.cfg, dataTable.csv into dataTable, then fullPathLookup.csv.
            // It returns (false, message) at the first failure without clearing what was already
            // loaded into files, dataTable or fullPathLookup.
            logger.LogWrite("");
            logger.LogWrite("Checking for pre-existing index ....");
            logger.LogWrite("------------------------------------");

            //check if data and searchterms exists and if they contain something
            
            bool dataTableExists = csvFileExistsAndNotEmpty("dataTable.csv");
            bool pdfFilesExists = csvFileExistsAndNotEmpty("pdffiles.csv");
            bool lookupExists = csvFileExistsAndNotEmpty("fullPathLookup.csv");
            bool rootExists = csvFileExistsAndNotEmpty("pdfRoot.csv");
            

            //if all exists, read dictionary-datatable and searchterms and populate accordingly and return true
            if (!(dataTableExists && pdfFilesExists && lookupExists && rootExists))
            {
                logger.LogWrite("No existing index to read");
                return (false,"No index info available");
            }

            // pdfRoot.csv is written without an index column, so its first line is the root path;
            // only the text before any ';' is taken.
            string PreferedPDFFile = MExePath + "/Files/pdfRoot.csv";
            using (StreamReader reader = new StreamReader(PreferedPDFFile))
            {
                if (reader != null)
                {
                    string line = reader.ReadLine();
                    if (line != null && line != string.Empty)
                    {
                        string[] rootFolder = line.Split(';');
                        docRootFromReadIndex = rootFolder[0];
                    }
                }
            }

            //without a useable docuement root from which to find the manuals, no use for data and fullpathlookup
            if (docRootFromReadIndex == string.Empty)
            {
                return (false, "\\...\\Files\\pdfRoot.csv appears empty");//no index found, index csv to be rebuilt
            } 

            //now read files from which data has been built previously
            PreferedPDFFile = MExePath + "/Files/pdffiles.csv";
            using (StreamReader reader = new StreamReader(PreferedPDFFile))
            {
                if (reader != null)
                {
                    string line = reader.ReadLine();
                    while (line != null && line != string.Empty)
                    {

                        string[] filename = line.Split(';');//not a good choice for delimiter for full paths on Windoze

                        // Lines look like "0;C:\Docs\a.pdf"; Insert at the stored number puts each
                        // path back at its old FileIdx, which works when the numbers run 0, 1, 2
                        // in file order as StringListToCSV writes them.
                        files.Insert(int.Parse(filename[0]), filename[1]);                        

                        line = reader.ReadLine();
                    }
                }

            }
            if (files.Count == 0)
            {
                return (false, "\\...\\Files\\pdffiles.csv appears empty");//no index found, index csv to be rebuilt
            }

            //see if the stored index contain a file not in ManualList.cfg as an indication that index should be rebuilt
            List<string> manualsInConfig = new List<string>();
            PreferedPDFFile = MExePath + "/Config/ManualList.cfg";
            using (StreamReader reader = new StreamReader(PreferedPDFFile))
            {
                if (reader != null)
                {
                    string line = reader.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        manualsInConfig.Add(line.ToLower());
                        line = reader.ReadLine();
                    }
                }

            }

            // Only one direction is tested: each stored path must contain, ignoring case, some
            // ManualList entry. A ManualList entry with no stored path does not fail here.
            foreach (string fullPathFileName in files)
            {
                //appendix files are optional, cannot be used to determine whether index is current
                //it is ok to be extra manuals in the index, as long as all ManualList files are in index
                if (!(manualsInConfig.Any(k => fullPathFileName.ToLower().Contains(k.ToLower()))))
                {
                    logger.LogWrite("Stored index contains manuals not in ManualList.cfg. Index should be rebuilt");
                    return (false, "Stored index contains manuals not in ManualList.cfg. Please rebuild index");
                }
            }


            // The first line is the header written by dataTableToCSV and is skipped (rowcount 0).
            PreferedPDFFile = MExePath + "/Files/dataTable.csv";

            using (StreamReader reader = new StreamReader(PreferedPDFFile))
            {
                
                if (reader != null)
                {
                    int rowcount = 0;
                    string line = reader.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        if (rowcount > 0)
                        {
                            try
                            {
                                // A field holding ';' was written in quotes, which SplitDataTableLine
                                // removes. Rows that fail to parse or collide on the key are skipped.
                                string[] values = BmsManualSearchWpf.SplitDataTableLine(line);
                                // Rows are added in file order, which is the order they were built
                                // in, so row positions again give word order.
                                dataTable.Rows.Add(int.Parse(values[0]), values[1], int.Parse(values[2]), int.Parse(values[3]), values[4]);
                            }
                            catch(Exception)
                            {
                                //to deal with the end of csv file
                            }
                        }

                        rowcount++;
                        line = reader.ReadLine();
                    }
                }

            }
            if (dataTable.Rows.Count == 0)
            {
                return (false, "\\...\\Files\\dataTable.csv appears empty");//no index found, index csv to be rebuilt
            }

            // The timestamp comes from the file's last write time, not from the build itself.
            indexLastModifiedTimestamp = new System.IO.FileInfo(PreferedPDFFile).LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");

            logger.LogWrite("Existing index to be read. Built from folder " + docRootFromReadIndex + " on " + indexLastModifiedTimestamp);
            PreferedPDFFile = MExePath + "/Files/fullPathLookup.csv";
            using (StreamReader reader = new StreamReader(PreferedPDFFile))
            {
                if (reader != null)
                {
                    string line = reader.ReadLine();
                    while (line != null && line != string.Empty)
                    {

                        // Lines are "name;full path"; a repeated name keeps its last path.
                        string[] keyValue = line.Split(';');
                        fullPathLookup[keyValue[0]] = keyValue[1];

                        line = reader.ReadLine();
                    }
                }

            }

            // Reaching this point means dataTable is filled, so a failure here leaves a loaded
            // index behind.
            if (fullPathLookup.Count == 0)
            {
                return (false, "\\...\\Files\\fullPathLookup.csv appears empty");//no index found, index csv to be rebuilt
            }

            return (true, "Index read OK");
        }


        /// <summary>
        /// True when any character is a Unicode decimal digit.
        /// </summary>
        internal static bool ContainsDigit(string term) => term.Any(char.IsDigit);

        /// <summary>
        /// Collects every non-blank cleanWord value of dataTable once, ignoring case (the first
        /// spelling seen is kept), and returns them sorted; non-string cells such as DBNull fail
        /// the type test and are skipped.
        /// </summary>
        public static List<string> GetAllUniqueSearchTerms()
        {
            HashSet<string> uniqueTerms = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (DataRow row in dataTable.Rows)
            {
                if (row["cleanWord"] is string term)
                {
                    string cleanedTerm = term.Trim();
                    if (!string.IsNullOrEmpty(cleanedTerm))
                        uniqueTerms.Add(cleanedTerm);
                }
            }

            List<string> result = uniqueTerms.OrderBy(w => w).ToList();
           

            return result;
        }






        /// <summary>
        /// Reads baseDir from the 32-bit (Wow6432Node) key for the given version and appends \Docs.
        /// A missing key gives an empty string; a key without baseDir gives just "\Docs".
        /// </summary>
        public static string findBaseDir(string version)
        {
            // Registry hive
            string subKey = @"SOFTWARE\Wow6432Node\Benchmark Sims\" + version;
            RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey, false);
            if (key == null)
            {
                return string.Empty;
            }
            return key.GetValue("baseDir") + "\\Docs";
        }

        /// <summary>
        /// Builds a comma-separated word index of the manuals directly to
        /// Files\BMSManualFinder.Silent.dataTable.csv, without touching dataTable, files or
        /// fullPathLookup; StoredDataRead does not read this file.
        /// </summary>
        public static void SilentBuildWordDataTable(string pdfRoot)
        {
            // Ensure Files directory exists
            string filesDir = Path.Combine(MExePath, "Files");
            if (!Directory.Exists(filesDir))
            {
                Directory.CreateDirectory(filesDir);
            }

            // Load ManualList.cfg filenames into a HashSet
            HashSet<string> manuals = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            string manualListPath = Path.Combine(MExePath, "Config", "ManualList.cfg");
            // A missing ManualList.cfg leaves the set empty, so no PDF matches and only the header
            // line is written.
            if (File.Exists(manualListPath))
            {
                foreach (var line in File.ReadLines(manualListPath))
                {
                    string trimmed = line.Trim();
                    // Entries are trimmed and lower-cased; together with the case-insensitive set,
                    // file names match whatever their case.
                    if (!string.IsNullOrWhiteSpace(trimmed))
                        manuals.Add(trimmed.ToLower());
                }
            }

            // Discover PDF files in pdfRoot that match ManualList entries
            List<string> pdfFiles = Directory
                .EnumerateFiles(pdfRoot, "*.pdf", SearchOption.AllDirectories)
                .Where(f => manuals.Contains(Path.GetFileName(f).ToLower()))
                .ToList();

            // Prepare output CSV
            List<string> outputLines = new List<string>();
            // Unlike dataTable.csv, this file uses commas, a different header, and quotes around
            // the word and bookmark fields.
            outputLines.Add("PdfIndex,Word,WordIndex,Page,Bookmark");

            // pdfIndex is the file's position in the discovery order, not a FileIdx from files.
            for (int pdfIndex = 0; pdfIndex < pdfFiles.Count; pdfIndex++)
            {
                string fullPathFileName = pdfFiles[pdfIndex];
                List<DocumentBookmarkNode> bookmarks = new List<DocumentBookmarkNode>();

                using (PdfDocument document = PdfDocument.Open(fullPathFileName))
                {
                    // Collect bookmarks if available
                    if (document.TryGetBookmarks(out var bm))
                    {
                        // Only bookmarks that point into the document are kept, as findBookmarkIdx
                        // needs a page number.
                        bookmarks.AddRange(bm.GetNodes().OfType<DocumentBookmarkNode>());
                    }

                    // Counts words across all pages of one PDF, starting at 1 for the first word.
                    int wordCounter = 0;
                    foreach (var page in document.GetPages())
                    {
                        foreach (var word in page.GetWords())
                        {
                            wordCounter++;
                            string cleanWordText = BmsManualSearch.cleanWord(word.Text);

                            // Resolve bookmark title if any
                            string bookmarkTitle = "NA";
                            // findBookmarkIdx reads bookmarks[0], so it is only called when there
                            // is at least one bookmark.
                            if (bookmarks.Count > 0)
                            {
                                int bookmarkIdx = findBookmarkIdx(word, page.Number, bookmarks);
                                if (bookmarkIdx != -1)
                                {
                                    bookmarkTitle = bookmarks[bookmarkIdx].Title;
                                }
                            }

                            // Append row to outputLines
                            outputLines.Add(string.Format("{0},\"{1}\",{2},{3},\"{4}\"",
                                pdfIndex,
                                cleanWordText,
                                wordCounter,
                                page.Number,
                                bookmarkTitle));
                        }
                    }
                }
            }

            // Write CSV file to Files folder
            string outputPath = Path.Combine(filesDir, "BMSManualFinder.Silent.dataTable.csv");
            // Overwrites any earlier silent index.
            File.WriteAllLines(outputPath, outputLines);
        }



        /// <summary>
        /// Rebuilds the shared index from the PDFs under pdfRoot and returns dataTable. The work
        /// runs synchronously on the caller's thread; the Task is already completed when it is
        /// returned. It updates files, fullPathLookup, dataTable, the CSV files,
        /// indexLastModifiedTimestamp and indexBuilt.
        /// </summary>
        public static Task<DataTable> BuildWordDataTable(string pdfRoot)
        {
            if (!System.IO.Directory.Exists(BmsManualSearch.MExePath + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(BmsManualSearch.MExePath + "\\Files");
            }

            logger.LogWrite("");
            logger.LogWrite("Index build requested");
            logger.LogWrite("---------------------");
            logger.LogWrite("");

            // All three are cleared so FileIdx positions restart at 0 and no row of an earlier
            // index stays in the table.
            files.Clear();
            fullPathLookup.Clear();
            dataTable.Clear();

            // The CSV files are written at different steps: pdfRoot.csv here, pdffiles.csv and
            // fullPathLookup.csv before any PDF is read, and dataTable.csv only after all of them.
            // An exception while reading a PDF thus leaves the first three new and dataTable.csv
            // from the last build.
            StringListToCSV(new List<string> { pdfRoot }, false, "pdfRoot.csv", true);


            List<String> manualsToIndex = new List<String>();
            string indexListFile = System.IO.Path.Combine(BmsManualSearch.MExePath, "Config", "ManualList.cfg");

            logger.LogWrite("");
            logger.LogWrite("List of manuals requested in Config\\ManualList.cfg");
            logger.LogWrite("Some manuals may appear with two alternative valid filenames");
            logger.LogWrite("------------------------------------------------------------");
            // ManualList.cfg has to exist; entries are lower-cased and reading stops at the first
            // blank line.
            using (StreamReader reader = new StreamReader(indexListFile))
            {
                if (reader != null)
                {
                    string line = reader.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        manualsToIndex.Add(line.ToLower());
                        logger.LogWrite("Manual requested to index: " + line);
                        line = reader.ReadLine();
                    }
                }

            }

            // This loop goes through all directories of a given root folder, finds the *.pdf files
            // and keeps those that are listed in ManualList.cfg

            var filePaths = Directory.EnumerateFiles(pdfRoot, "*.pdf", System.IO.SearchOption.AllDirectories);

            logger.LogWrite("");
            logger.LogWrite("Manuals found on system");
            logger.LogWrite("-----------------------");

            foreach (string filePath in filePaths)
            {
                FileInfo fileInfo = new FileInfo(filePath);

                // Matching is on the exact lower-cased file name, in any subfolder of pdfRoot.
                if (manualsToIndex.Contains(fileInfo.Name.ToLower()))
                {
                    logger.LogWrite("Manual available to index: " + fileInfo.Name);
                    files.Add(fileInfo.FullName);
                    // If two folders hold the same file name, files gets both paths but the lookup
                    // keeps the last, and only the lookup's paths are indexed below.
                    fullPathLookup[fileInfo.Name] = fileInfo.FullName;
                }

                
            }

            StringListToCSV(files, true, "pdffiles.csv", true);
            StringDictToCSV(fullPathLookup, "fullPathLookup.csv", true);

            logger.LogWrite("");
            logger.LogWrite("Indexing kickoff");
            // The PDFs are indexed in the lookup's order, while each row's FileIdx is taken from
            // files, so the two orders need not agree.
            for (int pdfIndex = 0; pdfIndex < fullPathLookup.Values.Count; pdfIndex++)
            {
                string fullPathFileName = fullPathLookup.Values.ElementAt(pdfIndex);


                using (PdfDocument document = PdfDocument.Open(fullPathFileName))
                {
                    bool articlesExist = document.TryGetBookmarks(out UglyToad.PdfPig.Outline.Bookmarks bm);
                    // Ties every row of this PDF to its position in files, which storeResult and
                    // pdffiles.csv both use.
                    int filePos = files.IndexOf(fullPathFileName);
                    
                    List<DocumentBookmarkNode> bookmarks = new List<DocumentBookmarkNode>();
                    if (articlesExist)
                    {
                        // Link and external bookmarks are dropped, which the existing comment
                        // explains; only the kept ones are searched per word.
                        foreach (BookmarkNode node in bm.GetNodes())
                        {
                            // Only bookmarks into the document are kept; link and external
                            // bookmarks have no page here.
                            if (node is DocumentBookmarkNode bn)
                                bookmarks.Add(bn);//make fit for linq searches
                        }
                    }


                    int wordCounter = 0;

                    Dictionary<string, List<int>> manualDictionaryByWord = new Dictionary<string, List<int>>();
                    Dictionary<int, string> manualDictionaryByPage = new Dictionary<int, string>();
                    List<string> wordsMatched = new List<string>();
                    Dictionary<(string, int), (int, List<int>)> resultsCalDict = new Dictionary<(string, int), (int, List<int>)>();
                    Dictionary<(string, int), string> resultsCalDictPrev = new Dictionary<(string, int), string>();

                    foreach (var page in document.GetPages())
                    {
                        manualDictionaryByPage[page.Number] = page.Text;
                        foreach (Word word in page.GetWords())
                        {
                            // The counter runs on across pages, so docIdx is unique within one
                            // PDF, which keeps the primary key unique.
                            wordCounter = wordCounter + 1;
                            string wordText = word.Text;
                            wordsMatched.Add(wordText);
                            BookmarkNode containingBookmark = null;
                            if (articlesExist)
                            {
                                int articleIndex = findBookmarkIdx(word, page.Number, bookmarks);
                                if (articleIndex != -1)
                                {
                                    containingBookmark = bookmarks[articleIndex];
                                }
                            }
                            string cleanWordText = BmsManualSearch.cleanWord(wordText);
                            string bookmarkName = "NA";
                            if (containingBookmark != null)
                            {
                                bookmarkName = containingBookmark.Title;
                            }
                            // Rows go in in reading order, which is what the phrase and proximity
                            // searches rely on.
                            dataTable.Rows.Add(filePos, cleanWordText, wordCounter, page.Number, bookmarkName);
                        }
                    }

                    // Marks all rows as unchanged.
                    dataTable.AcceptChanges();

                }
            }
            logger.LogWrite("Indexing done");

            logger.LogWrite(string.Format("Database built from {0} manuals with a total of {1} words", files.Count, dataTable.Rows.Count));
            // With the last argument true, the file name given here is not used and the table goes
            // to Files\dataTable.csv, the file StoredDataRead reads.
            dataTableToCSV(dataTable, "BMSManualFinder.Files.dataTable.csv", true);

            indexLastModifiedTimestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            indexBuilt = true;

            // The table is also left in the shared dataTable field.
            return Task.FromResult(dataTable);
        }

        /// <summary>
        /// Adds the manual page of an index row to the search results, with a preview of the surrounding words
        /// </summary>
        /// <param name="indexRow"></param>
        /// <returns>false if the manual page is already in the results</returns>
        public static bool storeResult(DataRow indexRow)
        {
            // Builds a result row for the index row's manual, section and page; files and
            // fullPathLookup have to come from the same build as dataTable, or the FileIdx lookup
            // goes to the wrong file.
            int pdfindex = (int)indexRow["FileIdx"];
            string pdfname = files[pdfindex];
            // Reverse lookup of the file name by full path; it is null when the lookup holds a
            // different path for that name.
            string bookName = fullPathLookup.FirstOrDefault(x => x.Value == files[pdfindex]).Key;

            var uri = new UriBuilder(pdfname).Uri.AbsoluteUri;
            string url2 = string.Format("{0}#page={1}", uri, indexRow["PageNo"]);


            object[] columnArray = { bookName,  indexRow["BookmarkName"], indexRow["PageNo"], url2, "" };
            // The first three values are the key columns in key order, so they serve directly as
            // the Find key.
            ArraySegment<object> searchKeysOrder = new ArraySegment<object>(columnArray, 0, 3);

            var resultsTableRow = resultsTable.Rows.Find(searchKeysOrder.ToArray());
            if (resultsTableRow == null)
            {
                int rowIndexToGen = dataTable.Rows.IndexOf(indexRow);

                string preview = ("");
                string preview2 = ("");
                // Offsets -10 to 29 give up to 40 words. A newline goes before the hit word and
                // before the words 10 and 20 rows after it, and out-of-range rows are skipped.
                // Because rows run on from one manual into the next, a preview near a file's end
                // can include words from the following manual.
                for (int i = -10; i < 30; i++)
                {
                    if (rowIndexToGen + i < 0) continue;
                    if (rowIndexToGen + i >= dataTable.Rows.Count) break;

                    string thisword = dataTable.Rows[rowIndexToGen + i][1].ToString();
                    //go from 10 words before the word to 29 words after it
                    
                    if (i == 0 || i == 10 || i == 20)
                    {
                        preview2 = "\n";


                    }
                    preview = (preview + preview2 + " " + thisword);
                    preview2 = ("");
                }
                
                columnArray[4] = preview;
                resultsTable.Rows.Add(columnArray);
                return true;
            }
            else
            {
                // A hit on a page already in the results adds nothing, so RecordsFoundCount counts
                // distinct pages, not matching words.
                return false;
            }
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so the value stays inside a quoted DataTable filter literal:
            // pilot's becomes pilot''s.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Prepares a value for a LIKE pattern in a DataTable filter: wildcard and bracket
        /// characters are wrapped in brackets to match literally, and quotes are doubled. Example:
        /// a*b becomes a[*]b.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                {
                    escaped.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    escaped.Append("''");
                }
                else
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Runs one of three searches over dataTable and fills resultsTable: a single word by
        /// prefix or whole word, several words as an exact phrase, or several words by proximity.
        /// </summary>
        public static void SearchNew(string searchPhrase, bool proximitySearch, bool wholeWordSearch)
        {
            SearchResultBundle searchOut = new SearchResultBundle();
            // Returns without clearing results, so a blank phrase leaves the previous results
            // shown.
            if (dataTable == null || string.IsNullOrWhiteSpace(searchPhrase))
                return;

            // Clear previous results
            resultsTable.Clear();
            RecordsFoundCount = 0;

            // Break phrase into words, trimmed and cleaned
            string[] searchWords = searchPhrase
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => cleanWord(w.Trim()))
                .ToArray();

            if (searchWords.Length == 0)
                return;

            // Case 1: single word search (prefix or whole word)
            if (searchWords.Length == 1)
            {
                // Example: with prefix mode, "rad" gives the filter cleanWord LIKE 'rad%' and
                // matches radar and radio. A word made only of trimmed punctuation cleans to an
                // empty string, whose pattern '%' matches every row.
                string query = wholeWordSearch
                    ? "cleanWord = '" + EscapeFilterValue(searchWords[0]) + "'"
                    : "cleanWord LIKE '" + EscapeLikeValue(searchWords[0]) + "%'";

                foreach (DataRow row in dataTable.Select(query))
                {
                    if (storeResult(row)) RecordsFoundCount++;
                }
            }

            // Case 2: exact phrase search
            else if (!proximitySearch)
            {
                // Only the first word is searched through the filter; each candidate is then
                // checked against the rows after it.
                string startQuery = "cleanWord = '" + EscapeFilterValue(searchWords[0]) + "'";
                foreach (DataRow row in dataTable.Select(startQuery))
                {
                    int rowIndex = dataTable.Rows.IndexOf(row);
                    bool match = true;

                    for (int i = 1; i < searchWords.Length; i++)
                    {
                        // Example: "landing gear" needs a row "landing" at position n and the row
                        // at n+1 to be exactly "gear". The following words must match in full, not
                        // as prefixes, and a phrase can run across a page or file boundary.
                        if (rowIndex + i >= dataTable.Rows.Count ||
                            dataTable.Rows[rowIndex + i][1].ToString() != searchWords[i])
                        {
                            match = false;
                            break;
                        }
                    }

                    if (match && storeResult(row)) RecordsFoundCount++;
                }
            }

            // Case 3: proximity search
            else
            {
                // A majority of the words has to appear: 2 words need 2, 3 need 2, 4 need 3.
                int threshold = (int)Math.Floor(searchWords.Length / 2.0) + 1;


                    foreach (string term in searchWords)
                    {
                        // Every word's prefix hits are checked, so one area can be found from
                        // several words; storeResult keeps only one row per page.
                        string prefixQuery = "cleanWord LIKE '" + EscapeLikeValue(term) + "%'";
                        DataRow[] matches = dataTable.Select(prefixQuery);

                        foreach (DataRow row in matches)
                        {
                            int rowIndex = dataTable.Rows.IndexOf(row);

                            // Extract surrounding terms (±50 rows)
                            HashSet<string> surroundingWords = new HashSet<string>();
                            // Offsets -50 to 50 inclusive give a window of up to 101 rows around
                            // the hit.
                            for (int offset = -50; offset <= 50; offset++)
                            {
                                int targetIndex = rowIndex + offset;
                                if (targetIndex >= 0 && targetIndex < dataTable.Rows.Count)
                                {
                                    string surrounding = dataTable.Rows[targetIndex][1].ToString();
                                    surroundingWords.Add(surrounding);
                                }
                            }
                            // Counts search words with at least one prefix match in the window,
                            // the hit word itself included; a word given twice in the phrase is
                            // counted twice.
                            int matchCount = searchWords.Count(w => surroundingWords.Any(k => k.StartsWith(w)));
                            if (matchCount >= threshold &&
                                storeResult(row))
                            {
                                RecordsFoundCount++;
                            }

                        }
                    }
        
                
            }
        }







        /// <summary>
        /// Same structure as SearchNew, with flexSearch added: proximitySearch alone needs every
        /// word within the window, and flexSearch needs only a majority.
        /// </summary>
        public static void Search(string searchPhrase, bool proximitySearch, bool flexSearch, bool wholeWordSearch)
        {
            SearchResultBundle searchOut = new SearchResultBundle();
            if (dataTable == null)
            {
                return;
            }

            //do not search of the search string is empty
            if (string.IsNullOrWhiteSpace(searchPhrase))
            {
                return;
            }


            resultsTable.Clear();

            RecordsFoundCount = 0;
            // Cleaning is done after splitting, so a word made only of trimmed punctuation stays
            // as an empty string, which prefix-matches everything.
            string[] searchWords = searchPhrase.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < searchWords.Length; i++)
            {
                searchWords[i] = cleanWord(searchWords[i]);
            }

            //case 1 only one word to look for
            if (searchWords.Length == 1)
            {
                string qry = string.Empty;
                if (!wholeWordSearch)
                {
                    qry = "cleanWord like '" + EscapeLikeValue(searchWords[0]) + "%'";
                }
                else
                {
                    qry = "cleanWord = '" + EscapeFilterValue(searchWords[0]) + "'";

                }
                var rowss = dataTable.Select(qry);

                for (int i = 0; i < rowss.Length; i++)
                {
                    if (storeResult(rowss[i]))
                    {
                        RecordsFoundCount++;
                    }
                }
            }
            else if (!proximitySearch && !flexSearch)
            {
                // Exact phrase mode: used only when neither proximity nor flex search is set.
                string qryStart = "cleanWord='" + EscapeFilterValue(searchWords[0]) + "'";
                var rowsStart = dataTable.Select(qryStart);
                foreach (var row in rowsStart)
                {
                    int startRow = dataTable.Rows.IndexOf(row);
                    
                    DataRow candidateRow = dataTable.Rows[startRow];
                    bool candidateExists = true;
                    for (int j = 1; j < searchWords.Length; j++)
                    {
                        // The following words have to equal the next rows in full, and the check
                        // stops at the end of the table.
                        if (startRow + j >= dataTable.Rows.Count ||
                            dataTable.Rows[startRow + j][1].ToString() != searchWords[j])
                        {
                            candidateExists = false;
                            break;
                        }
                    }
                    if (candidateExists)
                    {
                        if (storeResult(candidateRow))
                        {
                            RecordsFoundCount++;
                        }
                    }
                }

            }
            else //(proximitySearch or flexSearch)
            {
                //calculate bounds of search into dataTable
                int threshold = (int)Math.Floor(searchWords.Length / 2.0) + 1;
                
                // Keys are the words in the window; the value, the last row position at which the
                // word was seen, is not read afterwards.
                Dictionary<string, int> surroundingWords= new Dictionary<string, int>();
    

                
                for (var i = 0; i < searchWords.Length; i++)
                {
                    var qry = "cleanWord like '" + EscapeLikeValue(searchWords[i]) + "%'";
                    var rows = dataTable.Select(qry);


                    for (var rowN = 0; rowN < rows.Length; rowN++)
                    {
                        var row = rows[rowN];
                        int startRow = dataTable.Rows.IndexOf(row);
                        surroundingWords.Clear();
                        // Offsets -50 to 49 give a 100-row window, one row fewer than in
                        // SearchNew.
                        for (int j = -50; j < 50; j++)
                        {
                            if (((startRow + j) >= 0) && ((startRow + j) <= (dataTable.Rows.Count -1)))
                            {
                                try
                                {
                                    surroundingWords[dataTable.Rows[startRow + j][1].ToString()] = (startRow + j);
                                }
                                catch(Exception) 
                                {
                                    int c = dataTable.Rows.Count;

                                }
                                    
                            }
                            
                        }
                        int matchedWords = 0;
                        for (int j = 0; j < searchWords.Length; j++)
                        {
                            // Prefix test per search word against every word in the window, the
                            // hit word included.
                            if (surroundingWords.Keys.Any(k => k.StartsWith(searchWords[j])))
                            {
                                matchedWords++;
                            }
                        }

                        if (!flexSearch)
                        {
                            // Proximity without flex needs every search word in the window.
                            if (matchedWords == searchWords.Length)
                            {
                                if (storeResult(row))
                                {
                                    RecordsFoundCount++;
                                }
                            } 
                        }
                        else
                        {
                            // Flex search needs a majority, as computed in threshold.
                            if (matchedWords >= threshold)
                            {
                                if (storeResult(row))
                                {
                                    RecordsFoundCount++;
                                }
                            }
                        }

                        
                    }

                }
            }
        }




        /// <summary>
        /// Support methods to locate the bookmark in a PDF-file corresponding to words on a given page
        /// </summary>
        private static int findBookmarkIdx(Word word, int pageNo, List<DocumentBookmarkNode> bookmarks)
        {
            // Needs at least one bookmark, since bookmarks[0] is read, and treats the list as
            // ordered through the document. It walks until the first bookmark that lies after the
            // word and returns the one before it, or -1. PDF y grows upwards, so a word with a
            // smaller Top than the bookmark's Top lies below it. Example: bookmarks on pages 3, 5
            // (Top 700) and 9; a word on page 5 at Top 500 passes 0 and 1 and stops at 2, giving
            // 1.
            double wordTop = word.BoundingBox.Top;
            int bookmarkNo = -1;
            int firstPage = bookmarks[0].PageNumber;
            // Words before the first bookmarked page belong to no section.
            if (pageNo < firstPage)
            {
                return bookmarkNo;
            }
            bool after = false;
            int last = 0;
            for (int i = 0; i < bookmarks.Count; i++)
            {
                last = i;
                DocumentBookmarkNode thisBookmark = bookmarks[i];
                double bookmarkTop;
                // A destination with no Top coordinate (a fit-page one) is treated as the top of
                // its page, so every word on that page counts as lying after it.
                if (thisBookmark.Destination.Coordinates.Top.HasValue == false)
                {
                    bookmarkTop = double.MaxValue;
                }
                else
                {
                    bookmarkTop = (double)thisBookmark.Destination.Coordinates.Top;
                }
                if (pageNo < thisBookmark.PageNumber)//word on earlier page
                {
                    after = false;
                }
                else if (pageNo > thisBookmark.PageNumber)//word on later page
                {
                    after = true;
                }
                else if (pageNo == thisBookmark.PageNumber)  //page found
                {
                    after = wordTop < bookmarkTop;
                }

                if (!after)
                {
                    // Stopping at index 0 gives -1: a word above the first bookmark's line on its
                    // page has no section.
                    bookmarkNo = i - 1;
                    break;
                }
            }

            // A word after every bookmark belongs to the last one; in the example, a word on page
            // 10 gives 2.
            if (after && last == bookmarks.Count - 1)
            {
                bookmarkNo = last;
            }
            return bookmarkNo;
        }




        /// <summary>
        /// Write datatable and other objects to a csv file as needed
        /// </summary>

        private static void dataTableToCSV(DataTable dtDataTable, string strFilePath, bool embeddedResource)
        {
            // Writes the header and rows separated by ';'. A value containing ';' is wrapped in
            // double quotes so SplitDataTableLine can read it back, and a DBNull cell is written
            // as an empty field. With embeddedResource true the path argument is not used and the
            // output always goes to Files\dataTable.csv.
            StreamWriter sw = null;
            if (!embeddedResource)
            { //open the file "write" mode
                sw = new StreamWriter(strFilePath, false);}
            else
            { 
                sw = new StreamWriter(MExePath + "\\Files\\dataTable.csv", false);
            }
            
            
            //headers
            for (int i = 0; i < dtDataTable.Columns.Count; i++)
            {
                // Writing a DataColumn writes its ToString, which is the column name.
                sw.Write(dtDataTable.Columns[i]);
                if (i < dtDataTable.Columns.Count - 1)
                {
                    sw.Write(";");
                }
            }
            sw.Write(sw.NewLine);
            foreach (DataRow dr in dtDataTable.Rows)
            {
                for (int i = 0; i < dtDataTable.Columns.Count; i++)
                {
                    if (!Convert.IsDBNull(dr[i]))
                    {
                        string value = dr[i].ToString();
                        if (value.Contains(';'))
                        {
                            value = String.Format("\"{0}\"", value);
                            sw.Write(value);
                        }
                        else
                        {
                            sw.Write(dr[i].ToString());
                        }
                    }
                    if (i < dtDataTable.Columns.Count - 1)
                    {
                        sw.Write(";");
                    }
                }
                sw.Write(sw.NewLine);
            }
            sw.Close();

        }

        /// <summary>
        /// Overwrites the file. With listIndex each line is "position;value", the form
        /// StoredDataRead parses for pdffiles.csv; without it the value alone is written, and null
        /// becomes an empty line. With embeddedResource the name is placed under Files.
        /// </summary>
        private static void StringListToCSV(List<String> list, bool listIndex, string strFilePath, bool embeddedResource)
        {
            StreamWriter sw;
            if (!embeddedResource)
            {
                sw = new StreamWriter(strFilePath, false); //open the file "write" mode
            }
            else
            {
                sw = new StreamWriter(BmsManualSearch.MExePath + "\\Files\\" + strFilePath , false);
            }
            

            for (int i = 0; i < list.Count; i++)
            {
                if (listIndex)
                {
                    sw.Write(i + ";" + list[i]);
                }
                else
                {
                    sw.Write((list[i]) ?? "");
                }

                sw.Write(sw.NewLine);
            }
            sw.Close();
        }

        /// <summary>
        /// Writes each entry as "key;value" on its own line, overwriting the file, in the
        /// dictionary's enumeration order; with embeddedResource the name is placed under Files.
        /// </summary>
        private static void StringDictToCSV(Dictionary<string, string> dict, string strFilePath, bool embeddedResource)
        {
            StreamWriter sw = null;
            if (!embeddedResource)
            {
                sw = new StreamWriter(strFilePath, false);  //open the file "write" mode
            }
            else
            {
                sw = new StreamWriter(BmsManualSearch.MExePath + "\\Files\\" + strFilePath, false);
            }

            foreach (KeyValuePair<string, string> kvp in dict)
            {
                sw.Write(kvp.Key + ";" + kvp.Value);
                sw.Write(sw.NewLine);
            }
            sw.Close();
        }



        //Checks whether a stored csv file exists in the Files folder and holds at least one line
        public static bool csvFileExistsAndNotEmpty(string filenameWithoutPath)
        {
            // The file is looked for under MExePath\Files.
            FileInfo fileInfo = new FileInfo(Path.Combine(new String[] { BmsManualSearch.MExePath + "/Files/" + filenameWithoutPath }));

            if (!fileInfo.Exists)
            {
                return false;
            }

            int rowCount = 0;
            using (StreamReader reader = new StreamReader(fileInfo.FullName))
            {
                if (reader != null)
                {
                    string line = reader.ReadLine();
                    // At most ten lines are read, but only the first decides the result: a file
                    // whose first line is empty counts as empty even when later lines hold data.
                    while (line != null && line != string.Empty && rowCount < 10)
                    {
                        rowCount++;
                        line = reader.ReadLine();
                    }
                }

            }

            return rowCount > 0;



        }

        /// <summary>
        /// Normalises a word for both indexing and searching, so queries and stored words match:
        /// quote and punctuation characters are trimmed from both ends only, the text is
        /// lower-cased, and characters the ASCII encoder cannot map become '?'. Then '?',
        /// apostrophes, hyphens and slashes are removed everywhere. Example: "(Left-hand)," becomes
        /// lefthand.
        /// </summary>
        public static string cleanWord(string dirtyWord)
        {
            char[] charsToTrim = { '\"', '“', '”', '‘', '’', '\'','(', ')', '.',',',':',';' };
            // Trimming works only at the ends, so an inner '.' or ',' is kept: "5.2.7" stays
            // 5.2.7.
            string tmp =dirtyWord.Trim(charsToTrim).ToLower();
            char[] cleanerWord;
            //to unwanted characters. Most of Unicode results in a "?" in ascii conversion
            byte[] tempBytes = System.Text.Encoding.ASCII.GetBytes(tmp);
            // ASCII decoding gives one char per byte, so cleanerWord lines up with tempBytes
            // position by position for the loop below.
            cleanerWord = System.Text.Encoding.ASCII.GetChars(
                                        tempBytes, 0, tempBytes.Length);
          	//replace '?', apostrophes, hyphens and slashes with #'s so they can be removed
	
            int ind = 0;
            foreach (byte element in tempBytes)
            {
                // Byte 63 is '?', which is also what the ASCII encoder substitutes for a non-ASCII
                // character; "café" becomes caf? and then caf.
                if (element == 63)
                {
                    cleanerWord[ind] = '#';
                }
                if (element == 39)
                {
                    cleanerWord[ind] = '#';
                }
                if (element == 45)
                {
                    cleanerWord[ind] = '#';
                }
                if (element == 47)
                {
                    cleanerWord[ind] = '#';
                }

                ind++;
            }
            // Every '#' goes, including one that was in the word already: "c#" becomes c.
            tmp = new string(cleanerWord);
            return tmp.Replace("#", string.Empty);
        }
    }
}
