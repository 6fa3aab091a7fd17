// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): exporting objects as JSON text, one exporter per input type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Jayrock.Json.Conversion.Converters;

namespace Jayrock.Json.Conversion
{
    public interface IExporter
    {
        Type InputType { get; }

        void Export(ExportContext context, object value, JsonWriter writer);
    }

    /// <summary>
    /// Writes null (and DBNull), bools and numbers itself; finds the exporter for other values:
    /// one registered for the type or a base type (DateTime, DataTable, DataRow, DataRowView,
    /// DataView, System.Web.UI.Control), else <see cref="DictionaryExporter"/> for dictionaries
    /// and <see cref="EnumerableExporter"/> for other sequences; strings and anything else are
    /// written as JSON strings.
    /// </summary>
    public class ExportContext
    {
        private readonly Dictionary<Type, IExporter> _exporters = new Dictionary<Type, IExporter>();

        public ExportContext()
        {
            Register(new DateTimeExporter());
            Register(new DataTableExporter());
            Register(new DataRowExporter());
            Register(new DataRowViewExporter());
            Register(new DataViewExporter());
            Register(new ControlExporter());
        }

        public void Register(IExporter exporter)
        {
            _exporters[exporter.InputType] = exporter;
        }

        public IExporter FindExporter(Type type)
        {
            IExporter exporter;
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (_exporters.TryGetValue(t, out exporter))
                    return exporter;
            }
            if (typeof(IDictionary).IsAssignableFrom(type))
                exporter = new DictionaryExporter(type);
            else if (typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string))
                exporter = new EnumerableExporter(type);
            else
                return null;
            _exporters[type] = exporter;
            return exporter;
        }

        public void Export(object value, JsonWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            string number = value == null ? null : JsonConvert.FormatNumber(value);
            IExporter exporter;
            if (value == null || value is DBNull)
                writer.WriteNull();
            else if (value is bool)
                writer.WriteBoolean((bool)value);
            else if (number != null)
                writer.WriteNumber(number);
            else if (value is string || (exporter = FindExporter(value.GetType())) == null)
                writer.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
            else
                exporter.Export(this, value, writer);
        }
    }

    public abstract class ExporterBase : IExporter
    {
        private readonly Type _inputType;

        protected ExporterBase(Type inputType)
        {
            if (inputType == null)
                throw new ArgumentNullException("inputType");
            _inputType = inputType;
        }

        public Type InputType
        {
            get { return _inputType; }
        }

        /// <summary>Writes null for null (and DBNull), else calls <see cref="ExportValue"/>.</summary>
        public virtual void Export(ExportContext context, object value, JsonWriter writer)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            if (writer == null)
                throw new ArgumentNullException("writer");
            if (value == null || value is DBNull)
                writer.WriteNull();
            else
                ExportValue(context, value, writer);
        }

        /// <summary>Writes the value; this default writes its text as a JSON string.</summary>
        protected virtual void ExportValue(ExportContext context, object value, JsonWriter writer)
        {
            writer.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
