using System;
using System.Security.Permissions;
using System.Data;
using Jayrock.Json.Conversion;

namespace Jayrock.Json.Conversion.Converters
{
    /// <summary>
    /// Converts an instance of a <see cref="DataRow"/> into 
    /// JSON.
    /// </summary>
    
    public sealed class DataRowExporter : ExporterBase
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DataRowExporter"/> with 
        /// default values.
        /// </summary>

        public DataRowExporter() : this(typeof(DataRow)) { }
       
        /// <summary>
        /// Initializes a new instance of <see cref="DataRowExporter"/> with 
        /// a given input type.
        /// </summary>

        public DataRowExporter(Type inputType) : base(inputType) { }

        /// <summary>
        /// Conversion logic for transforming a <see cref="DataRow"/> instance
        /// into JSON text.
        /// </summary>

        protected override void ExportValue(ExportContext context, object value, JsonWriter writer)
        {
            ExportRow(context, (DataRow)value, writer);
        }

        /// <summary>
        /// Internal so other exporters in this assembly can write a row inline without going
        /// through the context lookup.
        /// </summary>
        internal static void ExportRow(ExportContext context, DataRow row, JsonWriter writer)
        {
            writer.WriteStartObject();

            foreach (DataColumn column in row.Table.Columns)
            {
                writer.WriteMember(column.ColumnName);
                // row[column] reads the current version, and accessing a deleted row this way
                // throws DeletedRowInaccessibleException.
                context.Export(row[column], writer);
            }

            writer.WriteEndObject();
        }
    }
}
