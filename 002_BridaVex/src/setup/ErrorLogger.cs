/*
 * Appends a delimited record of an exception, and of its immediate inner exception if there is
 * one, to a text file in the plugin's misc folder. It opens the file anew on each call and
 * swallows any failure to write.
 */
using System;
using System.IO;
using System.Globalization;

namespace BridaVex.setup
{
    public static class ErrorLogger
    {
        private static readonly string LogFilePath = System.IO.Path.Combine(Globals.PluginMiscFolder, "DraroNo_Bms_Errors.txt");

        public static void LogError(Exception ex)
        {
            try
            {
                // Append mode creates the file when it is absent and keeps earlier records;
                // disposing the writer after each record flushes it to disk before the method
                // returns.
                using (var writer = new StreamWriter(LogFilePath, true))
                {
                    writer.WriteLine("========================================");
                    // The invariant culture keeps the timestamp format the same whatever the
                    // machine's regional settings are.
                    writer.WriteLine("Date: " + DateTime.Now.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("Exception Type: " + ex.GetType().Name);
                    writer.WriteLine("Message: " + ex.Message);
                    writer.WriteLine("Stack Trace: " + ex.StackTrace);
                    // Only one level of inner exception is written; deeper nested exceptions are
                    // not followed.
                    if (ex.InnerException != null)
                    {
                        writer.WriteLine("Inner Exception Type: " + ex.InnerException.GetType().Name);
                        writer.WriteLine("Inner Exception Message: " + ex.InnerException.Message);
                        writer.WriteLine("Inner Exception Stack Trace: " + ex.InnerException.StackTrace);
                    }
                    writer.WriteLine("========================================");
                }
            }
            catch
            {
                // Ignore any logging errors
            }
        }
    }
}
