/*
 * Checks who sends a message and what a message search is given. Each method throws SplosnaIzjema
 * on failure and returns quietly otherwise.
 */
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Izjeme;

namespace TALRITIX.eHealth.IK.Validation
{
    /// <summary>
    /// Razred z metodami za validacijo sporočilnih objektov.
    /// </summary>
    public class MessagingValidator
    {
        /// <summary>
        /// The sender BPI is required only when there is no logged-in user BPI. When a user BPI
        /// exists, nothing is checked and the sender may differ from the user.
        /// </summary>
        internal static void Validate(ZdravstveniDelavec sender, string uporabnikIdBPI)
        {
            if (string.IsNullOrEmpty(uporabnikIdBPI))
            {
                if (sender == null || string.IsNullOrEmpty(sender.IdBPI))
                    throw new SplosnaIzjema("Identifikacija zdravstvenega delavca, ki oddaja sporočilo, ni podana (preverite ali ima prijavljeni uporabnik vpisan BPI na VS).");
            }
        }

        /// <summary>
        /// The sender and its BPI are always required. When a user BPI is given, it must equal the
        /// sender's BPI, so sender "123" with user "456" throws.
        /// </summary>
        internal static void ValidateAll(ZdravstveniDelavec sender, string uporabnikIdBPI)
        {
            if (sender == null || string.IsNullOrEmpty(sender.IdBPI))
                throw new SplosnaIzjema("Identifikacija zdravstvenega delavca, ki oddaja sporočilo, ni podana.");

            if (string.IsNullOrEmpty(uporabnikIdBPI))
            {
                if (sender == null || string.IsNullOrEmpty(sender.IdBPI))
                    throw new SplosnaIzjema("Identifikacija zdravstvenega delavca, ki oddaja sporočilo, ni podana (preverite ali ima prijavljeni uporabnik vpisan BPI na VS).");
            }

            if (!string.IsNullOrEmpty(uporabnikIdBPI))
            {
                if (sender.IdBPI != uporabnikIdBPI)
                    throw new SplosnaIzjema("Samo trenutno prijavljeni uporabnik (" + uporabnikIdBPI + ") lahko vnaša sporočila.");
            }
        }

        /// <summary>
        /// A search needs at least one of the four parameters to be non-empty; any single one is
        /// enough.
        /// </summary>
        internal static void Validate(string idPredpisa, string idPacienta, string poizvedovalecBPI, string poizvedovalecInstitucijaBPI)
        {
            if (string.IsNullOrEmpty(idPredpisa) && string.IsNullOrEmpty(idPacienta) && string.IsNullOrEmpty(poizvedovalecBPI) && string.IsNullOrEmpty(poizvedovalecInstitucijaBPI))
            {
                throw new SplosnaIzjema("Za iskanje sporočil je potrebno podati vsaj enega od parametrov, ki so na voljo.");
            }
        }
    }
}
