namespace TALRITIX.eHealth.IK.Helpers
{
    using log4net;

    /// <summary>
    /// Log.Info with the arguments of a call, as OperationsENAR logs them: the values separated by
    /// commas, at Info level.
    /// </summary>
    internal static class LogExtensions
    {
        public static void Info(this ILog log, params object[] parameters)
        {
            if (log.IsInfoEnabled)
            {
                log.Info(string.Join(", ", parameters ?? new object[0]));
            }
        }
    }
}
