using System.Data;

namespace BMSManualFinder
{
    /// <summary>
    /// One row of the search results: manual, section and page.
    /// </summary>
    public class SearchHit
    {
        public string Manual { get; set; }
        public string Section { get; set; }
        public string Page { get; set; }

        public SearchHit(DataRow row)
        {
            Manual = row["Manual"].ToString();
            Section = row["Section"].ToString();
            Page = row["Page"].ToString();
        }
    }
}
