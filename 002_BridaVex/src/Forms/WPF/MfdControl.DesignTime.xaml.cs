using System.Collections.Generic;

namespace BridaVex.Forms.WPF
{
    /// <summary>
    /// Gives the XAML designer sample data through d:DataContext; it is not used at runtime.
    /// </summary>
    public class MyDesignTimeViewModel
    {
        public string Title { get; set; } = "NAV";
        public List<string> ComboItems { get; set; } = new List<string> { "BLANK" };
    }
}
