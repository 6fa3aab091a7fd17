using System;
using System.Security.Permissions;
using System.Data;
using Jayrock.Json.Conversion;

namespace Jayrock.Json.Conversion.Converters
{
    /// <summary>
    /// Converts an instance of a <see cref="DataRowView"/> into 
    /// JSON.
    /// </summary>
    
    public sealed class DataRowViewExporter : ExporterBase
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DataRowViewExporter"/> with 
        /// default values.
        /// </summary>

        public DataRowViewExporter() : this(typeof(DataRowView)) { }

        /// <summary>
        /// Initializes a new instance of <see cref="DataRowViewExporter"/> with 
        /// a given input type.
        /// </summary>

        public DataRowViewExporter(Type inputType) : base(inputType) { }
       
        /// <summary>
        /// Conversion logic for transforming a <see cref="DataRowView"/> instance
        /// into JSON text.
        /// </summary>

        protected override void ExportValue(ExportContext context, object value, JsonWriter writer)
        {
            ExportRowView(context, (DataRowView)value, writer);
        }

        /// <summary>
        /// Writes one JSON object per row, with members in the table's column order. DataTable
        /// column names are unique, so member names do not repeat.
        /// </summary>
        private static void ExportRowView(ExportContext context, DataRowView rowView, JsonWriter writer)
        {
            writer.WriteStartObject();

            foreach (DataColumn column in rowView.DataView.Table.Columns)
            {
                writer.WriteMember(column.ColumnName);
                // Reading by ordinal through the view returns the row version the view exposes,
                // not always the current one. Values go through the context so their own
                // registered exporters apply.
                context.Export(rowView[column.Ordinal], writer);
            }

            writer.WriteEndObject();
        }
    }
}
