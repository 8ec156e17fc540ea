// Ignore Spelling: Izjema

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    /// <summary>
    /// Inherits Code and EntityId from SplosnaIzjema. Each constructor replaces the base HResult
    /// 0x80004000 with 0x80004002 after the base constructor has run.
    /// </summary>
    public class InterakcijskaIzjema : SplosnaIzjema
    {
        public InterakcijskaIzjema()
        {
            HResult = unchecked((int)0x80004002);
        }

        public InterakcijskaIzjema(string? message) : base(message)
        {
            HResult = unchecked((int)0x80004002);
        }

        public InterakcijskaIzjema(string? message, string? entityId) : base(message, entityId)
        {
            HResult = unchecked((int)0x80004002);
        }

        public InterakcijskaIzjema(string? message, string? code, string? entityId) : base(message, code, entityId)
        {
            HResult = unchecked((int)0x80004002);
        }

        /// <summary>
        /// No constructor sets this, so it stays false until assigned.
        /// </summary>
        public bool Opozorilo { get; set; }
    }
}
