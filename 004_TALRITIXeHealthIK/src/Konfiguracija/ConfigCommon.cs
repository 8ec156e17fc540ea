/*
 * Switches the client's configuration, either by picking a predefined configuration for a named
 * environment or by applying a caller-supplied configuration string. Both paths run inside
 * Execution.ExecuteAndHandleErrors, whose Odgovor is returned, and their second callbacks add
 * nothing to it.
 */
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Izjeme;

namespace TALRITIX.eHealth.IK.Konfiguracija
{
    class ConfigCommon
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static Odgovor KonfigurirajOkolje(string okolje)
        {
            Log.Info($"Receiving configuration environment data: {okolje}");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                Konfiguracija konf = null;
                // A null or empty environment name skips the switch and yields false, not an
                // error.
                if (!string.IsNullOrEmpty(okolje))
                {
                    switch (okolje)
                    {
                    // "Pilot" and "Test" both load the test configuration.
                    case "Pilot":
                        konf = IKConfig.GetConfig_Test();
                        break;
                    case "Produkcija":
                        konf = IKConfig.GetConfig_Produkcija();
                        break;
                    case "Test":
                        konf = IKConfig.GetConfig_Test();
                        break;
                    default:
                        // An unknown name is logged and then thrown as SplosnaIzjema inside the
                        // wrapped delegate.
                        Log.Error($"Unknown environment specification '{okolje}'! Supported variable values are: 'Pilot','Produkcija','Test'.");
                        throw new SplosnaIzjema($"Unknown environment specification '{okolje}'! Supported variable values are: 'Pilot','Produkcija','Test'.");
                    }

                    if (konf != null)
                    {
                        // Serializing the chosen configuration lets this path reuse the same
                        // string-based Configure as Konfiguriraj.
                        IKConfig.Configure(SerializationHelper.Serialize(konf));
                        return true;
                    }
                }
                return false;
            },
            (result, odg)
            =>
            {
                return;
            });
        }

        public static Odgovor Konfiguriraj(string konfiguracija)
        {
            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                // The string is passed on unchanged, and true follows whenever Configure returns
                // without throwing.
                IKConfig.Configure(konfiguracija);
                return true;
            },
            (result, odg)
            =>
            {
                return;
            });
        }
    }
}
