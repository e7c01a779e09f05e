/*
 * Declares an empty public class with no fields, properties or methods.
 */
namespace BMSManualFinder
{
    public class SearchResultBundle
    {
    }
}
