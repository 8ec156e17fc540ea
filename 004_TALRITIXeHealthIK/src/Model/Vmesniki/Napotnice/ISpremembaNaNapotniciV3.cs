/*
 * A change recorded on a referral: the referral id, the task type, an optional date, urgency
 * before and after the change, and who cancelled it, with the reason code and a note.
 */
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    public interface ISpremembaNaNapotniciV3
    {
        string IdNapotnice { get; set; }
        S42TipOpravila Tip { get; set; }
        NullableDateTime Datum { get; set; }
        S22StopnjaNujnosti PredhodnaNujnost { get; set; }
        S22StopnjaNujnosti Nujnost { get; set; }
        string PreklicalBpi { get; set; }
        S36RazlogRazveljavitveNapotnice RazlogPreklica { get; set; }
        string OpombaPreklica { get; set; }
    }
}
