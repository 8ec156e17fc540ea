namespace TALRITIX.eHealth.IK.DigSig.PinCaching
{
    /// <summary>
    /// Kje se kesira PIN za ID smart kartico: v procesu IK (IKInternalPinCacher) ali v locenem
    /// procesu PinManager (PinManagerPinCacher).
    /// </summary>
    public enum PinCacherImplementation
    {
        IKInternal,
        PinManager
    }
}
