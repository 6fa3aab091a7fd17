// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): JSON text to objects.
using System;
using System.Globalization;
using System.IO;

namespace Jayrock.Json.Conversion
{
    public static class JsonConvert
    {
        /// <summary>
        /// Reads one JSON value: an array becomes a <see cref="JsonArray"/>, an object a
        /// <see cref="JsonObject"/>, a number an int, long or double, and a string, true, false
        /// or null what they are. Text after the value raises a <see cref="JsonException"/>.
        /// </summary>
        public static object Import(string text)
        {
            if (text == null)
                throw new ArgumentNullException("text");
            return new ImportContext().Import(typeof(object), new JsonReader(new StringReader(text)));
        }

        /// <summary>A number's JSON text (round-trip form for float and double); null for a non-number.</summary>
        internal static string FormatNumber(object value)
        {
            if (value is Enum)
                return null;
            if (value is double || value is float)
                return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
            TypeCode code = Convert.GetTypeCode(value);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal
                ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture) : null;
        }
    }
}
