/*
 * Checks ObjectAsPrimitiveConverter, which reads JSON into plain .NET values when the target is
 * object: strings, booleans, null, int or long, decimal or double, lists, and ExpandoObject or
 * Dictionary for objects. It also writes an object by its runtime type.
 */
using System.Dynamic;
using System.Text.Json;
using ZenlaNia.Core.ContentManagement.Shared.Extensions;
using ZenlaNia.Core.ContentManagement.Shared.Services;
using Xunit;

namespace ZenlaNia.Core.ContentManagement.Shared.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// Builds options with only this converter. The defaults are decimal floats, throwing on an
        /// unreadable number, and ExpandoObject for objects.
        /// </summary>
        private static object? Read(string json, FloatFormat floatFormat = FloatFormat.Decimal, UnknownNumberFormat unknownNumberFormat = UnknownNumberFormat.Error, ObjectFormat objectFormat = ObjectFormat.Expando)
        {
            var options = new JsonSerializerOptions { Converters = { new ObjectAsPrimitiveConverter(floatFormat, unknownNumberFormat, objectFormat) } };
            return JsonSerializer.Deserialize<object>(json, options);
        }

        [Fact]
        public void ReadsEachKindOfValue()
        {
            // The shared JsonHelpers.Options are expected to read like those defaults. 7 fits an
            // int; 12345678901 is above int.MaxValue (2147483647), so it comes back as a long; 1.5
            // comes back as a decimal.
            var value = JsonSerializer.Deserialize<object>("""{"s":"x","t":true,"f":false,"n":null,"i":7,"l":12345678901,"d":1.5,"a":[1,{"k":"v"}]}""", JsonHelpers.Options);

            var expando = Assert.IsType<ExpandoObject>(value);
            IDictionary<string, object?> map = expando;
            Assert.Equal("x", map["s"]);
            Assert.Equal(true, map["t"]);
            Assert.Equal(false, map["f"]);
            Assert.Null(map["n"]);
            Assert.Equal(7, Assert.IsType<int>(map["i"]));
            Assert.Equal(12345678901L, Assert.IsType<long>(map["l"]));
            Assert.Equal(1.5m, Assert.IsType<decimal>(map["d"]));
            var list = Assert.IsType<List<object?>>(map["a"]);
            Assert.Equal(1, list[0]);
            Assert.Equal("v", ((IDictionary<string, object?>)list[1]!)["k"]);
        }

        [Fact]
        public void FormatsChooseDoubleAndDictionary()
        {
            var map = Assert.IsType<Dictionary<string, object?>>(Read("""{"d":1.5}""", FloatFormat.Double, objectFormat: ObjectFormat.Dictionary));

            Assert.Equal(1.5d, Assert.IsType<double>(map["d"]));
        }

        [Fact]
        public void UnreadableNumberThrowsOrComesBackAsJsonElement()
        {
            // 1e30 fits neither int, long nor decimal, whose largest value is about 7.9e28. Under
            // Error, reading it throws JsonException; under JsonElement, the raw text is kept.
            Assert.Throws<JsonException>(() => Read("1e30"));

            Assert.Equal("1e30", Assert.IsType<JsonElement>(Read("1e30", unknownNumberFormat: UnknownNumberFormat.JsonElement)).GetRawText());
        }

        [Fact]
        public void WritesTheRuntimeType()
        {
            // The value is declared as object, so the expected output shows that the converter
            // writes the anonymous type's own properties.
            object value = new { Name = "Lamp", Price = 1.5m };

            Assert.Equal("""{"Name":"Lamp","Price":1.5}""", JsonSerializer.Serialize(value, new JsonSerializerOptions { Converters = { new ObjectAsPrimitiveConverter(FloatFormat.Decimal, UnknownNumberFormat.Error, ObjectFormat.Expando) } }));
        }
    }
}
