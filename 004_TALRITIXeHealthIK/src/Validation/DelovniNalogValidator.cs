/*
 * Checks a work order before it is submitted, corrected or annulled. It throws SplosnaIzjema at
 * the first rule broken, passing the document Id in most cases. Submit and correction require
 * patient, referrer, doctor BPI, organisation and contact data. Unless a nurse administrator acts
 * or the medium is paper plus electronic, they also check that the user may act for the
 * organisation and is the referring doctor. Annulment needs only the Id, and any other operation
 * type is rejected. The diagnosis check at the end runs for every accepted operation.
 */
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.VarnostnaShema;
using System.Reflection;

namespace TALRITIX.eHealth.IK.Validation
{
    class DelovniNalogValidator
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// verzija defaults to null, which GetValueOrDefault(1) reads as 1. Correction
        /// authorisation errors are therefore raised only when verzija is 0 or negative. With null
        /// or 2 they pass silently, while submit errors are raised regardless.
        /// </summary>
        public static void Validate(DelovniNalog delovniNalog, Institucija institucija, string uporabnikIdBPI, OperacijeNapotnica tipOperacije, bool sestraAdministrator, string delovniNalogPapirniId, IVarnostnaShema varnostnaShema, int? verzija = default)
        {
            if (delovniNalog == null)
                throw new SplosnaIzjema("Delovni nalog ni podan.");

            if(tipOperacije == OperacijeNapotnica.Oddaja || tipOperacije == OperacijeNapotnica.Popravek)
            {
                // Only a correction needs an existing Id; a submit may come without one.
                if (tipOperacije == OperacijeNapotnica.Popravek && string.IsNullOrEmpty(delovniNalog.Id))
                    throw new SplosnaIzjema("Za popravek delovnega naloga je potrebno podati enolično identifikacijo.");

                if (delovniNalog.Pacient == null)
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o pacientu.", delovniNalog.Id);
                
                if (delovniNalog.Napotovalec == null)
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o napotovalcu.", delovniNalog.Id);
                
                // Napotovalec.Zdravnik must be set, because it is dereferenced later without a check.
                if(string.IsNullOrEmpty(delovniNalog.Napotovalec.Zdravnik?.IdBPI))
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjka podatek o šifri zdravnika.", delovniNalog.Id);

                if (delovniNalog.Napotovalec.Institucija == null)
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o organizaciji.", delovniNalog.Id);
                
                // Runs only when an institution is passed in, and varnostnaShema must then be
                // non-null. For example, a submit by a non-administrator for an institution the
                // scheme does not authorise throws. The same correction throws only when verzija
                // is below 1.
                if (institucija != null && !sestraAdministrator && delovniNalog.Medij != S27Medij.PapirnaInElektronskaNapotnica && 
                    !varnostnaShema.HasInstitutionAuthorization(delovniNalog.Napotovalec.Institucija.IdBPI))
                {
                    if(tipOperacije == OperacijeNapotnica.Oddaja)
                        throw new SplosnaIzjema($"Ustvarjanje delovnega naloga za organizacijo ({delovniNalog.Napotovalec.Institucija.IdBPI}) ni dovoljeno.", delovniNalog.Id);
                    else if(verzija.GetValueOrDefault(1) < 1)
                        throw new SplosnaIzjema($"Popravljanje delovnega naloga za organizacijo ({delovniNalog.Napotovalec.Institucija.IdBPI}) ni dovoljeno.", delovniNalog.Id);
                }

                // An organisation without an address is accepted. An address whose region is
                // Null is not.
                if (delovniNalog.Napotovalec.Institucija.Naslov != null && delovniNalog.Napotovalec.Institucija.Naslov.Regija == S34Regija.Null)
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjka podatek o regiji organizacije napotovalca.", delovniNalog.Id);

                // Skipped when no user BPI is given. Zdravnik is known to be non-null here because
                // of the doctor BPI check above.
                if (!sestraAdministrator && delovniNalog.Medij != S27Medij.PapirnaInElektronskaNapotnica && !string.IsNullOrEmpty(uporabnikIdBPI))
                {
                    if (delovniNalog.Napotovalec.Zdravnik.IdBPI != uporabnikIdBPI)
                    {
                        if(tipOperacije == OperacijeNapotnica.Oddaja)
                            throw new SplosnaIzjema($"Ustvarjanje delovnega naloga s strani drugega uporabnika ({delovniNalog.Napotovalec.Zdravnik.IdBPI}) ni dovoljeno. Delovni nalog lahko ustvarja samo uporabnik z BPI = {uporabnikIdBPI}.");
                        else if(verzija.GetValueOrDefault(1) < 1)
                            throw new SplosnaIzjema($"Popravljanje delovnega naloga s strani drugega uporabnika ({delovniNalog.Napotovalec.Zdravnik.IdBPI}) ni dovoljeno. Delovni nalog lahko popravlja samo uporabnik z BPI = {uporabnikIdBPI}.");
                    }
                }

                // A paper identification in either the request or the document makes the
                // organisation's first activity code required.
                if(!string.IsNullOrWhiteSpace(delovniNalogPapirniId) || !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija))
                {
                    if (string.IsNullOrEmpty(delovniNalog.Napotovalec.Institucija.SifraDejavnosti1))
                        throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo podatki o šifri dejavnosti organizacije napotovalca.", delovniNalog.Id);
                }

                if (delovniNalog.Kontakt == null)
                    throw new SplosnaIzjema("Dokument je nepopoln. Manjkajo kontaktni podatki pacienta.", delovniNalog.Id);

                // The two paper identifications are compared only when both are non-blank, and
                // they must match exactly. When only one is given it is accepted.
                if(!string.IsNullOrWhiteSpace(delovniNalogPapirniId) && !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija) && 
                    delovniNalog.PapirnataIdentifikacija != delovniNalogPapirniId)
                {
                    throw new SplosnaIzjema("Papirnata identifikacija na dokumentu mora biti usklajena s papirnato identifikacijo v zahtevku.", delovniNalog.Id);
                }
            }
            else if (tipOperacije == OperacijeNapotnica.Razveljavitev)
            {
                if (string.IsNullOrEmpty(delovniNalog.Id))
                    throw new SplosnaIzjema("Za razveljavitev delovnega naloga je potrebno podati enolično identifikacijo.");
            }
            else
            {
                // Reached for any operation other than submit, correction or annulment.
                throw new SplosnaIzjema("Neznan tip operacije za delovni nalog.");
            }

            // A null or empty diagnosis list is skipped. Otherwise each diagnosis needs both a
            // code and a description that are not blank. This error carries no document Id.
            if(delovniNalog.VzrokZaNapotitev?.Diagnoze?.Length > 0)
            {
                foreach(var db in delovniNalog.VzrokZaNapotitev.Diagnoze)
                {
                    if (string.IsNullOrWhiteSpace(db.Sifra) || string.IsNullOrWhiteSpace(db.Opis))
                        throw new SplosnaIzjema("Dokument je nepopoln. Za vsako diagnozo je potrebno podati šifro in naziv.");
                }
            }
        }
    }
}
