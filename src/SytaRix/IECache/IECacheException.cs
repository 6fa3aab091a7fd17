/*
 * Exception type for the IECache code; it adds nothing to ApplicationException, and each
 * constructor passes its arguments straight to the base.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SytaRix.IECache
{
    [Serializable]
    public class IECacheException : ApplicationException
    {
        public IECacheException() : base() { }
        public IECacheException(string message) : base(message) { }
        public IECacheException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Deserialization constructor; together with [Serializable] it lets the exception be
        /// rebuilt from serialized data.
        /// </summary>
        public IECacheException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    }
}
