namespace BMSManualFinder
{
    /// <summary>
    /// A browser or PDF reader offered as a radio button on the search form.
    /// </summary>
    public class radioBrowser
    {
        public string Name { get; set; }
        public string ExecutablePath { get; set; }
        public string radioButtonName { get; set; }
        public string Type { get; set; } = "Browser";

        public radioBrowser(string name, string executablePath, string buttonName)
        {
            Name = name;
            ExecutablePath = executablePath;
            radioButtonName = buttonName;
        }
    }
}
