// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): importing JSON text into objects, one importer per output type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Jayrock.Json.Conversion.Converters;

namespace Jayrock.Json.Conversion
{
    public interface IImporter
    {
        Type OutputType { get; }

        /// <summary>Reads the value the reader stands on and leaves the reader after it.</summary>
        object Import(ImportContext context, JsonReader reader);
    }

    /// <summary>An object that reads itself from JSON text (see <see cref="ImportAwareImporter"/>).</summary>
    public interface IJsonImportable
    {
        void Import(ImportContext context, JsonReader reader);
    }

    /// <summary>
    /// Finds the importer for a type: one registered for it (Guid: <see cref="GuidImporter"/>,
    /// IList: <see cref="ListImporter"/>), for object, string and the primitive types a built-in
    /// one, for types that a <see cref="JsonArray"/> fits the list importer, and else a
    /// <see cref="ComponentImporter"/> that sets the type's properties.
    /// </summary>
    public class ImportContext
    {
        private readonly Dictionary<Type, IImporter> _importers = new Dictionary<Type, IImporter>();

        public ImportContext()
        {
            Register(new GuidImporter());
            Register(new ListImporter());
        }

        public void Register(IImporter importer)
        {
            _importers[importer.OutputType] = importer;
        }

        public IImporter FindImporter(Type type)
        {
            IImporter importer;
            if (!_importers.TryGetValue(type, out importer))
            {
                if (type == typeof(object) || type == typeof(string) || type == typeof(decimal) || type.IsPrimitive)
                    importer = new AnyImporter(type);
                else if (type.IsAssignableFrom(typeof(JsonArray)))
                    importer = FindImporter(typeof(IList));
                else
                    importer = new ComponentImporter(type);
                _importers[type] = importer;
            }
            return importer;
        }

        public object Import(Type type, JsonReader reader)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if (reader == null)
                throw new ArgumentNullException("reader");
            if (reader.TokenClass == JsonTokenClass.BOF)
                reader.Read();
            return FindImporter(type).Import(this, reader);
        }
    }

    /// <summary>
    /// Calls the ImportFrom... method for the kind of value the reader stands on; each one not
    /// overridden raises a <see cref="JsonException"/>. A JSON null imports as null.
    /// </summary>
    public abstract class ImporterBase : IImporter
    {
        private readonly Type _outputType;

        protected ImporterBase(Type outputType)
        {
            if (outputType == null)
                throw new ArgumentNullException("outputType");
            _outputType = outputType;
        }

        public Type OutputType
        {
            get { return _outputType; }
        }

        public virtual object Import(ImportContext context, JsonReader reader)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            if (reader == null)
                throw new ArgumentNullException("reader");
            if (reader.TokenClass == JsonTokenClass.BOF)
                reader.Read();
            switch (reader.TokenClass)
            {
                case JsonTokenClass.Null: return ReadReturning(reader, null);
                case JsonTokenClass.String: return ImportFromString(context, reader);
                case JsonTokenClass.Number: return ImportFromNumber(context, reader);
                case JsonTokenClass.Boolean: return ImportFromBoolean(context, reader);
                case JsonTokenClass.Array: return ImportFromArray(context, reader);
                case JsonTokenClass.Object: return ImportFromObject(context, reader);
                default: throw new JsonException("Expected a JSON value but found " + reader.TokenClass + ".");
            }
        }

        protected virtual object ImportFromString(ImportContext context, JsonReader reader) { return Unsupported(reader); }
        protected virtual object ImportFromNumber(ImportContext context, JsonReader reader) { return Unsupported(reader); }
        protected virtual object ImportFromBoolean(ImportContext context, JsonReader reader) { return Unsupported(reader); }
        protected virtual object ImportFromArray(ImportContext context, JsonReader reader) { return Unsupported(reader); }
        protected virtual object ImportFromObject(ImportContext context, JsonReader reader) { return Unsupported(reader); }

        /// <summary>Moves the reader past the current token and returns the result.</summary>
        protected static object ReadReturning(JsonReader reader, object result)
        {
            reader.Read();
            return result;
        }

        private object Unsupported(JsonReader reader)
        {
            throw new JsonException("Cannot import " + OutputType.FullName + " from a JSON " + reader.TokenClass + ".");
        }
    }

    /// <summary>Imports a value by creating an <see cref="IJsonImportable"/> that reads itself.</summary>
    public abstract class ImportAwareImporter : ImporterBase
    {
        protected ImportAwareImporter(Type type) : base(type) {}

        public override object Import(ImportContext context, JsonReader reader)
        {
            if (reader.TokenClass == JsonTokenClass.BOF)
                reader.Read();
            if (reader.TokenClass == JsonTokenClass.Null)
                return ReadReturning(reader, null);
            IJsonImportable value = CreateObject();
            value.Import(context, reader);
            return value;
        }

        protected abstract IJsonImportable CreateObject();
    }

    /// <summary>
    /// For object: strings, numbers (int, long or double), bools, <see cref="JsonArray"/> and
    /// <see cref="JsonObject"/>. For string and the primitive types: the value converted to it.
    /// </summary>
    internal sealed class AnyImporter : ImporterBase
    {
        public AnyImporter(Type type) : base(type) {}

        protected override object ImportFromString(ImportContext context, JsonReader reader)
        {
            return ReadReturning(reader, As(reader.Text));
        }

        protected override object ImportFromNumber(ImportContext context, JsonReader reader)
        {
            int i;
            long l;
            string text = reader.Text;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                return ReadReturning(reader, As(i));
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                return ReadReturning(reader, As(l));
            return ReadReturning(reader, As(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture)));
        }

        protected override object ImportFromBoolean(ImportContext context, JsonReader reader)
        {
            return ReadReturning(reader, As(reader.Text == "true"));
        }

        protected override object ImportFromArray(ImportContext context, JsonReader reader)
        {
            if (OutputType != typeof(object))
                return base.ImportFromArray(context, reader);
            JsonArray array = new JsonArray();
            array.Import(context, reader);
            return array;
        }

        protected override object ImportFromObject(ImportContext context, JsonReader reader)
        {
            if (OutputType != typeof(object))
                return base.ImportFromObject(context, reader);
            JsonObject obj = new JsonObject();
            obj.Import(context, reader);
            return obj;
        }

        private object As(object value)
        {
            if (OutputType == typeof(object))
                return value;
            try
            {
                return Convert.ChangeType(value, OutputType, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new JsonException("Cannot import " + OutputType.FullName + " from " + value + ".", e);
            }
        }
    }
}
