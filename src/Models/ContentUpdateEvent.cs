/*
 * Describes a content update whose timestamp defaults to local time at construction.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Models;

public class ContentUpdateEvent
{
    public string? Id { get; set; }
    public string? Message { get; set; }
    public DateTime TimeStamp { get; set; } = DateTime.Now;
}
