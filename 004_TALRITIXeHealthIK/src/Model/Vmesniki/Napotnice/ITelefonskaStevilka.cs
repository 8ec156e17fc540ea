/*
 * Phone number kept as a string, with a separate country-code string, a phone-type enum and an
 * extra free field.
 */
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    public interface ITelefonskaStevilka
    {
        string Stevilka { get; set; }
        S24TipTelefona TipTelefona { get; set; }
        string SifraDrzave { get; set; }
        string Dodatna { get; set; }
    }
}
