/*
 * Writes an IDictionary value as a JSON object, with one member per entry in the dictionary's own
 * enumeration order and each entry value handed back to the export context.
 */
namespace Jayrock.Json.Conversion.Converters
{
    #region Imports

    using System;
    using System.Collections;

    #endregion
    
    /// <summary>
    /// Exports dictionary types.
    /// </summary>

    public sealed class DictionaryExporter : ExporterBase
    {        
        public DictionaryExporter(Type inputType) : base(inputType) {}

        protected override void ExportValue(ExportContext context, object value, JsonWriter writer)
        {
            writer.WriteStartObject();

            IDictionary dictionary = (IDictionary) value;
            
            foreach (DictionaryEntry entry in dictionary)
            {
                // The member name must be written before its value; a key object becomes its
                // ToString text, so key 42 gives member "42".
                writer.WriteMember(entry.Key.ToString());
                context.Export(entry.Value, writer);
            }

            writer.WriteEndObject();
        }
    }        
}
