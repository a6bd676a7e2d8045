/*
 * Names the value types a property can take: .NET primitive types plus String, DateTime and a
 * general Object.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Models
{
    public enum PropertyValueType
    {
        Object,
        String,
        Boolean,
        Byte,
        SByte,
        Char,
        Decimal,
        Double,
        Single,
        Int32,
        UInt32,
        Int64,
        UInt64,
        Int16,
        UInt16,
        DateTime
    }
}
