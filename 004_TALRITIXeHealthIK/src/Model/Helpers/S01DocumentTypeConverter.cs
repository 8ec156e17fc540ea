/*
 * Maps document type enum values to the two URN strings held in its constants.
 */
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Helpers
{
    internal class S01DocumentTypeConverter
    {
        private const string _prescription = "urn:ihe:pharm:pre:2010";
        private const string _dispense = "urn:ihe:pharm:dis:2010";

        /// <summary>
        /// Only PaketReceptov and IzdajaZdravila have a URN. Every other S01TipDokumenta value
        /// returns null, so a null result means there is no mapping.
        /// </summary>
        public static string S01ToString( S01TipDokumenta docType )
        {
            switch( docType )
            {
                case S01TipDokumenta.PaketReceptov:
                    return _prescription;
                case S01TipDokumenta.IzdajaZdravila:
                    return _dispense;
                default:
                    return null;
            }
        }
    }
}
