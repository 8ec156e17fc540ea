namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// Log detail levels, numbered as Konfiguracija.NivoLogiranja (1 is the most detailed).
    /// </summary>
    public enum LogLevel
    {
        Detail = 1
    }
}
