/*
 * Validates a Napotnica for one of three operation types and throws SplosnaIzjema at the first
 * broken rule, without collecting errors. Oddaja and Popravek share one chain of completeness and
 * permission checks: patient, referring doctor, organisation, contact and reason code.
 * Razveljavitev needs only an Id. The permission checks use the passed IVarnostnaShema and the
 * caller's BPI id. sestraAdministrator or the PapirnaInElektronskaNapotnica medium bypasses them,
 * and verzija relaxes them for Popravek only.
 */
using log4net;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.VarnostnaShema;
using System.Reflection;

namespace TALRITIX.eHealth.IK.Validation
{
    internal class NapotnicaValidator
    {
        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Checks run in order and the first failure throws SplosnaIzjema, so its message is the
        /// one the caller sees. Operation types other than Oddaja, Popravek and Razveljavitev are
        /// rejected.
        /// </summary>
        public static void Validate(Napotnica napotnica, Institucija institucija, string uporabnikIdBPI, OperacijeNapotnica tipOperacije, bool sestraAdministrator, IVarnostnaShema varnostnaShema, int? verzija = null)
        {
            if (napotnica == null)
            {
                // Every later branch reads napotnica, so a null document is rejected before the
                // operation type is looked at.
                throw new SplosnaIzjema("Napotnica ni podana.");
            }

            // Oddaja and Popravek share the completeness checks below. Popravek also needs an
            // existing Id.
            if (tipOperacije == OperacijeNapotnica.Oddaja || tipOperacije == OperacijeNapotnica.Popravek)
            {
                // No Id is passed to this exception because the check fails exactly when there is
                // none.
                if (tipOperacije == OperacijeNapotnica.Popravek && string.IsNullOrEmpty(napotnica.Id))
                {
                    throw new SplosnaIzjema("Za popravek napotnice je potrebno podati enolično identifikacijo.");
                }

                if (napotnica.Pacient == null)
                {
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o pacientu.", napotnica.Id);
                }

                if (napotnica.Napotovalec == null)
                {
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o napotovalcu.", napotnica.Id);
                }

                // The null-conditional access makes a missing Zdravnik fail here with the same
                // message as an empty IdBPI. This lets the later user comparison read
                // Zdravnik.IdBPI without its own null check.
                if (string.IsNullOrEmpty(napotnica.Napotovalec.Zdravnik?.IdBPI))
                {
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjka podatek o šifri zdravnika.", napotnica.Id);
                }

                // This must run before the authorization and region checks, which both dereference
                // Napotovalec.Institucija.
                if (napotnica.Napotovalec.Institucija == null)
                {
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o organizaciji.", napotnica.Id);
                }

                // The organisation check runs only when an institucija is passed, the caller is
                // not sestraAdministrator and the medium is not PapirnaInElektronskaNapotnica.
                // Only then is HasInstitutionAuthorization asked about the referring
                // organisation's IdBPI. The passed institucija is tested only for null and is not
                // compared with the document.
                if (institucija != null && !sestraAdministrator && napotnica.Medij != S27Medij.PapirnaInElektronskaNapotnica && !varnostnaShema.HasInstitutionAuthorization(napotnica.Napotovalec.Institucija.IdBPI))
                {
                    if (tipOperacije == OperacijeNapotnica.Oddaja)
                    {
                        throw new SplosnaIzjema($"Ustvarjanje napotnic za organizacijo ({napotnica.Napotovalec.Institucija.IdBPI}) ni dovoljeno.", napotnica.Id);
                    }
                    
                    // This is reached only for Popravek. A null verzija counts as 0, so verzija
                    // null or 2 throws, while verzija 3 skips the throw and the next check runs.
                    if (verzija.GetValueOrDefault() < 3)
                    {
                        throw new SplosnaIzjema($"Popravljanje napotnic za organizacijo ({napotnica.Napotovalec.Institucija.IdBPI}) ni dovoljeno.", napotnica.Id);
                    }
                }

                // A missing address is accepted. Only an address whose region is Null fails.
                if (napotnica.Napotovalec.Institucija.Naslov != null && napotnica.Napotovalec.Institucija.Naslov.Regija == S34Regija.Null)
                {
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjka podatek o regiji organizacije napotovalca.", napotnica.Id);
                }

                // The same bypasses as the organisation check apply, and the check is skipped when
                // uporabnikIdBPI is null or empty. Otherwise the doctor's IdBPI must equal the
                // caller's exactly, because string inequality here is ordinal and case-sensitive.
                if (!sestraAdministrator && napotnica.Medij != S27Medij.PapirnaInElektronskaNapotnica && !string.IsNullOrEmpty(uporabnikIdBPI) && napotnica.Napotovalec.Zdravnik.IdBPI != uporabnikIdBPI)
                {
                    if (tipOperacije == OperacijeNapotnica.Oddaja)
                    {
                        // Unlike the completeness failures, both user-mismatch exceptions are
                        // thrown without napotnica.Id.
                        throw new SplosnaIzjema($"Ustvarjanje napotnic s strani drugega uporabnika ({napotnica.Napotovalec.Zdravnik.IdBPI}) ni dovoljeno. Napotnice lahko ustvarja samo uporabnik z BPI = {uporabnikIdBPI}.");
                    }

                    // Popravek uses the same version rule as the organisation check: an unknown or
                    // older verzija is refused, and 3 or higher is let through.
                    if (verzija.GetValueOrDefault() < 3)
                    {
                        throw new SplosnaIzjema($"Popravljanje napotnic s strani drugega uporabnika ({napotnica.Napotovalec.Zdravnik.IdBPI}) ni dovoljeno. Napotnice lahko popravlja samo uporabnik z BPI = {uporabnikIdBPI}.");
                    }
                }

                if (string.IsNullOrEmpty(napotnica.Napotovalec.Institucija.SifraDejavnosti1))
                {
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o šifri dejavnosti organizacije napotovalca.", napotnica.Id);
                }

                // Izvajalec is optional, but a given Izvajalec must carry an organisation.
                if (napotnica.Izvajalec != null && napotnica.Izvajalec.Institucija == null)
                {
                    throw new SplosnaIzjema("Dokument je nepopoln. Za podanega izvajalca manjkajo podatki o organizaciji.", napotnica.Id);
                }

                if (napotnica.Kontakt == null)
                {
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo kontaktni podatki pacienta.", napotnica.Id);
                }

                if (string.IsNullOrEmpty(napotnica.SifraRazlogaNapotitve))
                {
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjka ICD 10 šifra razloga napotitve.", napotnica.Id);
                }
            }
            else if (tipOperacije == OperacijeNapotnica.Razveljavitev)
            {
                if (string.IsNullOrEmpty(napotnica.Id))
                {
                    throw new SplosnaIzjema("Za razveljavitev napotnice je potrebno podati enolično identifikacijo.");
                }
            }
            else
            {
                // Any OperacijeNapotnica value other than the three handled above ends here.
                throw new SplosnaIzjema("Neznan tip operacije za napotnico.");
            }
        }
    }
}
