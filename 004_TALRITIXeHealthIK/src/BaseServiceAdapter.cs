/*
 * Shared base for the service adapters. It holds the proxy and, through the ws property, closes
 * pooled HTTP connections once the statically imported ConnectionStopwatch shows more than 75
 * seconds between accesses. InitConnection clears client certificates, hands the certificate and
 * cookies to the proxy when the proxy implements IConnectionInitializer, and applies a configured
 * timeout.
 */
using System;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using static TALRITIX.eHealth.IK.Helpers.Execution;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Services;

namespace TALRITIX.eHealth.IK {
    public class BaseServiceAdapter<T> where T : System.Web.Services.Protocols.HttpWebClientProtocol {
        protected T _ws;

        /// <summary>
        /// A read restarts the stopwatch only if it is already running, so the stopwatch measures
        /// time since the last access. For example, a read 80,000 ms after the previous one exceeds
        /// 75,000 and drops the connections, while a read after 30,000 ms only restarts the timer.
        /// </summary>
        protected T ws {
            get {
                if (ConnectionStopwatch.IsRunning) {
                    Log.Debug("TIMEOUT TEST ElapsedMS = " +
                        ConnectionStopwatch.ElapsedMilliseconds.ToString());
                    if (ConnectionStopwatch.ElapsedMilliseconds > 75000) {
                        CloseUnderlyingConnections();
                        RestartConnectionStopwatch();
                    }
                    RestartConnectionStopwatch();
                }

                return _ws;
            }
            set {
                _ws = value;
                // restart connection stopwatch
                if (ConnectionStopwatch.IsRunning) RestartConnectionStopwatch();
            }
        }

        /// <summary>
        /// When no proxy is set, the stopwatch is left stopped and zeroed. Later ws reads then skip
        /// the timeout check until something starts the stopwatch again.
        /// </summary>
        protected void RestartConnectionStopwatch() {
            Log.Debug("TIMEOUT TEST Resetting stopwatch...");
            ConnectionStopwatch.Reset();
            if (_ws != null) {
                Log.Debug("TIMEOUT TEST Restarting stopwatch...");
                ConnectionStopwatch.Start();
            }
        }

        protected void CloseUnderlyingConnections() {
            Log.Debug("TIMEOUT TEST Closing underlying connections...");
            if (_ws != null) {
                Log.Debug("TIMEOUT TEST Searching service point...");
                // new Uri throws if Url is null or is not an absolute URI.
                var sp = ServicePointManager.FindServicePoint(new Uri(_ws.Url));
                if (sp != null) {
                    Log.Debug("TIMEOUT  TEST Service point found, do it...");
                    // Only the group named by ConnectionGroupName is closed here; the reflective
                    // call below then asks the service point to release all of its groups.
                    sp.CloseConnectionGroup(_ws.ConnectionGroupName);

                    Log.Debug("TIMEOUT TEST Service point found, do it all...");
                    // If the non-public method is not found, GetMethod returns null and Invoke
                    // throws; the catch logs an error and carries on.
                    try {
                        sp.GetType()
                            .GetMethod("ReleaseAllConnectionGroups",
                                BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(sp, null);
                    }
                    catch {
                        Log.Error("TIMEOUT TEST Service point found, do it all...failed!");
                    }


                    Log.Debug("TIMEOUT TEST Service point found, do it...done");
                }
            }
        }

        public void InitConnection(X509Certificate2 certificate, CookieContainer cookieContainer) {
            Log.Debug("Entering method...");

            // Every ws access in this method goes through the getter, so this call may close idle
            // connections first.
            ws.ClientCertificates.Clear();

            var webServiceInitializer = ws as IConnectionInitializer;

            if (webServiceInitializer != null) {
                webServiceInitializer.InitConnection(certificate, cookieContainer);
            }
            else {
                Log.Warn($"Service '{ws?.GetType()?.Name}' does not support connection initialization.");
            }

            int timeout = IKConfig.Konfiguracija.CakajNaSpletnoStoritev * 1000; // upoštevaj minimalno in maksimalno vrednost za timeout
            // Both bounds are exclusive. A setting of 30 seconds gives 30000 and is applied, while
            // 5 or 300 seconds leave the proxy's existing Timeout unchanged.
            if (timeout > 5000 && timeout < 300000) ws.Timeout = timeout;
        }

        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
