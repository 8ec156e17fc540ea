namespace TALRITIX.eHealth.IK.Services.REST
{
    /// <summary>
    /// Held by the REST services while they force TLS 1.2 on the process-wide
    /// ServicePointManager.SecurityProtocol and put the previous value back, so that a call on another
    /// thread, to the same service or another, neither saves the forced value nor has it reset under it.
    /// </summary>
    internal static class SecurityProtocolGuard
    {
        internal static readonly object Lock = new object();
    }
}
