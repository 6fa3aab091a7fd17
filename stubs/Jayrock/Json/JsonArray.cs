// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): JSON arrays and objects as imported by JsonConvert.Import.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using Jayrock.Json.Conversion;

namespace Jayrock.Json
{
    /// <summary>
    /// A JSON array: a list of strings, numbers (int, long or double), bools, nulls,
    /// <see cref="JsonArray"/>s and <see cref="JsonObject"/>s.
    /// </summary>
    public class JsonArray : ArrayList, IJsonImportable
    {
        public int Length
        {
            get { return Count; }
        }

        public JsonArray GetArray(int index)
        {
            return (JsonArray)this[index];
        }

        /// <summary>The item as text: a string as it is, a number or boolean as its JSON text, null as null.</summary>
        public string GetString(int index)
        {
            object value = this[index];
            if (value is bool)
                return (bool)value ? "true" : "false";
            return value == null ? null : JsonConvert.FormatNumber(value) ?? Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Reads the array the reader stands on into this list, and moves past it.</summary>
        public void Import(ImportContext context, JsonReader reader)
        {
            Expect(reader, JsonTokenClass.Array);
            reader.Read();
            while (reader.TokenClass != JsonTokenClass.EndArray)
                Add(context.Import(typeof(object), reader));
            reader.Read();
        }

        internal static void Expect(JsonReader reader, JsonTokenClass token)
        {
            if (reader.TokenClass == JsonTokenClass.BOF)
                reader.Read();
            if (reader.TokenClass != token)
                throw new JsonException("Expected a JSON " + token + " but found " + reader.TokenClass + ".");
        }
    }

    /// <summary>A JSON object: its members by name, in the order they were added.</summary>
    public class JsonObject : OrderedDictionary, IJsonImportable
    {
        /// <summary>Reads the object the reader stands on into this dictionary, and moves past it.</summary>
        public void Import(ImportContext context, JsonReader reader)
        {
            JsonArray.Expect(reader, JsonTokenClass.Object);
            reader.Read();
            while (reader.TokenClass != JsonTokenClass.EndObject)
            {
                string name = reader.ReadMember();
                this[name] = context.Import(typeof(object), reader);
            }
            reader.Read();
        }
    }
}
