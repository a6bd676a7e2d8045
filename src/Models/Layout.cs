/*
 * A numbered, named layout made of rows of containers, which Entity Framework doesn't map.
 */
using System.ComponentModel.DataAnnotations.Schema;


namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    [NotMapped]
    public class Layout
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<LayoutRow> Rows { get; set; }
    }
}
