/*
 * Checks a Zdravilo against the rules of its S15TipPredpisa and throws SplosnaIzjema on the first
 * failure. After the null check and the Null-type check, five prescription types each add their
 * own required or forbidden fields. Types without such a block pass once those two checks succeed.
 * medicationDescription, the caller's label, is prepended to most messages.
 */
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
namespace TALRITIX.eHealth.IK.Validation
{
    public static class ZdraviloValidator
    {
        public static void Validate(Zdravilo zdravilo, S15TipPredpisa tipPredpisa, string medicationDescription)
        {
            if (zdravilo == null)
            {
                throw new SplosnaIzjema(medicationDescription + " ne vsebuje podatkov o zdravilu.");
            }

            // A Null prescription type is rejected before any type-specific rule.
            if (tipPredpisa == S15TipPredpisa.Null)
            {
                throw new SplosnaIzjema(medicationDescription + " nima določenega tipa predpisa.");
            }

            // LastniskoIme requires a NacionalnaSifra, the opposite of the INN rule below.
            if (tipPredpisa == S15TipPredpisa.LastniskoIme && string.IsNullOrEmpty(zdravilo.NacionalnaSifra))
            {
                throw new SplosnaIzjema(medicationDescription + " po lastniškem imenu ne vsebuje šifre zdravila.");
            }

            if (tipPredpisa == S15TipPredpisa.MagistralniPripravek)
            {
                if (zdravilo.MagistralniPripravek == null)
                {
                    throw new SplosnaIzjema(medicationDescription + " ne vsebuje podatkov o magistralnem pripravku.");
                }

                // Either Sifra or Receptura is enough. The check fails only when both are null or
                // empty.
                if (string.IsNullOrEmpty(zdravilo.MagistralniPripravek.Sifra) && string.IsNullOrEmpty(zdravilo.MagistralniPripravek.Receptura))
                {
                    throw new SplosnaIzjema(medicationDescription + " nima izpolnjenih podatkov o magistralnem pripravku.");
                }
            }

            if (tipPredpisa == S15TipPredpisa.INN)
            {
                // INN needs both a form name and a nonzero form code. This message carries no
                // medicationDescription prefix.
                if (string.IsNullOrEmpty(zdravilo.FarmacevtskaOblikaNaziv) || zdravilo.FarmacevtskaOblikaKoda == 0)
                {
                    throw new SplosnaIzjema("Za predpis ali izdajo po nelastniškem imenu je obvezen vnos farmacevtske oblike.");
                }

                if (zdravilo.Ucinkovine == null || zdravilo.Ucinkovine.Length == 0)
                {
                    throw new SplosnaIzjema(medicationDescription + " po nelastniškem imenu ne vsebuje podatkov o učinkovinah.");
                }

                // Every active substance needs a Naziv and a non-null Jakost. The first entry that
                // lacks either stops the loop.
                foreach (var ucinkovina in zdravilo.Ucinkovine)
                {
                    if (string.IsNullOrEmpty(ucinkovina.Naziv))
                    {
                        throw new SplosnaIzjema("Za učinkovino zdravila je potrebno podati naziv.");
                    }

                    if (ucinkovina.Jakost == null)
                    {
                        throw new SplosnaIzjema("Za učinkovino zdravila je potrebno podati jakost.");
                    }
                }

                // INN must not carry a NacionalnaSifra. This is checked only after the form and
                // the substances are found valid.
                if (!string.IsNullOrEmpty(zdravilo.NacionalnaSifra))
                {
                    throw new SplosnaIzjema("Za zdravilo, predpisano po nelastniškem imenu učinkovine, šifra zdravila ni dovoljen podatek.");
                }
            }

            if (tipPredpisa == S15TipPredpisa.MagistralniPripravekCBZ)
            {
                if (string.IsNullOrEmpty(zdravilo.NacionalnaSifra))
                {
                    throw new SplosnaIzjema(medicationDescription + " ne vsebuje šifre zdravila.");
                }

                // For MagistralniPripravekCBZ the MagistralniPripravek itself is optional, but one
                // that is present must have an empty Sifra.
                if (zdravilo.MagistralniPripravek != null && !string.IsNullOrEmpty(zdravilo.MagistralniPripravek.Sifra))
                {
                    throw new SplosnaIzjema(medicationDescription + " je magistralni pripravek iz CBZ, šifra magistralnega pripravka ni dovoljen podatek.");
                }
            }

            if (tipPredpisa == S15TipPredpisa.MagistralniPripravekCBZBrezRecepture)
            {
                if (string.IsNullOrEmpty(zdravilo.NacionalnaSifra))
                {
                    throw new SplosnaIzjema(medicationDescription + " ne vsebuje šifre zdravila.");
                }

                // Unlike plain CBZ, the variant without a Receptura requires a
                // MagistralniPripravek with a filled Receptura. Its Sifra is still forbidden.
                if (zdravilo.MagistralniPripravek == null)
                {
                    throw new SplosnaIzjema(medicationDescription + " ne vsebuje podatkov o magistralnem pripravku.");
                }

                if (string.IsNullOrEmpty(zdravilo.MagistralniPripravek.Receptura))
                {
                    throw new SplosnaIzjema(medicationDescription + " (magistralno zdravilo iz CBZ brez recepture) nima izpolnjenih podatkov o magistralnem pripravku. Morate vnesti količino zdravilo (dermalia, oralia), obdobje zdravljenja ali količino zdravila (peroralia).");
                }

                if (!string.IsNullOrEmpty(zdravilo.MagistralniPripravek.Sifra))
                {
                    throw new SplosnaIzjema(medicationDescription + " je magistralni pripravek iz CBZ, šifra magistralnega pripravka ni dovoljen podatek.");
                }
            }
        }
    }
}
