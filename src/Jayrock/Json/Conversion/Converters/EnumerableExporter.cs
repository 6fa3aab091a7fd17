/*
 * Writes any IEnumerable value as a JSON array, exporting each item in enumeration order through
 * the export context; an empty sequence writes only the array start and end.
 */
namespace Jayrock.Json.Conversion.Converters
{
    #region Imports

    using System;
    using System.Collections;

    #endregion
    
    /// <summary>
    /// Exports enumerable types.
    /// </summary>
    
    public sealed class EnumerableExporter : ExporterBase
    {
        public EnumerableExporter(Type inputType) : base(inputType) {}

        protected override void ExportValue(ExportContext context, object value, JsonWriter writer)
        {
            // The cast throws InvalidCastException for a non-IEnumerable value before anything has
            // been written.
            IEnumerable enumerable = (IEnumerable) value;

            writer.WriteStartArray();
            
            foreach (object item in enumerable)
                context.Export(item, writer);

            writer.WriteEndArray();
        }
    }
}
