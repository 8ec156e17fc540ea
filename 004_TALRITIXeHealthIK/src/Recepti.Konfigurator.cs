/*
 * Keeps the remote IK server's configuration and the XSLT visualisation transforms in step with
 * the current configuration. InitTransformation loads each of the five transforms on first use. It
 * first asks a version URL for the current version, falling back to a default on any error, and
 * stores that version in TransformConfiguration. It then loads the stylesheet from the
 * transformation URL with type and version as query parameters. ResetTransformations drops all
 * five so the next visualisation loads them again.
 */
using System;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using log4net.Repository.Hierarchy;
using TALRITIX.eHealth.IK.DigSig.PinCaching;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Properties;
using System.Web;
using TALRITIX.eHealth.IK.Model.External;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Transform;
using TALRITIX.eHealth.IK.Validation;
using TALRITIX.eHealth.IK.VarnostnaShema;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// eRecepti IK client DLL interface
    /// </summary>
    public partial class Recepti
    {
        #region Privatne komponente dispatchera
        /// <summary>
        /// Subscribed in ReceptiSetup only for remote sessions. It sends the serialized
        /// configuration to the IK server only when remote work is enabled and the process runs
        /// remotely, and it rethrows any send error after logging it.
        /// </summary>
        private static void IKConfig_OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
            //Posodobi nastavitve v konfiguracijski datoteki IK serverja
            if (konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote())
            {
                try
                {
                    OperationsFactory.GetOperationsProxy(null, null, null, null, null, null)
                        .Configure(SerializationHelper.Serialize(konfiguracija));
                }

                catch (Exception ex)
                {
                    Log.Error("Error while sending configuration data to IKServer.", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Vrne verzijo transformacije za predan tip.
        /// </summary>
        /// <param name="vrstaTransformacije">Vrsta transformacije.</param>
        /// <returns>Verzija transformacije zapisana v datoteki na definiranem URL naslovu.</returns>
        private string GetTransformationVersion(VrstaTransformacije vrstaTransformacije)
        {
            // Preset so that every failure below still leaves a version to return.
            string version = TransformConfiguration.TransformationVersionDefault;
            // The enum value's description is the tip parameter, as in ?tip=<description>.
            string url = TransformConfiguration.TransformationVersionUrl + "?tip=" + vrstaTransformacije.GetDescription();

            try
            {
                // The whole response body becomes the version text, unchanged.
                using (HttpWebResponse response = (HttpWebResponse)((HttpWebRequest)WebRequest.Create(url)).GetResponse())
                using (Stream receiveStream = response.GetResponseStream())
                using (StreamReader readStream = new StreamReader(receiveStream))
                {
                    version = readStream.ReadToEnd();
                }
            }
            catch(Exception ex)
            {
                version = TransformConfiguration.TransformationVersionDefault;
                Log.Error(String.Format("Error getting transformation version from URL '{0}'", url), ex);
            }

            return version;
        }

        private void InitTransformation(VrstaTransformacije vrstaTransformacije)
        {
            switch (vrstaTransformacije)
            {
                case VrstaTransformacije.PaketReceptov:
                    // Loads only while the field is null. The version fetched now is stored in
                    // TransformConfiguration.TransformationVersionP. The other four cases repeat
                    // this pattern, each with its own field and version property.
                    if (paketReceptovTransform == null)
                    {
                        TransformConfiguration.TransformationVersionP = GetTransformationVersion(vrstaTransformacije);

                        System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
                        // Load fetches and compiles the stylesheet. If it throws, the field stays
                        // null and the error reaches the calling visualisation method.
                        transform.Load(TransformConfiguration.TransformationUrl + "?tip=" + vrstaTransformacije.GetDescription() + "&version=" + TransformConfiguration.TransformationVersionP);
                        paketReceptovTransform = transform;
                    }
                    break;
                case VrstaTransformacije.IzdajaZdravil:
                    if (izdajaTransform == null)
                    {
                        TransformConfiguration.TransformationVersionI = GetTransformationVersion(vrstaTransformacije);

                        System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
                        transform.Load(TransformConfiguration.TransformationUrl + "?tip=" + vrstaTransformacije.GetDescription() + "&version=" + TransformConfiguration.TransformationVersionI);
                        izdajaTransform = transform;
                    }
                    break;
                case VrstaTransformacije.RazveljavitevPaketaReceptov:
                    if (razveljavitevPaketaReceptovTransform == null)
                    {
                        TransformConfiguration.TransformationVersionPP = GetTransformationVersion(vrstaTransformacije);

                        System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
                        transform.Load(TransformConfiguration.TransformationUrl + "?tip=" + vrstaTransformacije.GetDescription() + "&version=" + TransformConfiguration.TransformationVersionPP);
                        razveljavitevPaketaReceptovTransform = transform;
                    }
                    break;
                case VrstaTransformacije.StornacijaIzdajeZdravil:
                    if (razveljavitevIzdajeTransform == null)
                    {
                        TransformConfiguration.TransformationVersionPI = GetTransformationVersion(vrstaTransformacije);

                        System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
                        transform.Load(TransformConfiguration.TransformationUrl + "?tip=" + vrstaTransformacije.GetDescription() + "&version=" + TransformConfiguration.TransformationVersionPI);
                        razveljavitevIzdajeTransform = transform;
                    }
                    break;
                case VrstaTransformacije.ZavrnitevPaketaReceptov:
                    if (zavrnitevPaketaReceptovTransform == null)
                    {
                        TransformConfiguration.TransformationVersionRP = GetTransformationVersion(vrstaTransformacije);

                        System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
                        transform.Load(TransformConfiguration.TransformationUrl + "?tip=" + vrstaTransformacije.GetDescription() + "&version=" + TransformConfiguration.TransformationVersionRP);
                        zavrnitevPaketaReceptovTransform = transform;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Resetira vse predpomnjene vizualizacijske transformacije
        /// </summary>
        private void ResetTransformations()
        {
            // Called before configuration changes, so the transforms are fetched again under the
            // new configuration.
            paketReceptovTransform = null;
            razveljavitevPaketaReceptovTransform = null;
            izdajaTransform = null;
            razveljavitevIzdajeTransform = null;
            zavrnitevPaketaReceptovTransform = null;
        }
        #endregion
    }
}
