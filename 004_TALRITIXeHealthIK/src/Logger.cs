/*
 * Sets up log4net once and then keeps every logger in line with the current configuration. The
 * first GetLogger call publishes the log folder, process id and assembly version as global
 * properties. It then loads the embedded XML configuration. Every GetLogger call, and every
 * configuration-change event subscribed in the static constructor, runs
 * IKConfig_OnConfigurationChanged. That handler moves the file appender to the configured folder
 * and sets the level of all existing loggers.
 */
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Properties;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Repository.Hierarchy;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// Logger class uses log4net framework for logging purposes
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Becomes true after the embedded configuration is loaded, so later GetLogger calls skip
        /// loading it again.
        /// </summary>
        private static bool configured;
        /// <summary>
        /// Starts as the folder of the executing assembly. ConfigureLoggingPath replaces it when
        /// the configuration gives a log folder.
        /// </summary>
        private static string logFolder;

        static Logger()
        {
            configured = false;
            logFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // Because the subscription is made in the static constructor, a configuration change
            // reapplies the folder and levels even when no further GetLogger call follows.
            IKConfig.OnConfigurationChanged += IKConfig_OnConfigurationChanged;
        }

        /// <summary>
        /// Method that creates instance of log4net <see cref="ILog"/> object
        /// </summary>
        /// <param name="type">Type parameter</param>
        /// <returns><see cref="ILog"/> instance</returns>
        public static ILog GetLogger(Type type)
        {
            if (!configured)
            {
                var executingAssembly = Assembly.GetExecutingAssembly();

                // These properties are set before Configure, so a configuration that refers to
                // SpecificPath, pid or aver can resolve them while it is applied.
                log4net.GlobalContext.Properties["SpecificPath"] = logFolder;
                log4net.GlobalContext.Properties["pid"] = Process.GetCurrentProcess() != null ? Process.GetCurrentProcess().Id : 0;
                log4net.GlobalContext.Properties["aver"] = executingAssembly != null && executingAssembly.GetName() != null && executingAssembly.GetName().Version != null ? executingAssembly.GetName().Version.ToString() : string.Empty;

                var xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(Resources.Log4NetConfiguration);
                XmlConfigurator.Configure(xmlDoc.DocumentElement);

                configured = true;
            }

            var logger = LogManager.GetLogger(type);

            // Runs on every call so that the logger just created also gets the level from the
            // current configuration.
            IKConfig_OnConfigurationChanged(IKConfig.Konfiguracija);

            return logger;
        }

        private static void IKConfig_OnConfigurationChanged(TALRITIX.eHealth.IK.Konfiguracija.Konfiguracija konfiguracija)
        {
            if (konfiguracija != null)
            {
                // An empty folder keeps the current appender path, but levels are still set below.
                if (!string.IsNullOrEmpty(konfiguracija.ImenikLogiranja))
                    ConfigureLoggingPath(konfiguracija);

                var loggers = LogManager.GetCurrentLoggers();
                foreach (var logger in loggers)
                {
                    log4net.Repository.Hierarchy.Logger l = (log4net.Repository.Hierarchy.Logger)logger.Logger;
                    // The level is read from IKConfig.Konfiguracija. 1→Debug, 2→Info, 3→Warn and
                    // 4→Error. Any other value, such as 0 or 7, turns on All.
                    switch (IKConfig.Konfiguracija.NivoLogiranja)
                    {
                        case 1:
                            l.Level = log4net.Core.Level.Debug;
                            break;
                        case 2:
                            l.Level = log4net.Core.Level.Info;
                            break;
                        case 3:
                            l.Level = log4net.Core.Level.Warn;
                            break;
                        case 4:
                            l.Level = log4net.Core.Level.Error;
                            break;
                        default:
                            l.Level = log4net.Core.Level.All;
                            break;
                    }
                }
            }
        }

        private static void ConfigureLoggingPath(TALRITIX.eHealth.IK.Konfiguracija.Konfiguracija konfiguracija)
        {
            // logFolder is assigned before the appender lookup, so it keeps the new folder even if
            // redirecting fails. Any exception is discarded and logging goes on at the old path.
            try
            {
                logFolder = konfiguracija.ImenikLogiranja;

                // Only the first FileAppender in the repository is moved; any others keep their
                // paths.
                FileAppender appender = LogManager.GetRepository().GetAppenders().FirstOrDefault(appnd =>
                {
                    return appnd is FileAppender;
                }) as FileAppender;
                if (appender != null)
                {
                    FileInfo oldFile = new FileInfo(appender.File);
                    // Keeps the file name and swaps the folder. For example, C:\app\ik.log with
                    // folder D:\logs becomes D:\logs\ik.log. ActivateOptions then opens the file
                    // at the new path.
                    appender.File = string.Format(logFolder + @"\{0}", oldFile.Name);
                    appender.ActivateOptions();
                }
            }
            catch (Exception) { }
        }
    }
}
