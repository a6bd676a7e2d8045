/*
 * Three enums configure a System.Text.Json converter for values typed as object. Read handles one
 * token at a time and calls itself for every array element and property value, so nested JSON
 * becomes nested lists and dictionaries. Numbers go to ReadNumber, which tries int, then long,
 * then the chosen float type, and finally either keeps the raw number as a JsonElement or throws.
 * Write hands the value back to the serializer under its runtime type.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ZenlaNia.Core.ContentManagement.Shared.Extensions
{
    public enum FloatFormat { Double, Decimal }
    /// <summary>
    /// Decides what happens to a number that fits none of the tried types: Error throws,
    /// JsonElement keeps it as a detached element.
    /// </summary>
    public enum UnknownNumberFormat { Error, JsonElement }
    public enum ObjectFormat { Expando, Dictionary }

    /// <summary>
    /// Reads untyped JSON into plain values: an object becomes an ExpandoObject (a dictionary under
    /// ObjectFormat.Dictionary), an array a List, a whole number an int or long, and any other
    /// number a decimal or double as FloatFormat says. Writing writes the value as its runtime type.
    /// </summary>
    public class ObjectAsPrimitiveConverter : JsonConverter<object>
    {
        private readonly FloatFormat _floatFormat;
        private readonly UnknownNumberFormat _unknownNumberFormat;
        private readonly ObjectFormat _objectFormat;

        public ObjectAsPrimitiveConverter(FloatFormat floatFormat, UnknownNumberFormat unknownNumberFormat, ObjectFormat objectFormat)
        {
            _floatFormat = floatFormat;
            _unknownNumberFormat = unknownNumberFormat;
            _objectFormat = objectFormat;
        }

        public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
        {
            // Serializing under the runtime type lets the serializer choose that type's own
            // handling, so an int is written as a number and a list as an array.
            JsonSerializer.Serialize(writer, value, value.GetType(), options);
        }

        public override object? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.Null:
                    return null;
                case JsonTokenType.True:
                    return true;
                case JsonTokenType.False:
                    return false;
                case JsonTokenType.String:
                    return reader.GetString();
                case JsonTokenType.Number:
                    return ReadNumber(ref reader);
                case JsonTokenType.StartArray:
                    var list = new List<object?>();
                    // Each recursive Read leaves the reader on the last token of the element it
                    // consumed, so the next Read here lands on the following element or on
                    // EndArray; [1,[2]] becomes a list holding 1 and a list holding 2.
                    while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
                    {
                        list.Add(Read(ref reader, typeof(object), options));
                    }
                    return list;
                case JsonTokenType.StartObject:
                    // Both targets are used through IDictionary, so the loop below fills either
                    // one the same way.
                    IDictionary<string, object?> dictionary = _objectFormat == ObjectFormat.Expando
                        ? new ExpandoObject()
                        : new Dictionary<string, object?>();
                    while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
                    {
                        // After the loop's Read the reader sits on a property name; the extra Read
                        // moves it onto the value. Assigning by indexer means a repeated name
                        // keeps its last value, so {"a":1,"a":2} gives a = 2.
                        var name = reader.GetString()!;
                        reader.Read();
                        dictionary[name] = Read(ref reader, typeof(object), options);
                    }
                    return dictionary;
                default:
                    throw new JsonException($"Unexpected token {reader.TokenType}.");
            }
        }

        private object ReadNumber(ref Utf8JsonReader reader)
        {
            // Order matters: 5 comes back as int, 3000000000 is past the int maximum of 2147483647
            // and comes back as long, and 1.5 fails both and reaches the float checks.
            if (reader.TryGetInt32(out var intValue))
            {
                return intValue;
            }
            if (reader.TryGetInt64(out var longValue))
            {
                return longValue;
            }
            // Only the configured float type is tried; under Decimal a value like 1e30 exceeds the
            // decimal range and skips double entirely, ending in the unknown-number handling
            // below.
            if (_floatFormat == FloatFormat.Decimal && reader.TryGetDecimal(out var decimalValue))
            {
                return decimalValue;
            }
            if (_floatFormat == FloatFormat.Double && reader.TryGetDouble(out var doubleValue))
            {
                return doubleValue;
            }
            if (_unknownNumberFormat == UnknownNumberFormat.JsonElement)
            {
                // The document is disposed at the end of this scope, so Clone copies the root
                // element to keep the returned value usable afterwards.
                using var document = JsonDocument.ParseValue(ref reader);
                return document.RootElement.Clone();
            }
            throw new JsonException($"The number cannot be read as an int, a long or a {_floatFormat}.");
        }
    }
}
