/*
 * Lists S15TipPredpisa values that carry only a Description label and no XML codes; Null is 0 with
 * an empty label, and the rest run from 1 to 5.
 */
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S15TipPredpisa
    {
        [Description("")]
        Null = 0,
        [Description("Lastniško ime")]
        LastniskoIme = 1,
        [Description("Magistralni pripravek")]
        MagistralniPripravek = 2,
        [Description("INN")]
        INN = 3,
        [Description("Magistralni pripravek (CBZ)")]
        MagistralniPripravekCBZ = 4,
        [Description("Magistralni pripravek (CBZ brez recepture)")]
        MagistralniPripravekCBZBrezRecepture = 5
    }
}
