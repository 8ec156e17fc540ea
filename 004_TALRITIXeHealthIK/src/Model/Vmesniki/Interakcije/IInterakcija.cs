/*
 * Contract pairing two ElementInterakcije sides with a StopnjaTveganja, a DokumentId and a Filter
 * string.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    public interface IInterakcija
    {
        Model.Interakcije.ElementInterakcije Element1 { get; set; }
        Model.Interakcije.ElementInterakcije Element2 { get; set; }
        Model.Interakcije.StopnjaTveganja StopnjaTveganja { get; set; }
        String DokumentId { get; set; }
        String Filter { get; set; }
    }
}
