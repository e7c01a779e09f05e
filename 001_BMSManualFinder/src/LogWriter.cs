/*
 * Appends timestamped lines to log.txt inside a Log folder under BmsManualSearch.MExePath. The
 * constructor creates that folder if it is missing, then writes the given message between
 * separator lines and blank lines. Every LogWrite call opens the file, appends one line and closes
 * it again. Exceptions while opening or writing are caught and dropped, so a failed line is simply
 * lost.
 */
using System;
using System.IO;

namespace BMSManualFinder
{
    public class LogWriter
    {
        private readonly string _logFolder;
        public LogWriter(string logMessage)
        {
            var curDir = BmsManualSearch.MExePath;
            // The folder path is built with a literal backslash separator.
            _logFolder = curDir + @"\Log";
            if (!Directory.Exists(_logFolder))
            {
                Directory.CreateDirectory(_logFolder ?? "");
            }
            LogWrite("=============================================");
            LogWrite("");
            LogWrite("");
            LogWrite(logMessage);
            LogWrite("");
            LogWrite("");
            LogWrite("=============================================");
        }  

        public void LogWrite(string logMessage)
        {
            try
            {
                // File.AppendText creates log.txt if it is absent. The using block closes the file
                // after each line, so no handle stays open between calls.
                using (StreamWriter w = File.AppendText(_logFolder + @"\log.txt"))
                {
                    Log(logMessage, w);
                }
            }
            catch (Exception)
            {
              
            }
        }

        public void Log(string logMessage, TextWriter txtWriter)
        {
            try
            {
                // Each line is the local time as yyyy-MM-dd HH:mm:ss, then a colon, three spaces
                // and the message.
                txtWriter.WriteLine("{0}:   {1}", (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), logMessage);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Writes a multi-line block instead: a header with the long time and date, the message on
        /// its own line, then a dashed rule.
        /// </summary>
        public void LogOld(string logMessage, TextWriter txtWriter)
        {
            try
            {
                txtWriter.Write("\r\nLog Entry : ");
                txtWriter.WriteLine("{0} {1}",
                    DateTime.Now.ToLongTimeString(),
                    DateTime.Now.ToLongDateString());
                txtWriter.WriteLine("  :");
                txtWriter.WriteLine("  :{0}", logMessage);
                txtWriter.WriteLine("-------------------------------");
            }
            catch (Exception)
            {

            }
        }
    }
}
