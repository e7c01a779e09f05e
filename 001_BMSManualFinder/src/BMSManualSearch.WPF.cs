using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using System.Threading.Tasks;
using System.Data;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Outline;
using UglyToad.PdfPig.XObjects;
using UglyToad.PdfPig.Graphics;
using System.Linq;
using Microsoft.Win32;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Input;
using UglyToad.PdfPig.Content;
using System.Runtime.CompilerServices;
using SysVector = System.Windows.Vector;

namespace BMSManualFinder
{
    public static class BmsManualSearchWpf
    {
       
        public static string MExePath = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), @"Saved Games", @"DraroNo\BMSManualFinder");

        public static int RecordsFoundCount = -99;

        public static DataTable resultsTable;
        public static Dictionary<string, string> fullPathLookup;
        public static DataTable dataTable = null;
        public static bool indexPopulatedFromCSV = false;
        public static bool IsBMSInstalled = false;
        public static string indexPopulatedFromCSVMsg = string.Empty;
        public static string indexLastModifiedTimestamp = string.Empty;
        public static bool indexBuilt = false;

        static List<string> files; //list of all pdf-files indexed

        public static string docRoot;
        public static string docRootFromReadIndex;

        public static List<radioBrowser> radioButtonSimpleBrowsers;
        public static LogWriter logger;
        public static Dictionary<string, (string, bool)> browsers;


        public static void InitVars(string? docFolder = null)
        {
            if (docFolder != null)
            {
                docRoot = docFolder;
            }
            else
            {
                // An empty docRoot means no registry entry was found for that version.
                // IsBMSInstalled stays false.
                docRoot = findBaseDir("Falcon BMS 4.37");
                if (docRoot != String.Empty)
                    IsBMSInstalled = true;
                //If BMS install not detected, docRoot may be set later through a GUI
            }

            logger = new LogWriter("Kick-off BMS Manual Finder (WPF)");
            logger.LogWrite($"BMS Installed on PC:{IsBMSInstalled}. BMS install location of Docs (if true): {docRoot}");



            radioButtonSimpleBrowsers = new List<radioBrowser>();

            // This will now also check for custom browser in Browser.cfg
            // And also add chrome as secondary browser if not already set
            // BrowserNew runs on a pool thread, so its awaits don't need this thread, and it is
            // waited for before the reader is added.
            Task.Run(() => BrowserNew(radioButtonSimpleBrowsers, logger)).Wait();

            radioBrowser? defaultPDFReader = GetSystemDefaultPDFReader();
            if (defaultPDFReader != null)
            {
                // This may become a better citizen in the future, but for now, mark it as Reader type
                defaultPDFReader.Type = "Reader";
                radioButtonSimpleBrowsers.Add(defaultPDFReader);
            }

            Thread.Sleep(100);    // ensure default has been found before continuing


            files = new List<string>();
            fullPathLookup = new Dictionary<string, string>();

            //dataTable will contain raw material for search:
/*            +--------------+------------+--------------+------------+--------------+
            | FileIdx (int)|cleanWord   |docIdx (int)  | PageNo(int)|BookmarkName  |
            +--------------+------------+--------------+------------+--------------+
            |            0 |            |              |            |              |
            +--------------+------------+--------------+------------+--------------+
            |            1 |            |              |            |              |
            +--------------+------------+--------------+------------+--------------+
            |            2 |            |              |            |              |
            +--------------+------------+--------------+------------+--------------+*/

            dataTable = new DataTable();
            dataTable.Columns.Add("FileIdx", typeof(int));
            dataTable.Columns.Add("cleanWord", typeof(string));
            dataTable.Columns.Add("docIdx", typeof(int));
            dataTable.Columns.Add("PageNo", typeof(int));
            dataTable.Columns.Add("BookmarkName", typeof(string));

            //Add unique constraint to deter the same data being added multiple times
            dataTable.PrimaryKey = [
                dataTable.Columns["FileIdx"],
                dataTable.Columns["cleanWord"],
                dataTable.Columns["docIdx"]
            ];

            // The stored index must be read only after the dataTable schema and primary key are
            // set up. The loaded rows are checked against that key.
            var (dataTableflag, dataTableMsg) = StoredDataRead(logger);
            // Writes the terms from whatever was loaded. The Files folder is created if it does
            // not exist yet.
            WriteUniqueTermsCSV();
            indexPopulatedFromCSV = dataTableflag;
            indexPopulatedFromCSVMsg = dataTableMsg;

            /*            +--------------+--------------+-----------------+------------+--------------+
                        |Manual        |Section       |Page             |URL         |Preview       |
                        +--------------+--------------+-----------------+------------+--------------+
                        |              |              |                 |            |              |
                        +--------------+--------------+-----------------+------------+--------------+
                        |              |              |                 |            |              |
                        +--------------+--------------+-----------------+------------+--------------+
                        |              |              |                 |            |              |
                        +--------------+--------------+-----------------+------------+--------------+*/

            resultsTable = new DataTable();
            resultsTable.Columns.Add("Manual", typeof(string));
            resultsTable.Columns.Add("Section", typeof(string));
            resultsTable.Columns.Add("Page", typeof(int));
            resultsTable.Columns.Add("URL", typeof(string));
            resultsTable.Columns.Add("Preview", typeof(string));

            //Add unique constraint to deter the same data being added multiple times
            resultsTable.PrimaryKey = [
                resultsTable.Columns["Manual"],
                resultsTable.Columns["Section"],
                resultsTable.Columns["Page"]
            ];
        }


        public static void WriteUniqueTermsCSV()
        {
            var terms = GetAllUniqueSearchTerms();
            var filePath = Path.Combine(MExePath, "Files", "uniqueTerms.csv");
            Directory.CreateDirectory(Path.Combine(MExePath, "Files"));
            using var writer = new StreamWriter(filePath, false);
            foreach (var term in terms)
            {
                writer.WriteLine(term);
            }
            logger?.LogWrite($"uniqueTerms.csv written with {terms.Count} unique terms.");
        }

        public static void WriteSmartTermsCSV()
        {
            var uniqueTermsPath = Path.Combine(MExePath, "Files", "uniqueTerms.csv");
            var smartTermsPath = Path.Combine(MExePath, "Files", "smartTerms.csv");

            if (!File.Exists(uniqueTermsPath))
            {
                logger?.LogWrite("uniqueTerms.csv not found.");
                return;
            }

            // Blank lines are dropped before filtering.
            var terms = File.ReadAllLines(uniqueTermsPath)
                .Select(t => t.Trim())
                .Where(t => !string.IsNullOrEmpty(t))
                .ToList();

            var excludePatterns = new List<Regex>
    {
        new Regex(@"[^a-zA-Z0-9]", RegexOptions.IgnoreCase), // Non-alphanumeric

        // Only special characters and unicode symbols
        new Regex(@"^[^a-zA-Z0-9]*$", RegexOptions.IgnoreCase),

        new Regex(@"[^a-zA-Z0-9]", RegexOptions.IgnoreCase), // Non-alphanumeric
        new Regex(@"^\d+$"), // Numeric only
        new Regex(@"^0x[0-9a-fA-F]+$", RegexOptions.IgnoreCase), // Hex
        new Regex(@"^0b[01]+$", RegexOptions.IgnoreCase), // Binary
        new Regex(@"^\d.*[a-zA-Z]+.*$", RegexOptions.IgnoreCase), // Starts with number and contains non-numeric
        new Regex(@"^[^a-zA-Z]", RegexOptions.IgnoreCase), // Doesn't begin with alphabetic

        // Only special characters from the set
        new Regex(@"^[!%&\*\[\]\\]+$", RegexOptions.IgnoreCase),

        // Begin with asterisks
        new Regex(@"^\*+.*", RegexOptions.IgnoreCase),

        // More than one consecutive asterisk
        new Regex(@"\*{2,}", RegexOptions.IgnoreCase),

        // Square brackets
        new Regex(@"^\[.*?\]$", RegexOptions.IgnoreCase),

        // Begin with backslash
        new Regex(@"^\\.*", RegexOptions.IgnoreCase),

        // Things like 5.1.1.1 or similar (more than one dot)
        new Regex(@"^\d+(\.\d+){2,}$", RegexOptions.IgnoreCase),

        // Begin and end with underscore
        new Regex(@"^_+.*_+$", RegexOptions.IgnoreCase),

        // Three consecutive dots anywhere in the term
        new Regex(@"^.*\.\.\..*$", RegexOptions.IgnoreCase),

        // Begin with 'Control.' followed by number OR 'Control-' followed by number
        new Regex(@"^control[\.\-]+[0-9]+$", RegexOptions.IgnoreCase),

        // End with '>'
        new Regex(@"^.*>$", RegexOptions.IgnoreCase),

        // Begin with '['
        new Regex(@"^\[.*", RegexOptions.IgnoreCase),

        // Number of characters equal to or less than 3
        new Regex(@"^.{1,3}$", RegexOptions.IgnoreCase),

        // Eight ':'-separated groups of four hex digits followed by ':' and a number
        new Regex(@"^[a-f0-9]{4}(:[a-f0-9]{4}){7}:\d+$", RegexOptions.IgnoreCase)
    };

            // A term is kept only if no pattern matches. Because the first pattern rejects any
            // non-alphanumeric character and another rejects terms of 3 chars or fewer, the result
            // is made only of alphanumeric terms of 4 or more characters.
            var smartTerms = terms
                .Where(term => !excludePatterns.Any(rx => rx.IsMatch(term)))
                .Distinct()
                .OrderBy(t => t)
                .ToList();


            File.WriteAllLines(smartTermsPath, smartTerms);
            logger?.LogWrite($"smartTerms.csv written with {smartTerms.Count} smart terms.");
        }



        private static void FindInstalls(RegistryKey regKey,List<string> keys, List<string> installed)
        {
            foreach (string key in keys)
            {
                using (RegistryKey rk = regKey.OpenSubKey(key))
                {
                    if (rk != null)
                    {
                        foreach (String skName in rk.GetSubKeyNames())
                        {
                            using (RegistryKey sk = rk.OpenSubKey(skName))
                            {
                                try
                                {
                                    // Convert.ToString turns a missing value (null) into an empty
                                    // string, so such keys are skipped instead of throwing.
                                    var displayName = Convert.ToString(sk.GetValue("DisplayName"));
                                    var location = Convert.ToString(sk.GetValue("InstallLocation"));

                                    // Only entries with both a display name and an install
                                    // location count as installed. The try/catch skips keys that
                                    // cannot be read.
                                    if (!string.IsNullOrEmpty(displayName) && !string.IsNullOrEmpty(location))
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
        }

        internal static radioBrowser? GetSystemDefaultPDFReader()
        {

            /*Regarding possible updated default PDF readers:
             * Start menu -> Settings -> Apps -> Default Apps -> Choose default apps for individual file types --> First value should be .pdf if not scroll a bit
             */

            string browserExecutable = string.Empty;
            string browserName = string.Empty;

            RegistryKey? regKey = null;
            bool foundSystemDefaultReader = false;

            logger.LogWrite("");

            logger.LogWrite("Checking for system default PDF reader ....");
            logger.LogWrite("-------------------------------------------");

            try
            {
                List<string> installsFound = new List<string>();
                List<string> uninstallKeys = new List<string>
            {
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
            };

                FindInstalls(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64), uninstallKeys, installsFound);
                FindInstalls(RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64), uninstallKeys, installsFound);

                installsFound = installsFound.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
                installsFound.Sort();


                logger.LogWrite(@"Checking registry: Computer\HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice");

                var userChoice = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice", false);
                // If UserChoice is missing, this throws and is handled by the catch. No system
                // reader is set then, but Reader.cfg is still checked.
                var progId = userChoice.GetValue("ProgId");
                
                // The ProgId's shell open command holds the handler's command line, usually the
                // exe path followed by arguments.
                regKey = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command", false);
                if (regKey != null)
                {
                    browserExecutable = regKey.GetValue(null)?.ToString();
                }
                // This is set as soon as the registry read succeeds, even when the handler turns
                // out not to be one of the recognised readers.
                foundSystemDefaultReader = true;


                    //Sometimes browserExecutable is surrounded by double quotes - Remove them if they are there, and filter out all that follows the .exe
                browserExecutable = browserExecutable.ToLower().Replace("\"", "");

                // The command usually ends with arguments, for example "...\reader.exe %1".
                // Everything after the last ".exe" is cut off, and the file name gives the display
                // name. A command that already ends in exe is used as it is.
                if (!browserExecutable.EndsWith("exe"))
                {
                    browserExecutable = browserExecutable.Substring(0, browserExecutable.LastIndexOf(".exe") + 4);
                }

                var exeFileName = browserExecutable.Substring(browserExecutable.LastIndexOf("\\"));
                var exeBaseName = exeFileName.Substring(1, exeFileName.LastIndexOf(".exe") - 1).ToLower();
                browserName = char.ToUpper(exeBaseName[0]) + exeBaseName.Substring(1);



            }
            catch (Exception ex)
            {
                browserExecutable =  $"ERROR: An exception of type: {ex.GetType()} " +
                    $"occurred in method: {ex.TargetSite} " +
                    $"in the following module: {"GetSystemDefaultBrowser()"}";

                logger.LogWrite("");
                logger.LogWrite($"Checking registry for system default PDF reader failed ({ex.GetType()})");
                logger.LogWrite("-------------------------------------------");
            }
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }

            
            radioBrowser? defaultPDFReader = null;



            // Only these three reader families are taken as the default reader. They are matched
            // by a substring of the exe name.
            if (browserName.ToLower().Contains("foxit") || browserName.ToLower().Contains("acro") || browserName.ToLower().Contains("sumatra"))
            {
                foundSystemDefaultReader = true;
                string browserType = string.Empty;

                if (browserName.ToLower().Contains("foxit"))
                    browserType = "Foxit";
                if (browserName.ToLower().Contains("acro"))
                    browserType = "Acrobat";
                if (browserName.ToLower().Contains("sumatra"))
                    browserType = "Sumatra";

                defaultPDFReader = new radioBrowser(browserName, browserExecutable, browserType);

            }


            if (defaultPDFReader != null)
            {
                logger.LogWrite("");
                logger.LogWrite($"Found system default reader " + defaultPDFReader.radioButtonName + " with executable " + defaultPDFReader.ExecutablePath);
                logger.LogWrite("------------------------------------------");
            }
            else
            {
                logger.LogWrite("");
                logger.LogWrite($"No system default pdf reader could be found");
            }

            logger.LogWrite(""); //Blank line at end of section
            logger.LogWrite("Checking for user-supplied PDF reader ....");
            logger.LogWrite("------------------------------------------");

            browsers = new Dictionary<string, (string, bool)>();
            string readerfile = MExePath + "/Config/Reader.cfg";
            bool foundUserRequestedReader = false;

            // Reader.cfg must exist, or this throws out of the method. Reading stops at the first
            // blank line.
            using (StreamReader sw = new StreamReader(readerfile))
            {
                if (sw != null)
                {
                    string line;

                    line = sw.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        if (!line.StartsWith("#"))
                        {
                            // Lines take the form name=path. A line with no '=' throws
                            // IndexOutOfRange.
                            var pdfReaderInfo = line.Split('=');
                            var pdfReaderName = pdfReaderInfo[0];
                            var pdfReaderEXE = pdfReaderInfo[1];

                            if (new FileInfo(pdfReaderEXE).Exists)
                            {
                                if (defaultPDFReader != null)
                                {
                                    // A valid user reader replaces the executable and name of the
                                    // system default, but the Type found above is kept.
                                    defaultPDFReader.ExecutablePath = pdfReaderEXE;
                                    defaultPDFReader.Name = pdfReaderName;
                                    defaultPDFReader.radioButtonName = pdfReaderName;
                                }
                                else
                                {
                                    defaultPDFReader = new radioBrowser(pdfReaderName, pdfReaderEXE, pdfReaderName);
                                }
                                foundUserRequestedReader = true;
                                logger.LogWrite($"Found user requested reader: {pdfReaderName} with executable {pdfReaderEXE}");

                                if (foundSystemDefaultReader)
                                {
                                    logger.LogWrite($"User requested reader {pdfReaderName} will be used instead of system default reader {defaultPDFReader.radioButtonName}");
                                }
                                else
                                {
                                    logger.LogWrite($"User requested reader {pdfReaderName} found but no system default reader. {pdfReaderName} will be available");
                                }
                                // Only the first valid entry in Reader.cfg is used.
                                break;

                            }
                            else
                            {
                                logger.LogWrite("User requested pdf reader does not seem to contain a valid file reference");
                            }
                        }
                        line = sw.ReadLine();
                    }
                }
            }

            if (!foundUserRequestedReader)
            {
                logger.LogWrite("");
                logger.LogWrite("No user requested pdf reader found in Config\\Reader.cfg");
            }


            return defaultPDFReader;
        }



        internal static string GetSystemDefaultBrowser()
        {
            string browserExecutable = string.Empty;
            RegistryKey regKey = null;

            try
            {
                using var systemDefaultBrowser = Registry.CurrentUser.OpenSubKey(
                    @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.htm\UserChoice", false);

                //Get the ProgID value for the registry path
                using var httpsUserChoice = Registry.CurrentUser.OpenSubKey(
                    @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\https\UserChoice", false);
                var progId = httpsUserChoice.GetValue("ProgId");

                //using the ProgId value form the above registry path, set the path for the actual application executable
                regKey = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command", false);
                //read that value as the default value
                browserExecutable = regKey.GetValue(null).ToString();

                //Sometimes browserExecutable is surrounded by double quotes - Remove them if they are there, and filter out all that follows the .exe
                browserExecutable = browserExecutable.ToLower().Replace("\"", "");
                
                if (!browserExecutable.EndsWith("exe"))
                {
                    browserExecutable = browserExecutable.Substring(0, browserExecutable.LastIndexOf(".exe") + 4);
                }
            }
            catch (Exception ex)
            {
                browserExecutable = $"ERROR: An exception of type: {ex.GetType()} " +
                    $"occurred in method: {ex.TargetSite} " +
                    $"in the following module: {"GetSystemDefaultBrowser()"}";
            }
            finally
            {
                //close the RegistryKey
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
            return browserExecutable;
        }




        public static async void BrowserStatus()
        {
            // Get executable path for system default browser
            string defaultBrowserExecutable = GetSystemDefaultBrowser();

            ReadOnlyCollection<Browser>? installedbrowsers = await PlatformBrowser.GetInstalledBrowsers();

            int defaultBrowserIndex = -99; //Will be index of system default browser
            int secondaryBrowserIndex = -99; //Will be index of browser that should become default alternative
            int thirdBrowserIndex = -99; //Will be index of browser that should become third alternative

            List<string> browserDesirability = new List<string>();
            browserDesirability.Add("firefox");
            browserDesirability.Add("chrome");
            browserDesirability.Add("edge");
            browserDesirability.Add("brave");
            browserDesirability.Add("opera");
            browserDesirability.Add("vivaldi");


            //First pass. Try to create 2 alternatives, one being the system default browser and Google chrome
            for (int i = 0; i < installedbrowsers.Count; i++)
            {

                Browser currbrowser = installedbrowsers[i];

                //Is currrent browser the same as system default browser ?
                if (defaultBrowserExecutable == currbrowser.ExecutablePath.ToLower())
                {
                    defaultBrowserIndex = i;
                }
                
                //Exclude Internet Explorer and Citrix browsers (for now)
                if (currbrowser.Name != "Internet Explorer" && !currbrowser.Name.ToLower().Contains("citrix"))
                {
                    //Also store chrome if present
                    if (currbrowser.Name.ToLower().Contains("chrome"))
                    {
                        secondaryBrowserIndex = i;
                    }

                    //Also store edge if present
                    if (currbrowser.Name.ToLower().Contains("edge"))
                    {
                        thirdBrowserIndex = i;
                    }

                    Console.WriteLine(currbrowser);
                }
            }

            //Second pass if secondary or third default have not been populated.
            for (int i = 0; i < installedbrowsers.Count; i++)
            {
                Browser currbrowser = installedbrowsers[i];

                //If current browser is not the default browser or chrome
                if (i != defaultBrowserIndex && i != secondaryBrowserIndex && i != thirdBrowserIndex)
                {
                    //Exclude Internet Explorer and Citrix browsers
                    if (currbrowser.Name != "Internet Explorer" && !currbrowser.Name.ToLower().Contains("citrix"))
                    {

                        //Also store Brave if present
                        if (currbrowser.Name.ToLower().Contains("brave"))
                        {
                            secondaryBrowserIndex = i;
                        }


                        //Also store edge if present
                        if (currbrowser.Name.ToLower().Contains("edge"))
                        {
                            thirdBrowserIndex = i;
                        }

                        Console.WriteLine(currbrowser);
                    }
                }
            }



            int linecount = 0;
            int disabledCount = 0;

            //read in config file
            browsers = new Dictionary<string, (string, bool)>();
            using (StreamReader sw = new StreamReader(Path.Combine(MExePath, "Config", "Browser.cfg")))
            {
                if (sw != null)
                {
                    string line;

                    line = sw.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        linecount++;
                        var browserInfo = line.Split('=');
                        if (new FileInfo(browserInfo[1]).Exists)
                        {
                            browsers[browserInfo[0].ToLower()] = (browserInfo[1], true);
                        }
                        else
                        {
                            browsers[browserInfo[0].ToLower()] = (browserInfo[1], false);
                            disabledCount++;
                        }
                        line = sw.ReadLine();
                    }
                }
            }

            //Are all browsers disabled?
            if (linecount == disabledCount)
            {
                allBrowsersDisabled = true;
            }

        }


        public static async Task BrowserNew(List<radioBrowser> ListOfBrowsers, LogWriter logger)
        {
            // Get executable path for system default browser
            string defaultBrowserExecutable = GetSystemDefaultBrowser();

            //This should always populate if Windows installation is reasonably normal
            // Get a list of installed browsers on system
            List<Browser> installedBrowsers = (await PlatformBrowser.GetInstalledBrowsers()).ToList();


            logger.LogWrite("");
            logger.LogWrite("Found following browsers installed on system:");
            logger.LogWrite("---------------------------------------------");
            
            foreach (var br in installedBrowsers)
            {
                logger.LogWrite(br.Name + "," + br.ExecutablePath);
            }


            //Make list with only individual executable path browsers
            Dictionary<string, int> distinctExe = new();

            for (int i = 0; i < installedBrowsers.Count; i++)
            {
                // The last browser with a given exe path wins, so duplicates reported for the same
                // executable are collapsed.
                distinctExe[installedBrowsers[i].ExecutablePath.ToLower()] = i;
            }
            
            //Now make list of actual browsers
            List<Browser> distinctBrowsers = new ();

            foreach (var kvp in distinctExe)
            {
                distinctBrowsers.Add(installedBrowsers[distinctExe[kvp.Key]]);
            }


            //Now we have a list of installed browsers, where distinct exeute paths only
            //Now determine system default browser among these, if any

            Browser? defaultBrowser = null;

            for (int i = 0; i < distinctBrowsers.Count; i++)
            {

                Browser currbrowser = distinctBrowsers[i];

                //Is currrent browser the same as system default browser ?
                if (defaultBrowserExecutable == currbrowser.ExecutablePath.ToLower())
                {
                    defaultBrowser = currbrowser;
                    break;
                }
            }


            //Next determine eligible browsers to include as alternatives to system default (if any)

            //Based on criteria: Allowed types and name not already resolved in alternatives
            List<string> eligibleBrowserNames = new List<string>();

            eligibleBrowserNames.Add("firefox");
            eligibleBrowserNames.Add("chrome");
            eligibleBrowserNames.Add("edge");
            eligibleBrowserNames.Add("brave");
            eligibleBrowserNames.Add("opera");
            eligibleBrowserNames.Add("vivaldi");

            if (defaultBrowser != null)
            {
                foreach (var brw in eligibleBrowserNames)
                {
                    if (defaultBrowser.Name.ToLower().Contains(brw))
                    {
                        // The family of the default browser is removed, so it is not offered a
                        // second time as an alternative.
                        eligibleBrowserNames.Remove(brw);
                        break;
                    }
                }
            }

            //Next determine set of browsers to actually include
            List<Browser> radioButtonBrowsers = new List<Browser>();
            int radioPosition = -1;
            if (defaultBrowser != null)
            {
                radioButtonBrowsers.Insert(++radioPosition, defaultBrowser);
            }

            // Families are tried in the order of this list. Each adds the first browser whose name
            // contains it.
            foreach (var brw in eligibleBrowserNames)
            {
                foreach (var b in distinctBrowsers)
                {
                    if (b.Name.ToLower().Contains(brw))
                    {
                        radioButtonBrowsers.Insert(++radioPosition, b);
                        break;
                    }
                }
                // The cap is two built-in entries: the default plus one alternative, or the first
                // two families when there is no default.
                if (radioPosition == 1) //Oups - Only room for two
                    break;                
            }

            logger.LogWrite("");
                logger.LogWrite("Out of installed browsers, these browsers will be used as options:");
                logger.LogWrite("------------------------------------------------------------------");
            foreach (var br in radioButtonBrowsers)
            {
                logger.LogWrite(br.Name + "," + br.ExecutablePath);
            }

            
            for (int i = 0; i < radioButtonBrowsers.Count; i++)
            {
                Browser currbrowser = radioButtonBrowsers[i];
                string[] buttonNameParts = currbrowser.Name.Split(' ');

                // The last word of the browser's name becomes its Type, for example "Google
                // Chrome" gives "Chrome".
                ListOfBrowsers.Add(new radioBrowser(currbrowser.Name, currbrowser.ExecutablePath, buttonNameParts[buttonNameParts.Length - 1]));
            }



            logger.LogWrite(""); //Blank line at end of section
            logger.LogWrite("Checking for user-supplied additional browser ....");
            logger.LogWrite("--------------------------------------------------");

            //read in config file with any additional, non-default browsers the user may want to use
            browsers = new Dictionary<string, (string, bool)>();
            string additionals = MExePath + @"/Config/Browser.cfg";
            bool extraBrowserRequested = false;

            using (StreamReader sw = new StreamReader(additionals))
            {
                if (sw != null)
                {
                    string line;

                    line = sw.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        if (!line.StartsWith("#") && line.Contains('='))
                        {

                            var browserInfo = line.Split('=');
                            var browserName = browserInfo[0].Split(' ');

                            if (new FileInfo(browserInfo[1]).Exists)
                            {
                                extraBrowserRequested = true;

                                radioBrowser customBrowser = new radioBrowser(browserInfo[0], browserInfo[1], browserName[browserName.Length - 1]);
                                logger.LogWrite("Additional user browser found in Browser.cfg: " + customBrowser.Name + "," + customBrowser.ExecutablePath);

                                // Paths are compared case-insensitively. Only the first existing
                                // entry in Browser.cfg is considered, whether or not it gets
                                // added.
                                if (ListOfBrowsers.All(k => k.ExecutablePath.ToLower() != customBrowser.ExecutablePath.ToLower())) //No point in adding the same browser twice
                                {
                                    ListOfBrowsers.Add(customBrowser);
                                    logger.LogWrite("Added additional user browser: " + customBrowser.Name + "," + customBrowser.ExecutablePath);
                                    break;
                                }
                                logger.LogWrite("Additional user browser already on list. Not added");
                                break;
                            }
                        }
                        line = sw.ReadLine();
                    }
                }
            }                           

            if (!extraBrowserRequested)
            {
                logger.LogWrite("No additional user browser requested");
            }


        }


        /// <summary>
        /// Returns (true, ...) only when all four CSVs exist, are not empty, and were parsed, and
        /// every stored manual still appears in ManualList.cfg. An early false return can leave
        /// files or dataTable partly filled.
        /// </summary>
        public static (bool flag, string flagmsg) StoredDataRead(LogWriter logger)
        {
            //Function checks if there's stored data that can be reloaded, or if the
            //index has to be rebuilt from scratch. Returns boolean and reason.

            string filepath;
            FileInfo fileInfo;
            string line;

            logger.LogWrite("");
            logger.LogWrite("Checking for pre-existing index ....");
            logger.LogWrite("------------------------------------");

            bool dt = csvFileExistsAndNotEmpty("dataTable.csv");        //dataTable with words to be indexed
            bool pd = csvFileExistsAndNotEmpty("pdffiles.csv");         //list of pdf file names with full path
            bool fp = csvFileExistsAndNotEmpty("fullPathLookup.csv");   //previous map of pdf file names and full path
            bool pr = csvFileExistsAndNotEmpty("pdfRoot.csv");          //The pdfroot

            // All four files are required. One missing or empty file forces a rebuild.
            if (!dt || !pd || !fp || !pr)
            {
                logger.LogWrite("No existing index to read");
                return (false, "No index info available");
            }

            //pdfroot
            filepath = MExePath + "/Files/" + "pdfRoot.csv";
            using (StreamReader sw = new StreamReader(filepath))
            {
                if (sw != null)
                {

                    line = sw.ReadLine();


                    if (line != null && line != string.Empty)
                    {
                        var sline = line.Split(';');
                        docRootFromReadIndex = sline[0];
                    }
                }
            }
            if (docRootFromReadIndex == string.Empty)
            {
                return (false, @"\...\Files\pdfRoot.csv appears empty");
            }




            //First read list of pdf file names with full path
            filepath = MExePath + "/Files/" + "pdffiles.csv";
            using (StreamReader sw = new StreamReader(filepath))
            {
                if (sw != null)
                {

                    line = sw.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        var sline = line.Split(';');
                        // Insert at the stored index only works if the lines are in ascending
                        // order starting at 0. This holds for the files StringListToCSV writes.
                        files.Insert(int.Parse(sline[0]), sline[1]);
                        line = sw.ReadLine();

                    }
                }
            }
            if (files.Count == 0)
            {
                return (false, @"\...\Files\pdffiles.csv appears empty");
            }
            
            //Check if list of manuals to index has changed since last time index was created
            //- check if everything on current manuals is also in the ManualList.cfg

            List<string> configManuals = new List<string>();

            filepath = MExePath + "/Config/" + "ManualList.cfg";
            using (StreamReader sw = new StreamReader(filepath))
            {
                if (sw != null)
                {

                    line = sw.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        configManuals.Add(line.ToLower());
                        line = sw.ReadLine();

                    }
                }
            }

            foreach (var fullPathFileName in files)
            {
                //Determine filename as in config file
                if (!configManuals.Any(k => fullPathFileName.ToLower().Contains( k.ToLower()) ))
                {
                    logger.LogWrite("Stored index contains manuals not in ManualList.cfg. Index should be rebuilt");
                                        
                    return (false,"Stored index contains manuals not in ManualList.cfg. Please rebuild index");
                }
            }


            //Then read stored dataTable content
            filepath = MExePath + "/Files/" + "dataTable.csv";
            using (StreamReader sw = new StreamReader(filepath))
            {
                if (sw != null)
                {
                    Int32 count = 0;

                    line = sw.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        // The first line is the header that dataTableToCSV writes.
                        if (count > 0)
                        {
                            try
                            {
                                // Rows that do not parse, or that break the primary key, are
                                // skipped without a message. A value containing ';' is written
                                // quoted, and the quotes are removed again here.
                                var sline = SplitDataTableLine(line);
                                dataTable.Rows.Add(int.Parse(sline[0]), sline[1], int.Parse(sline[2]), int.Parse(sline[3]), sline[4]);
                            }
                            catch (Exception)
                            {
                            }
                            
                        }
                        count++;                       
                        line = sw.ReadLine();
                    }
                }
            }
            if (dataTable.Rows.Count == 0)
            {
                return (false, @"\...\Files\dataTable.csv appears empty");
            }



            // filepath still points at dataTable.csv here, so the shown timestamp is the time the
            // index file was last written.
            fileInfo = new FileInfo(filepath);
            indexLastModifiedTimestamp = fileInfo.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
            logger.LogWrite($"Existing index to be read. Built from folder {docRootFromReadIndex} on {indexLastModifiedTimestamp}");

            //Lastly the full path lookup dictionary (Concurrent or not - a dictionary will do the job)

            //Continue and read pdffile+full path list
            filepath = MExePath + "/Files/" + "fullPathLookup.csv";
            using (StreamReader sw = new StreamReader(filepath))
            {
                if (sw != null)
                {

                    line = sw.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        var sline = line.Split(';');
                        fullPathLookup[sline[0]] = sline[1];
                        line = sw.ReadLine();
                    }
                }
            }
            if (fullPathLookup.Count == 0)
            {
                return (false,@"\...\Files\fullPathLookup.csv appears empty");
            }

            return (true, "Index read OK");

        }


        public static List<string> GetAllUniqueSearchTerms()
        {
            // Case-insensitive set, so "Radar" and "radar" count once. Which spelling is kept
            // depends on which row comes first.
            var uniqueTerms = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (DataRow row in dataTable.Rows)
            {
                if (row["cleanWord"] is string word)
                {
                    var cleaned = word.Trim();
                    if (!string.IsNullOrEmpty(cleaned))
                        uniqueTerms.Add(cleaned);
                }
            }

            // Return as a sorted list for binary search or alphabetical lookup
            var sortedTerms = uniqueTerms.OrderBy(w => w).ToList();
            return sortedTerms;
        }


        public static string findBaseDir(string version)
        {
            var registryKey =
                "SOFTWARE\\Wow6432Node\\" +
                "Benchmark Sims\\" +
                version;

            RegistryKey reg = Registry.LocalMachine.OpenSubKey(registryKey);
            if (reg == null) {  //No valid registry held for current version of BMS
                return string.Empty;
            }

            // The GetValue result is cast to string, so a missing baseDir value gives just
            // "\Docs".
            return (string)reg.GetValue("baseDir") + "\\Docs";
        }

        /// <summary>
        /// Writes a separate comma-separated CSV to a different file name. StoredDataRead does not
        /// read it, and it does not touch dataTable or files.
        /// </summary>
        public static void SilentBuildWordDataTable(string pdfRoot)
        {
            // Ensure index folder exists
            string indexFolder = Path.Combine(MExePath, "Files");

            if (!Directory.Exists(indexFolder))
            {
                Directory.CreateDirectory(indexFolder);
            }







            // Read ManualList.cfg — the canonical list of manuals to index
            HashSet<string> manuals = new(StringComparer.OrdinalIgnoreCase);
            string config = Path.Combine(MExePath, "Config", "ManualList.cfg");
            if (File.Exists(config))
            {
                foreach (string line in File.ReadLines(config))
                {
                    string name = line.Trim();
                    if (!string.IsNullOrWhiteSpace(name)) manuals.Add(name.ToLower());
                }
            }

            // Enumerate all PDFs and keep only those that appear in ManualList.cfg
            List<string> files = Directory.EnumerateFiles(pdfRoot, "*.pdf", SearchOption.AllDirectories)
                                          .Where(f => manuals.Contains(Path.GetFileName(f).ToLower()))
                                          .ToList();

            // Prepare CSV data
            List<string> csvLines = new();
            csvLines.Add("PdfIndex,Word,WordIndex,Page,Bookmark");

            for (int pdfIdx = 0; pdfIdx < files.Count; pdfIdx++)
            {
                string pdfPath = files[pdfIdx];
                var bookmarkNodes = new List<DocumentBookmarkNode>();

                using (PdfDocument doc = PdfDocument.Open(pdfPath))
                {
                    // Collect all bookmarks
                    if (doc.TryGetBookmarks(out Bookmarks bookmarks))
                    {
                        bookmarkNodes.AddRange(bookmarks.GetNodes().OfType<DocumentBookmarkNode>());
                    }

                    int wordIndex = 0;
                    foreach (Page page in doc.GetPages())
                    {
                        foreach (var word in page.GetWords())
                        {
                            wordIndex++;

                            string cleanedWord = cleanWord(word.Text);
                            string bookmarkTitle = "NA";

                            // Determine bookmark for this word based on nearest preceding bookmark
                            if (bookmarkNodes.Count > 0)
                            {
                                int idx = findBookmarkIdx(word, page.Number, bookmarkNodes);
                                if (idx != -1)
                                {
                                    bookmarkTitle = bookmarkNodes[idx].Title;
                                }
                            }

                            // Write CSV line
                            csvLines.Add($"{pdfIdx},\"{cleanedWord}\",{wordIndex},{page.Number},\"{bookmarkTitle}\"");
                        }
                    }
                }
            }



            string outputPath = Path.Combine(indexFolder, "BMSManualFinder.Silent.dataTable.csv");

            File.WriteAllLines(outputPath, csvLines);
        }

        public static Task<DataTable> BuildWordDataTable(string pdfRoot)
        {
            //Decide what to do about previously stored index file(s)

            if (!Directory.Exists(MExePath + @"\Files"))
            {
                Directory.CreateDirectory(MExePath + @"\Files");
            }


            logger.LogWrite("");
            logger.LogWrite("Index build requested");
            logger.LogWrite("---------------------");
            logger.LogWrite(""); //Add blank line in log  
            
            

            //Set up a new dataTable
            files.Clear();
            fullPathLookup.Clear();
            dataTable.Clear();

            //Store pdfRoot
            StringListToCSV(new List<string> { pdfRoot }, false, "pdfRoot.csv", true);

            //First note manuals requested for index
            List<string> manualsToIndex = new List<string>();


            string txtFile = Path.Combine(MExePath, "Config", "ManualList.cfg");

            logger.LogWrite("");
            logger.LogWrite("List of manuals requested in Config\\ManualList.cfg");
            logger.LogWrite("Some manuals may appear with two alternative valid filenames");
            logger.LogWrite("------------------------------------------------------------");


            using (StreamReader sw = new StreamReader(txtFile))
            {
                if (sw != null)
                {
                    string line;

                    line = sw.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        manualsToIndex.Add(line.ToLower());
                        logger.LogWrite("Manual requested to index: " + line);
                        line = sw.ReadLine();
                    }
                }

            }


            //List all pdf files

            var pdfFiles = Directory.EnumerateFiles(pdfRoot, "*.pdf", SearchOption.AllDirectories);

            logger.LogWrite("");
            logger.LogWrite("Manuals found on system");
            logger.LogWrite("-----------------------");

            // Only include manuals that were requested
            foreach (var s in pdfFiles)
            {
                FileInfo fi = new FileInfo(s);

                // Only exact file-name matches (case-insensitive) with ManualList.cfg entries are
                // indexed. Files with the same name in different folders share one fullPathLookup
                // entry, and the last one found wins there.
                if (manualsToIndex.Contains(fi.Name.ToLower()))
                {
                    logger.LogWrite("Manual available to index: " + fi.Name);
                    files.Add(fi.FullName);
                    fullPathLookup[fi.Name] = fi.FullName;
                }

            }

            // The index column written here is the position in files. StoredDataRead reloads it
            // with Insert at that position, so the order must stay the same.
            StringListToCSV(files, true, "pdffiles.csv", true);
            StringDictToCSV(fullPathLookup, "fullPathLookup.csv", true);


            //Part one built a list of pdf files
            //Part two will index contents
            logger.LogWrite("");
            logger.LogWrite("Indexing kickoff");
            foreach (var f in fullPathLookup.Values)
            {
                using (PdfDocument document = PdfDocument.Open(f))
                {
                    var thereIsABookmarkList = document.TryGetBookmarks(out var bookmarks);
                    // Resolved through files, not through the dictionary, so FileIdx matches the
                    // line numbers in pdffiles.csv. It is -1 for a path that is only a lookup
                    // value and not in files.
                    var pdfFileIdx = files.IndexOf(f);

                    var bookmarkNodes = new List<DocumentBookmarkNode>();
                    //Immediate logic is:
                    //1. Use word position in pdf to lookup which bookmark is closest below word
                    //2. When this is achieved use bookmark node as context for higher level search

                    if (thereIsABookmarkList)
                    {
                        foreach (var bookmarkNode in bookmarks.GetNodes().OfType<DocumentBookmarkNode>())
                        {
                            bookmarkNodes.Add(bookmarkNode);
                        }
                    }

                    // wordIndex counts from 1 within each document. Together with FileIdx and
                    // cleanWord it makes the primary key, so a word never repeats a key within one
                    // file.
                    int wordIndex = 0;

                    Dictionary<String, List<Int32>> savingKeywordDict = new Dictionary<String, List<Int32>>();
                    
                    Dictionary<Int32, String> pageText = new Dictionary<Int32, string>();
                    List<String> docWords = new List<String>();

                    Dictionary<(string, Int32), (int, List<Int32>)> keywordPageApparition = new Dictionary<(string, Int32), (int, List<Int32>)>();
                    Dictionary<(string, Int32), string> keywordPageBookmark = new Dictionary<(string, Int32), string>();

                    foreach (Page p in document.GetPages())
                    {
                        pageText[p.Number] = p.Text;


                        foreach (Word w in p.GetWords())
                        {
                            wordIndex++;                                                        

                            var txt = w.Text;
                            docWords.Add(txt);

                            //This word - which bookmark title applies?
                            DocumentBookmarkNode? bNode = null;
                            if (thereIsABookmarkList)
                            {
                                var bookmarkIndex = findBookmarkIdx(w, p.Number, bookmarkNodes);
                                if (bookmarkIndex == -1)
                                {
                                    //Default to none-bookmark node (If there's a chapter 0 ...)
                                }
                                else
                                {
                                    bNode = bookmarkNodes[bookmarkIndex];
                                }
                            }

                             var cleanedWord = cleanWord(txt);

                            var cleanedTitle = "NA";
                            if (bNode != null)
                            {
                                cleanedTitle = bNode.Title;
                            }

                            // Rows are appended in page and word order. The phrase, proximity and
                            // preview logic all rely on this order.
                            dataTable.Rows.Add(pdfFileIdx, cleanedWord, wordIndex, p.Number, cleanedTitle);
                        }
                    }
                    dataTable.AcceptChanges();

                }

            }

            logger.LogWrite("Indexing done");
            logger.LogWrite($"Database built from {files.Count} manuals with a total of {dataTable.Rows.Count} words");

            //Write out the dataTable to a CSV file for quick reloading
            dataTableToCSV(dataTable, "BMSManualFinder.Files.dataTable.csv", true);

            //Add timestamp to indicate when index was completed
            indexLastModifiedTimestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            indexBuilt = true;
            
            // Indexing runs synchronously. The Task is already complete when it is returned.
            return Task.FromResult(dataTable);
        }



        public static bool storeResult(DataRow indexRow)
        {
            //Here use the data to access the source material and identify more context to present
            //Pick out context from pdf, which pdf etc

            int pdfindex = (int)indexRow["FileIdx"];
            // FileIdx is a position in files. It only means the right file while files keeps the
            // same order it had when the index was built or reloaded.
            var pdfFullpathFilename = files[pdfindex];

            //Now - there are sure to be bugs but try matching against two alternative values
            //Either the false names are caught here
            //or in the dataTable it is possible that one or more of the same document are present under different names
            var pdfFilename = fullPathLookup.FirstOrDefault(x => x.Value == files[pdfindex]).Key;

            var pdfPath = new UriBuilder(pdfFullpathFilename).Uri.AbsoluteUri;

            // The #page= fragment is what makes a browser or reader open at the hit's page.
            var combinedurl = $"{pdfPath}#page={indexRow["PageNo"]}";


            //Add result to results table
            object[] resultRow = [ pdfFilename,
                     indexRow["BookmarkName"],
                     indexRow["PageNo"],
                     combinedurl,
                     "" ];


            //Has the row been added already?
            var slice = new ArraySegment<object>(resultRow, 0, 3); 


            // Find needs the three primary-key values in key order (Manual, Section, Page), so
            // only the first three cells of the result row are passed. A second hit on the same
            // page and section is therefore dropped, and the method returns false.
            if (resultsTable.Rows.Find(slice.ToArray())== null) {
                //Get a preview of surrounding words (Similar site as Google)
                var thisrow = dataTable.Rows.IndexOf(indexRow);
                var preview = "";
                var delimiter = "";
                // Preview window: 10 words before the hit and 29 after it, with a line break
                // before the hit and before offsets 10 and 20. For example, a hit at row 5 starts
                // at row 0, because negative rows are skipped. The window ignores file boundaries,
                // so a preview near the start or end of a manual can take words from the next or
                // previous manual.
                for (Int32 i = -10; i < 30; i++)
                {
                    if (thisrow + i >= 0 && thisrow + i < dataTable.Rows.Count)
                    {
                        var nextword = dataTable.Rows[thisrow + i][1].ToString();
                        if (i == 0 || i == 10 || i == 20)
                        {
                            delimiter = "\n";
                        }
                        preview = preview + delimiter + " " + nextword;
                        delimiter = "";
                    }

                }
                resultRow[4] = preview;
                resultsTable.Rows.Add(resultRow);

                return true;
            }

            return false;
        }

        public static void SearchNew(string searchPhrase, bool proximitySearch, bool wholeWordSearch)
        {
            SearchResultBundle resultBundle = new SearchResultBundle();

            if (dataTable == null || string.IsNullOrWhiteSpace(searchPhrase))
                return;

            resultsTable.Clear();
            RecordsFoundCount = 0;
            // Tokenize and clean search words
            string[] searchWords = searchPhrase
     .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
     .Select(w => cleanWord(w.Trim()))
     .ToArray();


            if (searchWords.Length == 0)
                return;

            // Single-word search
            if (searchWords.Length == 1)
            {
                // Wildcard characters are escaped for LIKE, but quotes are not, so a quote left
                // in a word after cleanWord changes the expression. LIKE with a trailing % gives a
                // prefix match.
                string filter = wholeWordSearch
                    ? $"cleanWord = '{searchWords[0]}'"
                    : $"cleanWord LIKE '{EscapeLikeValue(searchWords[0])}%'";

                foreach (DataRow indexRow in dataTable.Select(filter))
                {
                    if (storeResult(indexRow))
                        RecordsFoundCount++;
                }
                return;
            }

            // Exact phrase match (only if proximitySearch is false)
            if (!proximitySearch)
            {
                string firstWordFilter = $"cleanWord = '{searchWords[0]}'";

                foreach (DataRow firstWordRow in dataTable.Select(firstWordFilter))
                {
                    // Phrase matching depends on dataTable row order following document word
                    // order. Rows must be added, and reloaded from CSV, in reading order, because
                    // the next words are read by row position.
                    int startIndex = dataTable.Rows.IndexOf(firstWordRow);

                    bool isMatch = true;
                    for (int i = 1; i < searchWords.Length; i++)
                    {
                        // A phrase cannot run past the last row. The check also does not stop at
                        // the end of a manual, so a phrase can be matched across two neighbouring
                        // manuals.
                        if (startIndex + i >= dataTable.Rows.Count ||
                            dataTable.Rows[startIndex + i][1].ToString() != searchWords[i])
                        {
                            isMatch = false;
                            break;
                        }
                    }

                    if (isMatch)
                    {
                        if (storeResult(firstWordRow))
                            RecordsFoundCount++;
                    }
                }

                return;
            }

            // Proximity search
            int quorum = (int)Math.Floor(searchWords.Length / 2.0) + 1;

            

            //Find indices of each match and start mapping and counting words in proximity
            foreach (var w in searchWords)
            {
                string filter = $"cleanWord LIKE '{EscapeLikeValue(w)}%'";
                var rows = dataTable.Select(filter);

                foreach (var row in rows)
                {
                    int indexOfRow = dataTable.Rows.IndexOf(row);
                    var surroundingWords = new HashSet<string>();

                    // The neighbourhood is ±50 rows, 101 in all, including the hit itself. A row
                    // found through several search words is still stored only once, because of the
                    // results-table key.
                    for (int offset = -50; offset <= 50; offset++)
                    {
                        int neighborIndex = indexOfRow + offset;
                        if (neighborIndex >= 0 && neighborIndex < dataTable.Rows.Count)
                        {
                            string neighbor = dataTable.Rows[neighborIndex][1].ToString();
                            surroundingWords.Add(neighbor);
                        }
                    }

                    // Prefix match, so "rad" is counted when "radar" is near. The same nearby word
                    // can satisfy more than one search word.
                    int matchCount = searchWords.Count(w =>
                        surroundingWords.Any(k => k.StartsWith(w))
                    );

                    if (matchCount >= quorum && storeResult(row))
                        RecordsFoundCount++;
                }
            }

        }



        public static void Search(string searchPhrase, bool proximitySearch, bool flexSearch, bool wholeWordSearch)
        {
            SearchResultBundle resultBundle = new SearchResultBundle();

            if (dataTable == null)
            {
                return;
            }

            if (searchPhrase == string.Empty)
            {
                return;
            }

            resultsTable.Clear();
            RecordsFoundCount = 0;

            // Split on spaces and drop empty entries, so "a  b" gives two words.
            string[] searchWords = searchPhrase.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (searchWords.Length == 0)
            {
                return;
            }


            for (int i = 0; i < searchWords.Length; i++)
            {
                searchWords[i] = cleanWord(searchWords[i]);
            }

            //Single word search is a special case
            if (searchWords.Length == 1)
            {
                var filter = "";
                if (!wholeWordSearch)
                {
                    filter = "cleanWord like '" + EscapeLikeValue(searchWords[0]) + "%'";
                }
                else
                {
                    filter = "cleanWord = '" + searchWords[0] + "'";
                }


                var rows = dataTable.Select(filter);
                for (int i = 0; i < rows.Length; i++)
                {
                    if (storeResult(rows[i])) RecordsFoundCount++;
                }
                return;
            }


            if ((!proximitySearch) && (!flexSearch))
            {
                // Normal keyword search where words are in sequence: "Find me" but not "find other me" nor "find me out"
                var filter = "cleanWord='" + searchWords[0] + "'";
                var rows = dataTable.Select(filter);
                foreach (var row in rows)
                {
                    var rowindex = dataTable.Rows.IndexOf(row);
                    var datarow = dataTable.Rows[rowindex];

                    var isMatch = true;
                    for (int i = 1; i < searchWords.Length; i++)
                    {
                        if (rowindex + i >= dataTable.Rows.Count || dataTable.Rows[rowindex + i][1].ToString() != searchWords[i])
                        {
                            isMatch = false;
                            break;
                        }
                    }

                    if (isMatch)
                    {
                        if (storeResult(datarow))
                        {
                            RecordsFoundCount++;
                        }
                    }
                }
            }
            else
            {

                //Proximity search implies that matched words do not need to be sequential
                //Count the search words found among the surrounding words.
                //Without flexSearch all search words must be found, with flexSearch more than half of them.
                var quorum = (int)Math.Floor((double)(searchWords.Length / 2)) + 1;


                //Find indices of each match and start mapping and counting words in proximity
                foreach (var w in searchWords)
                {
                    //Find rows that match
                    var filter = "cleanWord like '" + EscapeLikeValue(w) + "%'";
                    var rows = dataTable.Select(filter);

                    
                    for (Int32 k = 0; k < rows.Length; k++)
                    {

                        var row = rows[k];
                        var indexOfrow = dataTable.Rows.IndexOf(row);


                        //Second identify other keywords within +-50 words
                        var wordsInProximity = new Dictionary<string, Int32>();

                        //Include surrounding words
                        for (Int32 sp = -50; sp < 50; sp++)
                        {
                            if (indexOfrow + sp < 0 || indexOfrow + sp > dataTable.Rows.Count - 1)
                            {
                                //Only happens if out of bounds
                            }
                            else
                            {                                
                                //Add to the list of surrounding words that we want to count:
                                try
                                {
                                    // Keyed by word, so a repeated neighbour keeps only its last
                                    // row index. Only the keys are used below.
                                    wordsInProximity[dataTable.Rows[indexOfrow + sp][1].ToString()] = indexOfrow + sp;
                                }
                                catch (Exception)
                                {
                                    int t = dataTable.Rows.Count;
                                }
                            }

                        }


                        //Then look for words from search list
                        int isFound = 0;
                        for (Int32 j = 0; j < searchWords.Length; j++)
                        {


                            if (wordsInProximity.Keys.Any(k => k.StartsWith(searchWords[j])))
                            {
                                isFound++;
                            }
                        }

                        //If found then record it
                        if (!flexSearch)
                        {
                            // Without flexSearch, every search word must have a prefix match
                            // within the window.
                            if (isFound == searchWords.Length)
                            {
                                if (storeResult(row)) RecordsFoundCount++;
                            }
                        }
                        else
                        {
                            if (isFound >= quorum)
                            {
                                if (storeResult(row)) RecordsFoundCount++;
                            }
                        }

                    }

                }
            }
        }


        /// <summary>
        /// Returns the index of the last bookmark that starts at or before the word, or -1 when the
        /// word comes before the first bookmark. The walk assumes the list is in reading order,
        /// because the first bookmark that lies past the word ends it.
        /// </summary>
        private static int findBookmarkIdx(Word word, int pageNo, List<DocumentBookmarkNode> bookmarks)
        //This function identifies the bookmark closest above in pdf
        {
            var wordTopCoordinate = word.BoundingBox.Top;

            var idx = -1;

            // Precondition: the list must not be empty. Both callers check this before they call.
            var bookmarkZeroPage = bookmarks[0].PageNumber;
            if (pageNo < bookmarkZeroPage)
            {
                return idx;
            }

            bool pageIsOver = false;
            var loopindex = 0;
            for (var i = 0; i < bookmarks.Count; i++)
            {
                loopindex = i;
                var bookmark = bookmarks[i];
                var topCoordinate = (bookmark.Destination.Coordinates.Top != null) ? (double)bookmark.Destination.Coordinates.Top : double.MaxValue;

                if (pageNo < bookmark.PageNumber)
                {
                    pageIsOver = false;
                }
                if (pageNo > bookmark.PageNumber)
                {
                    pageIsOver = true;
                }
                if (pageNo == bookmark.PageNumber)
                {
                    // On the bookmark's own page, PDF Y grows upward, so a word whose top is below
                    // the destination's Y comes after the bookmark. A destination with no Top (a
                    // fit-page one) counts as the page's top, so every word on that page comes
                    // after it.
                    pageIsOver = wordTopCoordinate < topCoordinate;
                    //The wordTopCoordinate refers to Y value, where at which max Y turns up on page top
                    //The Y value of the page bookmark destinations refer to the bottom of the page at their Y-value position
                }

                if (pageIsOver == false)
                {
                    // The bookmark before the first one that lies past the word is the one that
                    // applies. When i is 0 this gives -1.
                    idx = i - 1;
                    break;
                }


            }

            // If the loop never broke, the word comes after every bookmark and belongs to the last
            // one.
            if (pageIsOver == true && loopindex == bookmarks.Count - 1)
            {
                idx = loopindex;
                return idx;
            }

            return idx;
        }

        private static void dataTableToCSV(DataTable dtDataTable, string strFilePath, bool embeddedResource)
        {

            StreamWriter sw = null;

            if (!embeddedResource)
            {
                sw = new StreamWriter(strFilePath, false);
            }
            else
            {
                sw = new StreamWriter(Path.Combine(MExePath, "Files", "dataTable.csv"), false);
            }


            //headers    
            for (int i = 0; i < dtDataTable.Columns.Count; i++)
            {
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
                    // A DBNull cell is written as an empty field, but the separator is still
                    // written so the column count stays the same.
                    if (!Convert.IsDBNull(dr[i]))
                    {
                        string value = dr[i].ToString();

                        // Values with ';' are wrapped in quotes. Embedded quotes are not escaped,
                        // and SplitDataTableLine removes them again.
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


        internal static string[] SplitDataTableLine(string line)
        {
            var m = Regex.Match(line, @"^(-?\d+);(""[^""]*""|[^;]*);(-?\d+);(-?\d+);(.*)$");
            if (!m.Success)
            {
                return line.Split(';');
            }
            string Unquote(string v) => v.Contains(';') && v.Length >= 2 && v.StartsWith("\"") && v.EndsWith("\"") ? v.Substring(1, v.Length - 2) : v;
            return new[] { m.Groups[1].Value, Unquote(m.Groups[2].Value), m.Groups[3].Value, m.Groups[4].Value, Unquote(m.Groups[5].Value) };
        }

        private static string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private static void StringListToCSV(List<String> list, Boolean listIndex, string strFilePath, bool embeddedResource)
        {

            StreamWriter sw;

            if (!embeddedResource)
            {
                sw = new StreamWriter(strFilePath, false);
            }
            else
            {
                sw = new StreamWriter(Path.Combine(MExePath, "Files", strFilePath), false);
            }


            for (int i = 0; i < list.Count; i++)
            {
                if (listIndex)
                {
                    // The line format "index;path" is what StoredDataRead parses, with sline[0] as
                    // the index and sline[1] as the path.
                    sw.Write(i.ToString() + ";" + (list[i] ?? ""));
                }
                else
                {
                    sw.Write(list[i] ?? "");
                }

                sw.Write(sw.NewLine);

            }
            sw.Close();
        }

        private static void StringDictToCSV(Dictionary<String, String> dict, string strFilePath, bool embeddedResource)
        {

            StreamWriter sw = null;

            if (!embeddedResource)
            {
                sw = new StreamWriter(strFilePath, false);
            }
            else
            {
                sw = new StreamWriter(Path.Combine(MExePath, "Files", strFilePath), false);
            }


            foreach (var kvp in dict)
            {
                // There is no quoting, so a key or value containing ';' is split wrongly when read
                // back.
                sw.Write(kvp.Key + ";" + kvp.Value);
                sw.Write(sw.NewLine);

            }
            sw.Close();
        }

       
        public static bool csvFileExistsAndNotEmpty(string filenameWithoutPath)
        {
            // This passes one pre-joined string, so Path.Combine adds nothing. The path is built
            // by concatenation with '/' separators.
            var csvfilePathName = Path.Combine(new[] { MExePath + @"/Files/" + filenameWithoutPath });

            FileInfo file = new FileInfo(csvfilePathName);

            if (!file.Exists)
                return false;

            int countRows = 0;

            using (StreamReader sr =  new StreamReader(file.FullName))
            {
                if (sr != null)
                {
                    String line;

                    // Count the first few non-empty lines
                    line = sr.ReadLine();
                    // Reading stops after 10 lines. Only a non-empty first line matters for the
                    // result.
                    while (line != null && line != string.Empty && (countRows < 10))
                    {
                        countRows++;
                        line = sr.ReadLine();
                    }
                }
            }
            return countRows > 0;
        }

        /// <summary>
        /// Static property that raises the static PropertyChanged event with a null sender. The
        /// initial value is 20.
        /// </summary>
        public static int indexingProgress
        {
            get { return _indexingProgress;  }
            set {  _indexingProgress = value;
                OnPropertyChanged("indexingProgress");
            }
        }

        public static event PropertyChangedEventHandler PropertyChanged;
        static void OnPropertyChanged (string name)
        {
            PropertyChangedEventHandler? handler = PropertyChanged;

            if (handler != null) {handler(null, new PropertyChangedEventArgs(name));}
        
        }

        private static int _indexingProgress = 20; //backing for indexingProgress

        /// <summary>
        /// Normalises a word for indexing and searching. It trims surrounding quotes, brackets and
        /// punctuation, lowercases it, then drops ASCII '?', apostrophe, dash and slash anywhere in
        /// the word. Index and query must go through this same function, or they will not match.
        /// </summary>
        public static string cleanWord(string dirtyWord)
        {
            char[] remove = [
  '“',
      '”',
                '’',
                '"',
                '\'',
                '(',
                ')',
                '.',
                ',',
                ':',
                ';'];

            string trimmedWord = dirtyWord.Trim(remove).ToLower();
            // ASCII encoding turns every non-ASCII char into '?' (63). That is why 63 is stripped,
            // so accented or symbol characters vanish. For example, "naïve" becomes "nave".
            byte[] bytes = Encoding.ASCII.GetBytes(trimmedWord);
            char[] chars = Encoding.ASCII.GetChars(bytes, 0, bytes.Length);

            int indx = 0;
            foreach (byte b in bytes)
            {

                if (b == 63)
                    chars[indx] = '#';

                if (b == 39) //single quote
                    chars[indx] = '#';

                if (b == 45) //Dash
                    chars[indx] = '#';

                if (b == 47) //Slash
                    chars[indx] = '#';

                indx++;
            }

            var fixedString = new string(chars);

            // '#' is used as the marker for removal, so a real '#' in the word is removed as well.
            fixedString = fixedString.Replace("#", string.Empty);
            return fixedString;
        }
        public static bool allBrowsersDisabled = false;

    }
    //end class
}
