/*
 * Plain holder that pairs a PaketReceptov object with CDA document text and its signature text,
 * and has no serialization or COM attributes.
 */
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;

namespace TALRITIX.eHealth.IK.Model
{
    public class PaketReceptovCacheItem
    {
        public PaketReceptov PaketReceptov { get; set; }
        public string CDADocument { get; set; }
        public string CDASignature { get; set; }
    }
}
