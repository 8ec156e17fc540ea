/*
 * Validates one PredpisanoZdravilo. For a razveljavitev only its Id is required. Otherwise the
 * dosing frequency is checked and the nested Zdravilo is passed with its TipPredpisa to
 * ZdraviloValidator.
 */
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Validation
{
    public class PredpisanaZdravilaValidator
    {
        public static void Validate(PredpisanoZdravilo predpisanoZdravilo, bool razveljavitev)
        {
            if (predpisanoZdravilo == null)
            {
                throw new SplosnaIzjema("Predpisano zdravilo ne vsebuje podatkov.");
            }
            
            if (razveljavitev)
            {
                // Invalidation only needs the item's Id, so no frequency or medication data is
                // checked on this path.
                if (string.IsNullOrEmpty(predpisanoZdravilo.Id))
                {
                    throw new SplosnaIzjema("Identifikacija predpisanega zdravila za razveljavitev ni podana.");
                }
            }
            else
            {
                // Only the four per-period types NaDan, NaTeden, NaMesec and NaUre require a
                // positive Frekvenca. Frekvenca 0 with NaDan throws, while any other TipFrekvence
                // accepts 0 or a negative value.
                if (predpisanoZdravilo.TipFrekvence == TipFrekvence.NaDan || predpisanoZdravilo.TipFrekvence == TipFrekvence.NaTeden || predpisanoZdravilo.TipFrekvence == TipFrekvence.NaMesec || predpisanoZdravilo.TipFrekvence == TipFrekvence.NaUre)
                {
                    if (predpisanoZdravilo.Frekvenca <= 0)
                    {
                        throw new SplosnaIzjema("Za tip frekvence '" + predpisanoZdravilo.TipFrekvence.GetDescription() + "' je potrebno navesti frekvenco jemanja.");
                    }
                }

                // The label "Predpisano zdravilo" becomes the prefix of ZdraviloValidator's
                // messages.
                ZdraviloValidator.Validate(predpisanoZdravilo.Zdravilo, predpisanoZdravilo.TipPredpisa, "Predpisano zdravilo");
            }
        }
    }
}
