namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    /// <summary>
    /// Every setter with a range clamps instead of throwing, e.g. Columns = 0 is stored as 1 and
    /// Columns = 20 as 12.
    /// </summary>
    public record LayoutContainer
    {
        private byte _columns;
        private byte _columnIndex;
        private string _componentInstance;
        private byte _startColumn;
        private byte _endColumn;

        public byte Columns { get => _columns; set => _columns = Clamp<byte>(value, 1, 12); }
        public byte ColumnIndex { get => _columnIndex; set => _columnIndex = Clamp<byte>(value, 1, 12);  }
        public string ComponentInstance { get => _componentInstance; set => _componentInstance = value; }
        /// <summary>
        /// StartColumn is kept in 0..11 and EndColumn in 1..12, so a container always ends at least
        /// one column after the earliest start.
        /// </summary>
        public byte StartColumn { get => _startColumn; set => _startColumn = Clamp(value, LayoutSettings.MinStartColumn, LayoutSettings.MaxStartColumn); }
        public byte EndColumn { get => _endColumn; set => _endColumn = Clamp(value, LayoutSettings.MinEndColumn, LayoutSettings.MaxEndColumn); }
        /// <summary>
        /// A shadow container keeps its columns but shows nothing.
        /// </summary>
        public bool IsShadow { get; set; }
        public LayoutContainerDefault Default { get; set; } = new();
        public List<Item> Items { get; set; } = new();

        /// <summary>
        /// Values below min become min, values above max become max, and the rest pass through.
        /// </summary>
        private T Clamp<T>(T value, T min, T max)
            where T : IComparable<T>, IComparable
        {
            return value is null ? default : value.CompareTo(min) < 0 ? min : value.CompareTo(max) > 0 ? max : value;
        }
    }

    /// <summary>
    /// The component that fills a container: Type is the assembly-qualified name of an
    /// ILayoutContainer component, as ILayoutContainer.FullName gives it, and Configuration is
    /// handed to it. An empty Type shows the container's items as content slots.
    /// </summary>
    public class LayoutContainerDefault
    {
        public string? Type { get; set; }
        public string? Configuration { get; set; }
    }

    /// <summary>
    /// Bounds for a 12-column grid.
    /// </summary>
    public static class LayoutSettings
    {
        public static readonly byte MinStartColumn = 0;
        public static readonly byte MinEndColumn = 1;
        public static readonly byte MaxStartColumn = 11;
        public static readonly byte MaxEndColumn = 12;
    }
}
