/*
 * Response contract extending IOdgovor: an operation status and messages, the Napotnica and
 * DelovniNalog objects, the string fields Podpis and Dokument, and further status, preklic,
 * naročanje and urgency fields.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki {
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;

    public interface IVrniNapotnicoV3Odgovor : IOdgovor {
        S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        Napotnica Napotnica { get; set; }
        DelovniNalog DelovniNalog { get; set; }
        string Podpis { get; set; }
        string Dokument { get; set; }
        /// <summary>
        /// Dates here and below use NullableDateTime and flags use NullableBoolean, so an
        /// implementation can leave them without a value.
        /// </summary>
        NullableDateTime DatumPrvegaSprejema { get; set; }
        NullableDateTime DatumVeljavnostiDo { get; set; }
        string Vzs { get; set; }
        S26StatusNapotnice StatusNapotnice { get; set; }
        S36RazlogRazveljavitveNapotnice RazlogPreklica { get; set; }
        string OpombaPreklica { get; set; }
        string PreklicalBpi { get; set; }
        NullableDateTime DatumPreklica { get; set; }
        NullableBoolean BrezKontrolnegaPregleda { get; set; }
        string PrejsnjiId { get; set; }
        /// <summary>
        /// The naročanje permissions and deadlines come in Pacient and Ustanova pairs, and each one
        /// is a separate nullable value.
        /// </summary>
        NullableBoolean NarocanjeDovoljenoPacient { get; set; }
        NullableBoolean NarocanjeDovoljenoUstanova { get; set; }
        NullableDateTime RokZaNarocanjePacient { get; set; }
        NullableDateTime RokZaNarocanjeUstanova { get; set; }
        S51NapotniDokumentTip NapotniDokumentTip { get; set; }
        S22StopnjaNujnosti Nujnost { get; set; }
        string RazlogZaSprememboStopnjeNujnosti { get; set; }

    }
}
