/*
 * Checks a drug dispensing package before it is sent. The package itself must not be null.
 * Patient, pharmacist and organisation must be present. The organisation must equal the caller's
 * institution when one is given, and there must be at least one dispensed item. The pharmacist
 * must be the logged-in user when a user BPI is given. Each item is then checked by
 * IzdanaZdravilaValidator with the same cancellation flag.
 */
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Validation
{
    class IzdajaZdravilaValidator
    {
        public static void Validate(IzdajaZdravila izdajaZdravila, Institucija institucija, string uporabnikIdBPI, bool razveljavitev)
        {
            if (izdajaZdravila.Pacient == null)
                throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o pacientu.", izdajaZdravila.Id);

            if (izdajaZdravila.Farmacevt == null)
                throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o farmacevtu.", izdajaZdravila.Id);

            if (izdajaZdravila.Institucija == null)
                throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o organizaciji.", izdajaZdravila.Id);

            if (institucija != null)
            {
                // The BPIs are compared as exact strings.
                if (izdajaZdravila.Institucija.IdBPI != institucija.IdBPI)
                    throw new SplosnaIzjema("Izdaja zdravil za drugo organizacijo (" + izdajaZdravila.Institucija.IdBPI + ") ni dovoljena.", izdajaZdravila.Id);
            }

            if (izdajaZdravila.IzdanaZdravila == null || izdajaZdravila.IzdanaZdravila.Length == 0)
                throw new SplosnaIzjema("Paket izdaj ne vsebuje podatkov o izdanih zdravilih.", "NoDispenseItems", izdajaZdravila.Id);

            if (!string.IsNullOrEmpty(uporabnikIdBPI))
            {
                if (izdajaZdravila.Farmacevt.IdBPI != uporabnikIdBPI)
                    throw new SplosnaIzjema($"Izdaja zdravil s strani drugega uporabnika ({izdajaZdravila.Farmacevt.IdBPI}) ni dovoljena. Zdravila lahko izdaja samo uporabnik z BPI = {uporabnikIdBPI}.");
            }

            foreach (IzdanoZdravilo izdanoZdravilo in izdajaZdravila.IzdanaZdravila)
            {
               // Validation stops at the first item that fails.
               IzdanaZdravilaValidator.Validate(izdanoZdravilo, razveljavitev);
            }
        }
    }
}
