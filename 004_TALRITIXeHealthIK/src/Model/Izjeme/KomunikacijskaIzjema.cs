/*
 * A SplosnaIzjema subtype whose constructors each overwrite HResult with 0x80004001. None takes a
 * code, so Code stays null and only EntityId can be set.
 */
namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    public class KomunikacijskaIzjema : SplosnaIzjema
    {
        public KomunikacijskaIzjema()
        {
            HResult = unchecked((int)0x80004001);
        }

        public KomunikacijskaIzjema(string message) : base(message)
        {
            HResult = unchecked((int)0x80004001);
        }

        public KomunikacijskaIzjema(string message, string entityId) : base(message, entityId)
        {
            HResult = unchecked((int)0x80004001);
        }
    }
}
