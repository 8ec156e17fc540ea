/*
 * Base exception that adds an optional Code and EntityId to Exception. Every constructor sets
 * HResult to 0x80004000, and subclasses overwrite it in their own constructors, which run
 * afterwards.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    public class SplosnaIzjema : Exception
    {
        public SplosnaIzjema()
        {
            HResult = unchecked((int)0x80004000);
        }

        public SplosnaIzjema(string? message) : base(message)
        {
            HResult = unchecked((int)0x80004000);
        }

        public SplosnaIzjema(string? message, Exception? innerException) : base(message, innerException)
        {
            HResult = unchecked((int)0x80004000);
        }

        /// <summary>
        /// Only the code-taking overloads assign Code; the rest leave it null.
        /// </summary>
        public SplosnaIzjema(string? message, string? code, string? entityId) : base(message)
        {
            HResult = unchecked((int)0x80004000);
            Code = code;
            EntityId = entityId;
        }

        public SplosnaIzjema(string? message, Exception? innerException, string? code, string? entityId) : base(message, innerException)
        {
            HResult = unchecked((int)0x80004000);
            Code = code;
            EntityId = entityId;
        }

        /// <summary>
        /// A literal null as the second argument matches both this and the inner-exception
        /// overload, so it needs a cast.
        /// </summary>
        public SplosnaIzjema(string? message, string? entityId) : base(message)
        {
            HResult = unchecked((int)0x80004000);
            EntityId = entityId;
        }

        public SplosnaIzjema(string? message, Exception? innerException, string entityId) : base(message, innerException)
        {
            HResult = unchecked((int)0x80004000);
            EntityId = entityId;
        }

        /// <summary>
        /// Private setters mean only this class's constructors assign these, so they are fixed once
        /// the exception is built.
        /// </summary>
        public string? EntityId { get; private set; }

        public string? Code { get; private set; }
    }
}
