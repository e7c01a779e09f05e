/*
 * Thin wrapper over BmsManualSearch's static members. It passes a documents folder to InitVars,
 * and for searches joins the keyword list into one query string and forwards the option flags
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BMSManualFinder
{
    public class SearchEngine
    {
        public void BuildDatabaseSilent(string docFolder)
        {
            BmsManualSearch.InitVars(docFolder);
        }
        public void Search(List<String> keywords, bool proxSearch, bool flexSearch, bool wholeWordSearch)
        {
            // For example, ["fuel", "pump"] becomes "fuel pump", and an empty list gives an empty
            // query.
            String query = string.Join(" ", keywords);
            BmsManualSearch.Search(query, proxSearch, flexSearch, wholeWordSearch);
        }

        public void SearchNew(List<String> keywords, bool proxSearch, bool wholeWordSearch)
        {
            String query = string.Join(" ", keywords);
            BmsManualSearch.SearchNew(query, proxSearch, wholeWordSearch);
        }
    }
}
