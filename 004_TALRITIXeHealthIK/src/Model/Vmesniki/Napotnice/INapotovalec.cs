/*
 * Settable description of a referrer: doctor and institution objects, a public-network flag, and
 * enum codes for the referral kind and the referrer's role.
 */
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    public interface INapotovalec
    {
        Zdravnik Zdravnik { get; set; }
        Institucija Institucija { get; set; }
        S32VrstaNapotitve VrstaNapotitve { get; set; }
        bool JavnaMreza { get; set; }
        S33VlogaNapotovalca Vloga { get; set; }
    }
}
