/*
 * Chooses which implementation serves each operations interface. Every overload applies the same
 * rule: when remote work is enabled in the configuration and OperationsHelper reports a remote
 * session, it returns a file-watcher variant built from the configuration alone. Otherwise it
 * builds the direct implementation from the security scheme and service adapters passed in.
 * OperationsHelper caches the remote check for the whole process, while the configuration flag is
 * read again on each call.
 */
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.VarnostnaShema;

namespace TALRITIX.eHealth.IK.IKServer
{
    public static class OperationsFactory
    {
        public static IOperations GetOperationsProxy(
            IVarnostnaShema varnostnaShema,
            IPrescribeService prescribeServiceAdapter,
            IDispenseService dispenseServiceAdapter,
            IQueryService queryServiceAdapter,
            IConversationService conversationServiceAdapter,
            IAuditLogQueryService auditLogQueryServiceAdapter)
        {
            // Both conditions must hold, and with remote work disabled the session is never
            // checked; on the file-watcher path the security scheme and adapters that were passed
            // in go unused.
            if (IKConfig.Konfiguracija.OmogociOddaljenoDelo)
                if (OperationsHelper.RunningRemote())
                    return new FileWatcher(IKConfig.Konfiguracija);

            return new Operations(
                varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter,
                queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter);
        }

        public static IOperations GetOperationsProxy(
            IVarnostnaShema varnostnaShema,
            ISincpService sincpServiceAdapter,
            IQueryService queryServiceAdapter)
        {
            if (IKConfig.Konfiguracija.OmogociOddaljenoDelo)
                if (OperationsHelper.RunningRemote())
                    return new FileWatcher(IKConfig.Konfiguracija);

            return new Operations(varnostnaShema, sincpServiceAdapter, queryServiceAdapter);
        }

        /// <summary>
        /// The ENAR and ENAR v3 overloads differ only in the adapter type, and that type decides
        /// which interface comes back.
        /// </summary>
        public static IOperationsENAR GetOperationsProxy(
            IVarnostnaShema varnostnaShema, ICOSWebService cosServiceAdapter)
        {
            if (IKConfig.Konfiguracija.OmogociOddaljenoDelo)
                if (OperationsHelper.RunningRemote())
                    return new FileWatcherENAR(IKConfig.Konfiguracija);

            return new OperationsENAR(varnostnaShema, cosServiceAdapter);
        }

        public static IOperationsENARv3 GetOperationsProxy(
            IVarnostnaShema varnostnaShema, ICOSWebServiceV3 cosServiceAdapterV3)
        {
            if (IKConfig.Konfiguracija.OmogociOddaljenoDelo)
                if (OperationsHelper.RunningRemote())
                    return new FileWatcherENARV3(IKConfig.Konfiguracija);

            return new OperationsENARV3(varnostnaShema, cosServiceAdapterV3);
        }

        /// <summary>
        /// The connect service is optional, and its null default is passed unchanged to the direct
        /// implementation.
        /// </summary>
        public static IOperationsZVemConnect GetOperationsProxy(
        IVarnostnaShemaJwt varnostnaShemaJwt, IZVemConnectService zvemConnectService = null)
        {
            if (IKConfig.Konfiguracija.OmogociOddaljenoDelo)
                if (OperationsHelper.RunningRemote())
                    return new FileWatcherZVemConnect(IKConfig.Konfiguracija);

            return new OperationsZVemConnect(varnostnaShemaJwt, zvemConnectService);
        }
    }
}
