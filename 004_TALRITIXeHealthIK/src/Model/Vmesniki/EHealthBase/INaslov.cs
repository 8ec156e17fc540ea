/*
 * Contract for an address: street parts, a municipality code and name, and enum-typed address kind
 * and region.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase
{
    public interface INaslov
    {
        TALRITIX.eHealth.IK.Model.Enum.S25TipNaslova TipNaslova { get; set; }
        String Ulica { get; set; }
        String HisnaStevilka { get; set; }
        /// <summary>
        /// Posta and Drzava are typed as the concrete EHealthBase classes rather than their
        /// interfaces, so implementers must use those classes.
        /// </summary>
        TALRITIX.eHealth.IK.Model.EHealthBase.Posta Posta { get; set; }
        TALRITIX.eHealth.IK.Model.EHealthBase.Drzava Drzava { get; set; }
        String SifraObcine { get; set; }
        String NazivObcine { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S34Regija Regija { get; set; }
    }
}
