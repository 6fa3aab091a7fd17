// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): the JSON text reader.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Jayrock.Json
{
    /// <summary>The kind of token a <see cref="JsonReader"/> stands on.</summary>
    public enum JsonTokenClass
    {
        BOF, EOF, Null, Boolean, Number, String, Array, EndArray, Object, EndObject, Member
    }

    /// <summary>
    /// Reads JSON text one token at a time. The reader stands on its current token
    /// (<see cref="TokenClass"/>, <see cref="Text"/>); <see cref="Read"/> moves to the next one.
    /// </summary>
    public class JsonReader
    {
        private readonly string _json;
        private readonly Stack<char> _open = new Stack<char>();
        private int _pos;

        /// <summary>
        /// Unlike Jayrock, where JsonReader is abstract and JsonTextReader reads from a TextReader,
        /// this stub's JsonReader is itself a concrete reader built on a TextReader, and it reads
        /// all of the text up front.
        /// </summary>
        public JsonReader(TextReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            _json = reader.ReadToEnd();
            TokenClass = JsonTokenClass.BOF;
        }

        public JsonTokenClass TokenClass { get; private set; }

        /// <summary>The text of a string, number or boolean, or a member's name; else null.</summary>
        public string Text { get; private set; }

        /// <summary>Moves to the next token; false once the end of the text is reached.</summary>
        public bool Read()
        {
            if (TokenClass == JsonTokenClass.EOF)
                return false;
            bool afterValue = TokenClass != JsonTokenClass.BOF && TokenClass != JsonTokenClass.Array
                && TokenClass != JsonTokenClass.Object && TokenClass != JsonTokenClass.Member;
            SkipSpace();
            if (_pos == _json.Length)
            {
                if (_open.Count > 0 || !afterValue)
                    throw Error("Unexpected end of JSON text");
                return Set(JsonTokenClass.EOF, null);
            }
            if (_open.Count == 0 && afterValue)
                throw Error("Unexpected text after the JSON value");
            char c = _json[_pos];
            if (c == ']' || c == '}')
            {
                if (_open.Count == 0 || _open.Peek() != (c == ']' ? '[' : '{') || TokenClass == JsonTokenClass.Member)
                    throw Error("Unexpected '" + c + "'");
                _pos++;
                _open.Pop();
                return Set(c == ']' ? JsonTokenClass.EndArray : JsonTokenClass.EndObject, null);
            }
            if (afterValue)
            {
                if (c != ',')
                    throw Error("',' expected");
                _pos++;
                SkipSpace();
            }
            if (_open.Count > 0 && _open.Peek() == '{' && TokenClass != JsonTokenClass.Member)
            {
                string name = ReadString();
                SkipSpace();
                if (_pos == _json.Length || _json[_pos] != ':')
                    throw Error("':' expected");
                _pos++;
                return Set(JsonTokenClass.Member, name);
            }
            return ReadValue();
        }

        /// <summary>Returns the name of the member the reader stands on and moves to its value.</summary>
        public string ReadMember()
        {
            if (TokenClass != JsonTokenClass.Member)
                throw Error("A member was expected but the reader is on " + TokenClass);
            string name = Text;
            Read();
            return name;
        }

        /// <summary>Moves past the value (with all it holds) the reader stands on.</summary>
        public void Skip()
        {
            if (TokenClass == JsonTokenClass.BOF || TokenClass == JsonTokenClass.Member)
                Read();
            int depth = 0;
            do
            {
                if (TokenClass == JsonTokenClass.Array || TokenClass == JsonTokenClass.Object)
                    depth++;
                else if (TokenClass == JsonTokenClass.EndArray || TokenClass == JsonTokenClass.EndObject)
                    depth--;
            }
            while (Read() && depth > 0);
        }

        private bool ReadValue()
        {
            char c = _pos < _json.Length ? _json[_pos] : '\0';
            if (c == '{' || c == '[')
            {
                _pos++;
                _open.Push(c);
                return Set(c == '{' ? JsonTokenClass.Object : JsonTokenClass.Array, null);
            }
            if (c == '"')
                return Set(JsonTokenClass.String, ReadString());
            foreach (string word in new[] { "true", "false", "null" })
            {
                if (string.CompareOrdinal(_json, _pos, word, 0, word.Length) == 0)
                {
                    _pos += word.Length;
                    return Set(word == "null" ? JsonTokenClass.Null : JsonTokenClass.Boolean, word == "null" ? null : word);
                }
            }
            int start = _pos;
            while (_pos < _json.Length && "+-.0123456789eE".IndexOf(_json[_pos]) >= 0)
                _pos++;
            string number = _json.Substring(start, _pos - start);
            double ignored;
            if (number.Length == 0 || number[0] == '+'
                || !double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out ignored))
                throw Error("Unexpected character '" + c + "'");
            return Set(JsonTokenClass.Number, number);
        }

        private string ReadString()
        {
            if (_pos == _json.Length || _json[_pos] != '"')
                throw Error("'\"' expected");
            StringBuilder sb = new StringBuilder();
            for (_pos++; ; _pos++)
            {
                if (_pos >= _json.Length)
                    throw Error("Unterminated string");
                char c = _json[_pos];
                if (c == '"')
                    break;
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                c = ++_pos < _json.Length ? _json[_pos] : '\0';
                int i = "\"\\/bfnrt".IndexOf(c);
                if (i >= 0)
                    sb.Append("\"\\/\b\f\n\r\t"[i]);
                else if (c == 'u' && _pos + 4 < _json.Length && int.TryParse(_json.Substring(_pos + 1, 4),
                    NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out i))
                {
                    sb.Append((char)i);
                    _pos += 4;
                }
                else
                    throw Error("Bad escape in string");
            }
            _pos++;
            return sb.ToString();
        }

        private void SkipSpace()
        {
            while (_pos < _json.Length && char.IsWhiteSpace(_json[_pos]))
                _pos++;
        }

        private bool Set(JsonTokenClass token, string text)
        {
            TokenClass = token;
            Text = text;
            return token != JsonTokenClass.EOF;
        }

        private JsonException Error(string message)
        {
            return new JsonException(message + " at position " + _pos + ".");
        }
    }
}
