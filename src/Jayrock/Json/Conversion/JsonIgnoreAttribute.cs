using System;

namespace Jayrock.Json.Conversion
{
    /// <summary>
    /// Marks a property or field to be left out of JSON conversion.
    /// </summary>

    [Serializable]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class JsonIgnoreAttribute : Attribute
    {
    }
}
