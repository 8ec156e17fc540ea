/*
 * Validates a PaketReceptov and then hands each PredpisanoZdravilo in it to
 * PredpisanaZdravilaValidator, throwing SplosnaIzjema at the first failure. The zavrnitev flag
 * drops every check that touches the package's Zdravnik. The razveljavitev flag is only passed
 * down to the per-item check.
 */
using log4net;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using System.Reflection;

namespace TALRITIX.eHealth.IK.Validation
{
    internal class PaketReceptovValidator
    {
        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void Validate(PaketReceptov paketReceptov, Institucija institucija, string uporabnikIdBPI, bool razveljavitev, bool zavrnitev)
        {
            if (paketReceptov.Pacient == null)
            {
                throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o pacientu.", paketReceptov.Id);
            }

            // When zavrnitev is true, Zdravnik may be null. Every later read of Zdravnik is also
            // guarded by !zavrnitev, so it is never dereferenced in that case.
            if (!zavrnitev && paketReceptov.Zdravnik == null)
            {
                throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o zdravniku.", paketReceptov.Id);
            }

            if (!zavrnitev && string.IsNullOrEmpty(paketReceptov.Zdravnik.IdBPI))
            {
                throw new SplosnaIzjema("Dokument je nepopoln. Manjka podatek o šifri zdravnika.", paketReceptov.Id);
            }

            if (paketReceptov.Institucija == null)
            {
                throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o organizaciji.", paketReceptov.Id);
            }

            // Here the passed institucija must match the package's organisation by IdBPI. A null
            // institucija skips the comparison.
            if (institucija != null && paketReceptov.Institucija.IdBPI != institucija.IdBPI)
            {
                throw new SplosnaIzjema("Predpisovanje receptov druge organizacije ni dovoljeno.", paketReceptov.Id);
            }

            // An empty uporabnikIdBPI skips this check. Otherwise the prescribing doctor must be
            // the calling user, e.g. IdBPI "A" against user "B" throws.
            if (!zavrnitev && !string.IsNullOrEmpty(uporabnikIdBPI) && paketReceptov.Zdravnik.IdBPI != uporabnikIdBPI)
            {
                throw new SplosnaIzjema($"Predpisovanje receptov s strani drugega uporabnika ({paketReceptov.Zdravnik.IdBPI}) ni dovoljeno. Predpisuje lahko samo uporabnik z BPI = {uporabnikIdBPI}.");
            }

            if (paketReceptov.PredpisanaZdravila == null || paketReceptov.PredpisanaZdravila.Length == 0)
            {
                // Only this throw also passes the code "NoPrescriptionItems" alongside the message
                // and Id.
                throw new SplosnaIzjema("Paket ne vsebuje receptov.", "NoPrescriptionItems", paketReceptov.Id);
            }

            // validacija predpisanih zdravil
            foreach (var pz in paketReceptov.PredpisanaZdravila)
            {
                // Items are checked in array order, and the first failing item stops the loop.
                PredpisanaZdravilaValidator.Validate(pz, razveljavitev);
            }
        }
    }
}
