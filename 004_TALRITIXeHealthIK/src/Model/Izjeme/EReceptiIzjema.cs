/*
 * Turns a CDAWrapper's warning list into an exception. Message and code come from the first
 * warning whose faulttype is E, or from the first warning when none is E. They are empty when the
 * wrapper is null or has no warnings. Warnings holds its own array, IsWarning is true only when no
 * E entry exists, and EntityId comes from the entries' medicineid unless the second constructor
 * supplies it.
 */
using System;
using System.Linq;
using TALRITIX.eHealth.IK.PrescribeService;

// Ignore Spelling: Izjema

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    public class EReceptiIzjema : Exception
    {
        public string EntityId { get; private set; }
        public bool IsWarning { get; private set; }
        public string Code { get; private set; }
        public WarningType[] Warnings { get; private set; }

        public EReceptiIzjema(CDAWrapper cdaWrapper) : base(ExtractFaultMessage(cdaWrapper))
        {
            // This HResult tells this exception apart from the other kinds. unchecked is needed
            // because the constant exceeds int.MaxValue.
            HResult = unchecked((int)0x80004003);

            Warnings = null;
            if (cdaWrapper is { warning: not null } && cdaWrapper.warning != null)
            {
                Warnings = new WarningType[cdaWrapper.warning.Length];
                cdaWrapper.warning.CopyTo(Warnings, 0);
            }

            Code = ExtractFaultCode(cdaWrapper);
            // A null wrapper, a null warning array or an empty one all give true, and warnings [W,
            // E] give false.
            IsWarning = !(cdaWrapper?.warning?.Any(warning => warning.faulttype == WarningTypeFaulttype.E) ?? false);
            EntityId = ExtractEntityId(cdaWrapper);
        }

        private string ExtractEntityId(CDAWrapper cdaWrapper)
        {
            if (cdaWrapper is { warning: { Length: > 0 } })
            {
                WarningType? firstError = cdaWrapper.warning.FirstOrDefault(warning => warning.faulttype == WarningTypeFaulttype.E);
                
                if (firstError is {medicineid: string id })
                {
                    return id;
                }
                
                // If the first E entry has no medicineid, entry 0's medicineid is used even when
                // entry 0 is not an error, so the id and the message can come from different
                // entries.
                if (cdaWrapper.warning[0].medicineid is string ecceId)
                {
                    return ecceId;
                }
            }

            return string.Empty;
        }

        public EReceptiIzjema(CDAWrapper cdaWrapper, string? entityId) : this (cdaWrapper)
        {
            // Runs after the chained constructor and overwrites the derived id, even with null.
            EntityId = entityId;
        }
        
        private static string ExtractFaultMessage(CDAWrapper cdaWrapper)
        {
            if (cdaWrapper is { warning: { Length: > 0 } })
            {
                WarningType? error = cdaWrapper.warning.FirstOrDefault(warning => warning.faulttype == WarningTypeFaulttype.E);
                if (error != null)
                {
                    return error.faultstring;
                }
                return cdaWrapper.warning[0].faultstring;
            }

            return string.Empty;
        }

        private static string ExtractFaultCode(CDAWrapper cdaWrapper)
        {
            if (cdaWrapper is { warning: { Length: > 0 } })
            {
                WarningType? error = cdaWrapper.warning.FirstOrDefault(warning => warning.faulttype == WarningTypeFaulttype.E);
                if (error != null)
                {
                    return error.faultcode;
                }
                return cdaWrapper.warning[0].faultcode;
            }

            return string.Empty;
        }
    }
}
