// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): the JSON text writer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Jayrock.Json
{
    /// <summary>
    /// Writes compact JSON text (no white space) and puts the commas between values itself.
    /// </summary>
    public class JsonWriter
    {
        private readonly TextWriter _writer;
        private readonly Stack<int> _counts = new Stack<int>(); // values written per open array or object
        private bool _afterMember;

        public JsonWriter() : this(new StringWriter()) {}

        public JsonWriter(TextWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            _writer = writer;
        }

        public void WriteStartArray() { WriteValue("["); _counts.Push(0); }
        public void WriteEndArray() { WriteEnd(']'); }
        public void WriteStartObject() { WriteValue("{"); _counts.Push(0); }
        public void WriteEndObject() { WriteEnd('}'); }
        public void WriteString(string value) { WriteValue(Quote(value)); }
        public void WriteBoolean(bool value) { WriteValue(value ? "true" : "false"); }
        public void WriteNull() { WriteValue("null"); }

        /// <summary>Writes a number given as its JSON text, e.g. "-12.5".</summary>
        public void WriteNumber(string number) { WriteValue(number); }

        public void WriteMember(string name)
        {
            if (_counts.Count == 0 || _afterMember)
                throw new InvalidOperationException("A member can only be written inside an object.");
            WriteValue(Quote(name) + ":");
            _afterMember = true;
        }

        /// <summary>The text written so far, when the writer was made without a TextWriter.</summary>
        public override string ToString()
        {
            return _writer is StringWriter ? _writer.ToString() : base.ToString();
        }

        private void WriteValue(string text)
        {
            if (_afterMember)
                _afterMember = false;
            else if (_counts.Count > 0)
            {
                int count = _counts.Pop();
                if (count > 0)
                    _writer.Write(',');
                _counts.Push(count + 1);
            }
            _writer.Write(text);
        }

        private void WriteEnd(char close)
        {
            if (_counts.Count == 0 || _afterMember)
                throw new InvalidOperationException("Nothing to close with '" + close + "'.");
            _counts.Pop();
            _writer.Write(close);
        }

        private static string Quote(string s)
        {
            if (s == null)
                return "null";
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                int i = "\"\\\b\f\n\r\t".IndexOf(c);
                if (i >= 0)
                    sb.Append('\\').Append("\"\\bfnrt"[i]);
                else if (c < ' ')
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    sb.Append(c);
            }
            return sb.Append('"').ToString();
        }
    }
}
