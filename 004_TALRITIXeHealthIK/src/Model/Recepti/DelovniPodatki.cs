/*
 * Serializable record holding a status enum, an integer counter, a DateTime and five strings, with
 * a ToString that reports only the first two.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F7A88546-A2D6-4B26-8886-39C8F1C69299")]
    public class DelovniPodatki : IDelovniPodatki
    {
        public S07StatusRecepta Status { get; set; }
        public int SteviloPreostalihPonovitev { get; set; }
        public DateTime DatumVeljavnosti { get; set; }
        public string RazlogRazveljavitve { get; set; }
        public string IdBPIRazveljavitelja { get; set; }
        public string NazivRazveljavitelja { get; set; }
        public string IdBPIInstitucijaRazveljavitelja { get; set; }
        public string NazivInstitucijeRazveljavitelja { get; set; }

        /// <summary>
        /// Leaves out the date and all five strings. An enum value prints by name, or as its number
        /// if it is undefined, so Status X with a count of 2 gives 'Status: X, Št.preost.ponovitev:
        /// 2'.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Status: {0}, Št.preost.ponovitev: {1}", Status, SteviloPreostalihPonovitev);
        }
    }
}
