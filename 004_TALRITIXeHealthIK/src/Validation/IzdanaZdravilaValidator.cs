using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Validation
{
    /// <summary>
    /// Razred z metodami za validacijo objektov pomembnih za izdaje zdravil.
    /// </summary>
    public class IzdanaZdravilaValidator
    {
        /// <summary>
        /// Validira enega temeljnih objektov v verigi ePredpisa - Izdano zdravilo (<see cref="IzdanoZdravilo"/>).
        /// </summary>
        /// <param name="izdanoZdravilo">Objekt <see cref="IzdanoZdravilo"/></param>
        /// <param name="razveljavitev">Ali se izdajno validira za razveljavitev.</param>
        public static void Validate(IzdanoZdravilo izdanoZdravilo, bool razveljavitev)
        {
            if (izdanoZdravilo == null)
                throw new SplosnaIzjema("Izdano zdravilo ne vsebuje podatkov.");

            // A cancellation needs only the item Id. The drug data is not checked.
            if (razveljavitev)
            {
                if (string.IsNullOrEmpty(izdanoZdravilo.Id))
                    throw new SplosnaIzjema("Identifikacija izdanega zdravila za stornacijo ni podana.");
            }
            else
            {
                if (izdanoZdravilo.Zdravilo == null)
                    throw new SplosnaIzjema("Izdano zdravilo ne vsebuje podatkov o zdravilu.");

                // Without an e-prescription, the prescribed drug and its type must be supplied
                // here. They are validated separately from the dispensed drug.
                if (izdanoZdravilo.IzdajaBrezElektronskegaPredpisa)
                {
                    if (izdanoZdravilo.OstaliPodatkiPredpisa == null || izdanoZdravilo.OstaliPodatkiPredpisa.Zdravilo == null)
                        throw new SplosnaIzjema("V izdaji brez elektronskega predpisa manjkajo podatki o predpisanem zdravilu.");

                    // Null means no prescription type was chosen.
                    if (izdanoZdravilo.OstaliPodatkiPredpisa.TipPredpisa == Model.Enum.S15TipPredpisa.Null)
                        throw new SplosnaIzjema("V izdaji brez elektronskega predpisa ni naveden tip predpisanega zdravila.");

                    ZdraviloValidator.Validate(izdanoZdravilo.OstaliPodatkiPredpisa.Zdravilo, izdanoZdravilo.OstaliPodatkiPredpisa.TipPredpisa, "Izdano zdravilo brez el. predpisa");
                }

                // izdaja po inn
                if (izdanoZdravilo.TipPredpisa == Model.Enum.S15TipPredpisa.INN && !izdanoZdravilo.GetPripravaZdravila())
                    throw new SplosnaIzjema("Izdaja po nelastniškem imenu ni mogoča.");

                // The dispensed drug is validated last, after the INN rule. The label names which
                // drug failed in the error.
                ZdraviloValidator.Validate(izdanoZdravilo.Zdravilo, izdanoZdravilo.TipPredpisa, "Izdano zdravilo");
            }
        }
    }
}
