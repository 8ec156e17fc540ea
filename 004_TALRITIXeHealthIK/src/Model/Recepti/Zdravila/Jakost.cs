using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti.Zdravila
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("43CAB1BE-F9C7-4002-9949-E58EE13B7950")]
    public class Jakost : IJakost
    {
        /* Vrednost v stevcu jakosti */
        public decimal Stevec { get; set; }
        /* Koda EM v stevcu jakosti */
        public string KodaEMStevca { get; set; }
        /* Tekstovni opis EM v stevcu jakosti */
        public string EMStevca { get; set; }
        /* Vrednost v imenovalcu jakosti */
        public decimal Imenovalec { get; set; }
        /* Koda EM v imenovalcu jakosti */
        public string KodaEMImenovalca { get; set; }
        /* Tekstovni opis EM v imenovalcu jakosti */
        public string EMImenovalca { get; set; }

        /// <summary>
        /// The text has the shape "Stevec EMStevca/Imenovalec EMImenovalca". Each unit is skipped
        /// when empty. A zero Imenovalec drops the whole denominator part, leaving, for example,
        /// just the number and "mg".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(Stevec.ToHL7String());
            if(!string.IsNullOrEmpty(EMStevca))
                sb.Append(" " + EMStevca);
            if (Imenovalec != decimal.Zero)
            {
                sb.Append("/" + Imenovalec.ToHL7String());
                if(!string.IsNullOrEmpty(EMImenovalca))
                    sb.Append(" " + EMImenovalca);
            }
            return sb.ToString();
        }
    }
}
