/*
 * Carries a search term that starts as an empty string rather than null.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Models;

public class SearchRequest
{
    public string SearchTerm { get; set; } = "";
    
}
