/*
 * Holds one shared, indented System.Text.Json settings object that registers
 * ObjectAsPrimitiveConverter with the Decimal, Error and Expando formats.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using ZenlaNia.Core.ContentManagement.Shared.Extensions;

namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public static class JsonHelpers
    {
        public static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            Converters =
            {
                new ObjectAsPrimitiveConverter(
                    FloatFormat.Decimal,
                    UnknownNumberFormat.Error,
                    ObjectFormat.Expando)
            },
            WriteIndented = true
        };
    }
}
