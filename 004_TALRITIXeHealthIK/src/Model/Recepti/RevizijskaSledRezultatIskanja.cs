using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
    /// <summary>
    /// One audit trail entry. Datum is non-nullable, so an entry that arrives without a date reads
    /// as MinValue. Operacija is a plain string, not an enum.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("78cee102-5a5a-4f20-99b9-5ba1cd9f9e48")]
    public class RevizijskaSledRezultatIskanja : IRevizijskaSledRezultatIskanja
    {
        // BPI izvajalca storitev
        public string IzvajalecBpi { get; set; }

        // BPI institucije v kateri se je storitev izvajala
        public string InstitucijaBpi { get; set; }

        // Datum dogodka
        public DateTime Datum { get; set; }

        // Izvajana operacija
        public string Operacija { get; set; }

        /* Dodatni podatki */
        public string Podatki { get; set; }
    }
}
