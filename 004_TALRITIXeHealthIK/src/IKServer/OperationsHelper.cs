/*
 * Decides once per process whether the code runs in a remote terminal session and records the
 * client address that session reports. The static constructor computes both values, and the two
 * methods only return them, so they never change after start-up.
 */
using log4net;
using static TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace TALRITIX.eHealth.IK.IKServer
{
    public static class OperationsHelper
    {
        private static readonly ILog Log =
            Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static Cassia.ITerminalServicesManager terminalServicesManager =
            new Cassia.TerminalServicesManager();

        private static readonly bool runningRemote;
        private static readonly string clientAddress;

        static OperationsHelper()
        {
            // Remote session.
            clientAddress = terminalServicesManager.CurrentSession != null
                && terminalServicesManager.CurrentSession.ClientIPAddress != null ?
                    terminalServicesManager.CurrentSession.ClientIPAddress.ToString() : null;
            // A session with no client IP, or with a blank address, counts as local.
            runningRemote = !String.IsNullOrWhiteSpace(clientAddress);

            // TS Emulator
            try
            {
                // Any failure while locating the assembly or checking for the file is swallowed,
                // which leaves the values from the session.
                FileInfo fileInfo =
                    new FileInfo(Assembly.GetExecutingAssembly().Location);
                // A marker file named IKLib.TS beside the assembly forces remote mode and replaces
                // the address with the marker name, even in a local session.
                if (File.Exists(Path.Combine(fileInfo.DirectoryName, "IKLib.TS")))
                {
                    runningRemote = true;
                    clientAddress = "IKLib.TS";
                }
            }
            catch { }

            Log.Debug("Remote session: " + runningRemote.ToString());
            Log.Debug("Client IP: " + clientAddress);

        }

        public static bool RunningRemote()
        {
            return runningRemote;
        }

        public static String GetClientAddress()
        {
            return clientAddress;
        }

    }
}
