/*
 * Exports a DataTable by passing its DefaultView to DataViewExporter.ExportView, so a table
 * produces the same JSON as an exported view.
 */
using System;
using System.Data;
using System.Diagnostics;

namespace Jayrock.Json.Conversion.Converters {
    public sealed class DataTableExporter : ExporterBase {

        public DataTableExporter() : this(typeof(DataTable)) {}

        public DataTableExporter(Type inputType) : base(inputType) {}

        protected override void ExportValue(ExportContext context, object value, JsonWriter writer) {
            Debug.Assert(value is DataTable);
            ExportTable(context, (DataTable) value, writer);
        }

        internal static void ExportTable(ExportContext context, DataTable table, JsonWriter writer) {
            Debug.Assert(context != null);
            Debug.Assert(table != null);
            Debug.Assert(writer != null);
            // Any row filter or sort set on the table's DefaultView reaches the view exporter.
            DataViewExporter.ExportView(context, table.DefaultView, writer);
        }
    }
}
