/*
 * Derives directly from Exception rather than SplosnaIzjema, so handlers catching SplosnaIzjema do
 * not catch it, though it shares HResult 0x80004000 and the same Code and EntityId pair.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    public class VlogaIzjema : Exception
    {
        public VlogaIzjema()
        {
            HResult = unchecked((int)0x80004000);
        }

        public VlogaIzjema(string? message) : base(message)
        {
            HResult = unchecked((int)0x80004000);
        }

        public VlogaIzjema(string? message, string? code, string? entityId) : base(message)
        {
            HResult = unchecked((int)0x80004000);
            Code = code;
            EntityId = entityId;
        }

        public VlogaIzjema(string? message, string? entityId) : base(message)
        {
            HResult = unchecked((int)0x80004000);
            EntityId = entityId;
        }

        /// <summary>
        /// Get-only, set in constructors, and null when not passed.
        /// </summary>
        public string? EntityId { get; }

        public string? Code { get; }
    }
}
