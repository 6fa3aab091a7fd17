/*
 * Checks that Jayrock's JSON conversion reads map replies, exports and imports the listed types,
 * and wraps a bad Guid in JsonException. It then compares the program assembly's SharpZipLib GZip
 * and PkzipClassic types with the package's. Export and Import each run one value through a fresh
 * ExportContext or ImportContext. Import also asserts that the reader reached EOF, so any text
 * left after the value fails the test. The SharpZipLib tests load the program's types by full name
 * from ProgramAssembly and call them through reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using Jayrock.Json.Conversion.Converters;
using Xunit;

namespace SytaRix.Tests
{
    /// <summary>
    /// The library copies: Jayrock's converters on the stand-in core, and the SharpZipLib copies
    /// beside the package.
    /// </summary>
    public class LibraryCopiesTests
    {
        // The copied SharpZipLib types have the same full names as the package's, so a test can
        // name neither: both are reached by reflection, in the program's assembly (the one that
        // holds Jayrock) and in the package's (the one that holds GZipInputStream).
        private static readonly Assembly ProgramAssembly = typeof(JsonArray).Assembly;
        private static readonly Assembly PackageAssembly = typeof(GZipInputStream).Assembly;

        /// <summary>
        /// Target of the object import. Members are matched by name in any letter case. Note is
        /// skipped for its JsonIgnore, and Owner has no setter, so the import has nothing to assign
        /// for their JSON members.
        /// </summary>
        public class Village
        {
            public string Name { get; set; }
            public int Population { get; set; }
            public Guid Id { get; set; }
            public IList Troops { get; set; }
            [JsonIgnore] public string Note { get; set; }
            public string Owner { get { return "fixed"; } }
        }

        private static string Export(object value)
        {
            // The writer's text is compact, with no spaces between tokens, and the exact-string
            // assertions below rely on that.
            JsonWriter writer = new JsonWriter();
            new ExportContext().Export(value, writer);
            return writer.ToString();
        }

        private static object Import(Type type, string json)
        {
            JsonReader reader = new JsonReader(new StringReader(json));
            object value = new ImportContext().Import(type, reader);
            // Reaching EOF proves the import consumed the whole value, skipped members included,
            // and that nothing follows it.
            Assert.Equal(JsonTokenClass.EOF, reader.TokenClass);
            return value;
        }

        [Fact]
        public void MapReplyIsReadAsMapCsReadsIt()
        {
            // 7 columns (west to east) of 7 cells (south to north); the centre one is owned.
            string[] columns = new string[7];
            for (int c = 0; c < 7; c++)
            {
                // Cell r of column c is [c - 5, r + 2, 1, 0, 320000 + 7c + r, "t" + r]. Column 3,
                // row 3 instead holds the ten-member owned cell, with escaped quotes in its name.
                columns[c] = "[" + string.Join(",", Enumerable.Range(0, 7).Select(r => c == 3 && r == 3
                    ? "[-2, 5, 3, 0, 316794, \"b21\", \"Hrad \\\"Sever\\\"\", \"Jano\", 151, \"ABC\"]"
                    : "[" + (c - 5) + "," + (r + 2) + ",1,0," + (320000 + 7 * c + r) + ",\"t" + r + "\"]")) + "]";
            }
            // The spaces and line breaks around and between the columns check that the reader
            // skips whitespace.
            JsonArray reply = (JsonArray)JsonConvert.Import(" [" + string.Join(",\n", columns) + "] ");

            JsonArray cells = new JsonArray();
            // Flattening column by column puts cell (c, r) at index 7c + r.
            for (int i = 0; i < reply.Length; i++)
            {
                JsonArray column = reply.GetArray(i);
                for (int j = 0; j < column.Length; j++)
                    cells.Add(column.GetArray(j));
            }
            Assert.Equal(49, cells.Count);

            // Index 13 is column 1, row 6: x = 1 - 5 = -4, y = 6 + 2 = 8 and id = 320000 + 7 + 6 =
            // 320013. GetString also returns numbers as their text.
            JsonArray plain = cells.GetArray(7 + 6);
            Assert.Equal(6, plain.Count);
            Assert.Equal(new[] { -4, 8, 1, 320013 }, new[] { 0, 1, 2, 4 }.Select(k => int.Parse(plain.GetString(k))));
            Assert.Equal("t6", plain.GetString(5));

            // Index 24 = 7 × 3 + 3 is the owned cell, and its name comes back with the escaped
            // quotes decoded.
            JsonArray owned = cells.GetArray(24);
            Assert.Equal(new[] { "-2", "5", "b21", "Hrad \"Sever\"", "Jano", "151", "ABC" },
                new[] { 0, 1, 5, 6, 7, 8, 9 }.Select(owned.GetString));

            // An unclosed array and text after a complete value both raise JsonException.
            Assert.Throws<JsonException>(() => JsonConvert.Import("[[1,2],"));
            Assert.Throws<JsonException>(() => JsonConvert.Import("[[1,2]] x"));
        }

        [Fact]
        public void EachCopiedExporterWritesItsType()
        {
            DataTable table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("name", typeof(string));
            table.Rows.Add(1, "Jano \"J\"");
            table.Rows.Add(2, DBNull.Value);
            // Each row becomes an object keyed by column name, DBNull becomes null, and the quotes
            // in the name are escaped.
            Assert.Equal("[{\"id\":1,\"name\":\"Jano \\\"J\\\"\"},{\"id\":2,\"name\":null}]", Export(table));
            Assert.Equal("{\"id\":2,\"name\":null}", Export(table.Rows[1]));
            // With the view sorted by id descending, row view 0 is the id 2 row, and it is
            // exported like the DataRow itself.
            table.DefaultView.Sort = "id DESC";
            Assert.Equal("{\"id\":2,\"name\":null}", Export(table.DefaultView[0]));

            DateTime time = new DateTime(2010, 3, 4, 5, 6, 7, 890, DateTimeKind.Local);
            // The expected offset is the local zone's offset at that moment. TimeSpan's hh:mm
            // format has no sign, so the sign is prefixed by hand, giving for example +01:00 or
            // -05:00. The fraction of a second is written to seven digits.
            TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(time);
            string zone = (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString("hh\\:mm");
            Assert.Equal("\"2010-03-04T05:06:07.8900000" + zone + "\"", Export(time));

            Dictionary<string, object> dictionary = new Dictionary<string, object>
            {
                { "a", 1 },
                { "b", new ArrayList { 2.5, true, null, "x\n" } },
            };
            // Dictionary entries become object members and the ArrayList becomes an array, with
            // null kept and the newline escaped as \n.
            Assert.Equal("{\"a\":1,\"b\":[2.5,true,null,\"x\\n\"]}", Export(dictionary));

            // System.Web.UI.LiteralControl, from the assembly ControlExporter's type comes from.
            Type literal = new ControlExporter().InputType.Assembly.GetType("System.Web.UI.LiteralControl", true);
            // The control's text is exported as a JSON string, with its angle brackets left
            // unescaped.
            Assert.Equal("\"<b>5 < 6</b>\"", Export(Activator.CreateInstance(literal, "<b>5 < 6</b>")));
        }

        [Fact]
        public void EachCopiedImporterReadsItsType()
        {
            Guid id = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
            // Spaces inside the quotes around the Guid text are accepted.
            Assert.Equal(id, Import(typeof(Guid), "\" 0f8fad5b-d9cb-469f-a165-70867728950e \""));

            JsonArray list = (JsonArray)Import(typeof(IList), "[1, \"two\", [3.5, null], {\"k\": false}]");
            // IList imports as a JsonArray holding nested arrays and objects, and it exports back
            // in compact form.
            Assert.Equal("[1,\"two\",[3.5,null],{\"k\":false}]", Export(list));

            // The member names differ in case from the properties, and the Guid is in braces. The
            // unknown extra member holds nested values that must be skipped whole for the EOF
            // check in Import to pass.
            Village village = (Village)Import(typeof(Village), "{\"NAME\": \"Hrad\", \"population\": 151, "
                + "\"id\": \"{0f8fad5b-d9cb-469f-a165-70867728950e}\", \"troops\": [5, 0], \"note\": \"x\", "
                + "\"owner\": \"y\", \"extra\": {\"a\": [1, {\"b\": []}]}}");
            Assert.Equal("Hrad", village.Name);
            Assert.Equal(151, village.Population);
            Assert.Equal(id, village.Id);
            Assert.Equal(new object[] { 5, 0 }, village.Troops.Cast<object>());
            // Note stays null despite the note member, because of JsonIgnore.
            Assert.Null(village.Note);
        }

        [Fact]
        public void MalformedGuidRaisesJsonException()
        {
            JsonException e = Assert.Throws<JsonException>(() => Import(typeof(Guid), "\"0f8fad5b-d9cb\""));
            // The Guid parse error is kept as the inner exception.
            Assert.IsType<FormatException>(e.InnerException);
        }

        [Fact]
        public void CopiedGZipOutputStreamIsReadByThePackagesGZipInputStream()
        {
            byte[] text = Encoding.UTF8.GetBytes(string.Join("\n",
                Enumerable.Range(0, 3000).Select(i => "INSERT INTO x_world VALUES (" + i + ", 'Hrad');")));
            // The type is looked up by full name only in the program's assembly.
            Type copied = ProgramAssembly.GetType("ICSharpCode.SharpZipLib.GZip.GZipOutputStream", true);

            MemoryStream packed = new MemoryStream();
            // The program's GZipOutputStream is built through its Stream constructor and used as a
            // DeflaterOutputStream, a type the test can name.
            using (DeflaterOutputStream gzip = (DeflaterOutputStream)Activator.CreateInstance(copied, packed))
            {
                // Disposing the gzip stream writes its trailer. With IsStreamOwner false, packed
                // stays open, so its Length and Position can still be used afterwards.
                gzip.IsStreamOwner = false;
                // Two writes of unequal size check that output spread across calls forms one
                // stream.
                gzip.Write(text, 0, 100);
                gzip.Write(text, 100, text.Length - 100);
            }
            // The 3000 nearly identical lines must shrink below a quarter of their size.
            Assert.True(packed.Length < text.Length / 4);

            packed.Position = 0;
            MemoryStream unpacked = new MemoryStream();
            // The package's GZipInputStream must read back exactly the bytes that were written.
            using (GZipInputStream gunzip = new GZipInputStream(packed))
                gunzip.CopyTo(unpacked);
            Assert.Equal(text, unpacked.ToArray());
        }

        [Fact]
        public void CopiedPkzipClassicGeneratesThePackagesKeys()
        {
            // The seed is a short ASCII word followed by every byte value from 0 to 255.
            byte[] seed = Encoding.ASCII.GetBytes("heslo").Concat(Enumerable.Range(0, 256).Select(b => (byte)b)).ToArray();
            // Calls the static GenerateKeys method of the PkzipClassic type found by full name in
            // the given assembly.
            Func<Assembly, byte[]> keys = assembly => (byte[])assembly
                .GetType("ICSharpCode.SharpZipLib.Encryption.PkzipClassic", true)
                .GetMethod("GenerateKeys").Invoke(null, new object[] { seed });
            // Both assemblies must derive identical key bytes from the same seed.
            Assert.Equal(keys(PackageAssembly), keys(ProgramAssembly));
        }
    }
}
