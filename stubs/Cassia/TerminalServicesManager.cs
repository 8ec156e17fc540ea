// Stand-in for the terminal-services session lookup of the CassiaTALRITIX library (not served):
// only the members IKServer/OperationsHelper calls. Here every process runs in the local console
// session, which has no client address; a remote desktop session would report its client's.
using System.Net;

namespace Cassia
{
    public interface ITerminalServicesManager
    {
        ITerminalServicesSession CurrentSession { get; }
    }

    public interface ITerminalServicesSession
    {
        IPAddress ClientIPAddress { get; }
    }

    public class TerminalServicesManager : ITerminalServicesManager
    {
        public ITerminalServicesSession CurrentSession { get; } = new ConsoleSession();

        /// <summary>The local console session: the user sits at this machine.</summary>
        class ConsoleSession : ITerminalServicesSession
        {
            public IPAddress ClientIPAddress => null;
        }
    }
}
