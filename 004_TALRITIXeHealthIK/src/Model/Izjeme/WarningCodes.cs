// ReSharper disable InconsistentNaming

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    /// <summary>
    /// Warning codes whose values differ from their constant names, so any text match must use the
    /// values.
    /// </summary>
    public class WarningCodes
    {
        public const string NoInteraction = "NiInterakcij";
        public const string CodelistUpToDate = "SifrantJeAzuren";
    }
}
