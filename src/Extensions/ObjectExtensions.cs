using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text.Json;

namespace ZenlaNia.Core.ContentManagement.Shared.Extensions
{
    /// <summary>
    /// Options for converting JSON into objects: how floats, unreadable numbers and nested objects
    /// are represented.
    /// </summary>
    public enum FloatFormat { Double, Decimal }
    public enum UnknownNumberFormat { Error, JsonElement }
    public enum ObjectFormat { Expando, Dictionary }
}
