namespace Jayrock.Json.Conversion.Converters
{
    #region Imports

    using System;

    #endregion

    /// <summary>
    /// Exports a <see cref="DateTime"/> to JSON as a string that is 
    /// YYYY-MM-DDTHH:MM:SS.FFFFFFF(+|-)HH:MM in invariant culture.
    /// </summary>

    public class DateTimeExporter : ExporterBase
    {
        public DateTimeExporter() : base(typeof(DateTime)) {}

        protected override void ExportValue(ExportContext context, object value, JsonWriter writer)
        {
            // The cast throws InvalidCastException if the value is not a DateTime.
            ExportTime((DateTime) value, writer);
        }

        private void ExportTime(DateTime localTime, JsonWriter writer)
        {
            // Invariant culture keeps the ':' separator fixed whatever the thread culture. The
            // seven 'f' give ten-millionths of a second, and the run of 'z' writes a signed
            // hours:minutes offset.
            writer.WriteString(localTime.ToString("yyyy-MM-ddTHH:mm:ss.fffffffzzzzzz", 
                System.Globalization.CultureInfo.InvariantCulture));
        } 
    }
}
