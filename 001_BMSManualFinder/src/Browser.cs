/*
 * Holds the descriptive fields for one browser entry: display name, key name, executable path,
 * icon file and index, source and version. It also declares the exception type used for browser
 * errors.
 */
using System;

namespace BMSManualFinder
{
    public class Browser
    {
        String _keyName = string.Empty;
        internal string KeyName
        {
            get
            {
                return _keyName;
            }
            set
            {
                _keyName = value;
            }
        }
        public string Name { get; set; } = string.Empty;
       
        public string ExecutablePath { get; set; } = string.Empty;
        public string IconPath { get; set; } = string.Empty;
        
        /// <summary>
        /// Internal, so only code in this assembly can construct a Browser.
        /// </summary>
        internal Browser()
        {
        }

        internal EBrowserSource Source { get; set; }
        public int IconIndex { get; set; }
       
        public string Version { get; set; }
        public override string ToString()
        {
            // Joins name, key and path with commas and does not escape commas inside a field.
            return Name + "," + KeyName + "," + ExecutablePath;
        }
    }

    public class BrowserException : Exception
    {
        public BrowserException(string message) : base(message)
        {
        }
    }
}
