/*
 * Holds SLOADOZdravilo entries, NeznanaZdravila as plain strings and SLOADONapaka entries, and
 * unlike the response types it does not extend IOdgovor.
 */
using TALRITIX.eHealth.IK.Model.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije {
    public interface IAnalizaSLOADO {
        SLOADOZdravilo[] Zdravila { get; set; }
        string[] NeznanaZdravila { get; set; }
        SLOADONapaka[] Napake { get; set; }
    }
}
