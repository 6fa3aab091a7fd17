// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): the error raised for bad JSON text or a value that cannot be converted.
using System;

namespace Jayrock.Json
{
    [Serializable]
    public class JsonException : Exception
    {
        public JsonException() {}

        public JsonException(string message) : base(message) {}

        public JsonException(string message, Exception innerException) : base(message, innerException) {}
    }
}
