/*
 * Base for the COM-visible, XML-serializable result types: it holds an overall S11StatusOperacije
 * and a Sporocilo array, and its two getters pick out the message whose Status matches the overall
 * one.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using TALRITIX.eHealth.IK.Properties;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("323F05A7-A7CA-4E6B-954E-557E0F5F4A03")]
    [XmlInclude(typeof(PodpisOdgovor))]
    public class Odgovor : IOdgovor
    {
        /// <summary>
        /// Starts with an empty array so a new instance has no messages rather than null; the
        /// getters still check for null because the setter accepts it.
        /// </summary>
        public Odgovor()
        {
            SeznamSporocil = new Sporocilo[0];
        }

        public S11StatusOperacije Status { get; set; }
        public Sporocilo[] SeznamSporocil { get; set; }

        /// <summary>
        /// Returns the Opis of the first message whose Status equals Status, or null when Status is
        /// OK, the array is null or nothing matches.
        /// </summary>
        public string GetSporocilo()
        {
            if (Status != S11StatusOperacije.OK && SeznamSporocil != null)
            {
                var najdeno = SeznamSporocil.FirstOrDefault(sporocilo => sporocilo.Status == Status);
                if (najdeno != null)
                {
                    return najdeno.Opis;
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetSporocilo, but returns the matching message's Sifra.
        /// </summary>
        public string GetSporociloCode()
        {
            if (Status != S11StatusOperacije.OK && SeznamSporocil != null)
            {
                var najdeno = SeznamSporocil.FirstOrDefault(sporocilo => sporocilo.Status == Status);
                if (najdeno != null)
                {
                    return najdeno.Sifra;
                }
            }

            return null;
        }
    }
}
