/*
 * Declares the class's shared state and the low-level helpers that fetch stored documents and wrap
 * adapter calls. The state is a static logger and two static caches, the adapters and security
 * scheme assigned during construction, and XSLT transforms loaded on first use. VrniDokument picks
 * the query operation for the document type. ExecuteOperation and ExecuteOperationCDA log the
 * operation name with its argument and its result, and log failures before rethrowing them.
 */
using System;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.QueryService;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Vmesniki;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// Defines classes needed to implement all functionalities needed by the DLL COM interface.
    /// </summary>
    public partial class Recepti
    {
        private static readonly log4net.ILog Log;
        /// <summary>
        /// Keyed by prescription item id and shared by every instance in the process. It is cleared
        /// as a whole after dispensing, cancellation or rejection when an affected item is in it.
        /// </summary>
        private static readonly Cache<PrescriptionInfo> PrescriptionInfoCache;
        /// <summary>
        /// Keyed by package id; each entry holds the parsed package together with its CDA text and
        /// signature.
        /// </summary>
        private static readonly Cache<PaketReceptovCacheItem> PaketiReceptovCache;

        /// <summary>
        /// When true, the prepare and fetch paths call adapters directly and return only ids
        /// instead of parsed documents.
        /// </summary>
        private readonly bool testMode;

        private readonly IPrescribeService prescribeServiceAdapter;
        private readonly IDispenseService dispenseServiceAdapter;
        private readonly IQueryService queryServiceAdapter;
        private readonly IConversationService conversationServiceAdapter;
        private readonly IAuditLogQueryService auditLogQueryServiceAdapter;

        private readonly IVarnostnaShema varnostnaShema;
        private readonly IRecepti_SiNCP recepti_SiNCP;

        private readonly System.Diagnostics.Stopwatch stopwatch;

        /// <summary>
        /// Null until the first visualisation of that kind. ResetTransformations sets each back to
        /// null so that the next use loads it again.
        /// </summary>
        private System.Xml.Xsl.XslCompiledTransform paketReceptovTransform;
        private System.Xml.Xsl.XslCompiledTransform razveljavitevPaketaReceptovTransform;
        private System.Xml.Xsl.XslCompiledTransform izdajaTransform;
        private System.Xml.Xsl.XslCompiledTransform razveljavitevIzdajeTransform;
        private System.Xml.Xsl.XslCompiledTransform zavrnitevPaketaReceptovTransform;

        private PrescriptionInfo VrniDokument(S01TipDokumenta tipDokumenta, string docId, bool vrniPodpis)
        {
            IOperations operationsImplInstance = OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter,
                dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter,
                auditLogQueryServiceAdapter);
            // Set on the proxy before the query so that the returned PrescriptionInfo includes the
            // signature when vrniPodpis is true.
            operationsImplInstance.SetReturnSignature(vrniPodpis);

            PrescriptionInfo result;
            switch (tipDokumenta)
            {
                case S01TipDokumenta.PaketReceptov:
                    {
                        result = ExecuteOperation(operationsImplInstance.queryPrescriptionByGeneratedId, docId);
                    }
                    break;
                case S01TipDokumenta.IzdajaZdravila:
                    {
                        result = ExecuteOperation(operationsImplInstance.queryDispenseById, docId);
                    }
                    break;
                default:
                    throw new Exception("Neznan tip dokumenta.");
            }
            return result;
        }

        private PrescriptionInfo ExecuteOperation(Func<string, PrescriptionInfo> operation, string argument)
        {
            Log.Info(new object[] { operation.Method.Name, argument });

            PrescriptionInfo result;
            try
            {
                result = operation(argument);
            }
            catch (Exception ex)
            {
                Log.Error("Napaka", ex);
                throw;
            }

            Log.Info(new object[] { operation.Method.Name, result });
            return result;
        }

        /// <summary>
        /// EReceptiIzjema, raised by CheckBackendFaults for error-type warnings, is rethrown
        /// without an extra error log entry; any other exception is logged first.
        /// </summary>
        private CDAWrapper ExecuteOperationCDA(Func<string, CDAWrapper> operation, string argument)
        {
            Log.Info(new object[] { operation.Method.Name, argument });

            CDAWrapper result;
            try
            {
                result = operation(argument);
                CheckBackendFaults(result);
            }
            catch (EReceptiIzjema)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error("Napaka", ex);
                throw;
            }

            Log.Info(new object[] { operation.Method.Name, result });
            return result;
        }
    }
}
