// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): the DataView exporter that DataTableExporter hands a table's view to.
using System;
using System.Data;

namespace Jayrock.Json.Conversion.Converters
{
    /// <summary>Writes a view as a JSON array with one object per row (through the context).</summary>
    public sealed class DataViewExporter : ExporterBase
    {
        public DataViewExporter() : this(typeof(DataView)) {}

        public DataViewExporter(Type inputType) : base(inputType) {}

        protected override void ExportValue(ExportContext context, object value, JsonWriter writer)
        {
            ExportView(context, (DataView)value, writer);
        }

        public static void ExportView(ExportContext context, DataView view, JsonWriter writer)
        {
            writer.WriteStartArray();
            foreach (DataRowView row in view)
                context.Export(row, writer);
            writer.WriteEndArray();
        }
    }
}
