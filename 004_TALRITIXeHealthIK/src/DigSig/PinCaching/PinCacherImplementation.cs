namespace TALRITIX.eHealth.IK.DigSig.PinCaching
{
    /// <summary>Which PIN keeper the configuration names.</summary>
    public enum PinCacherImplementation
    {
        /// <summary>The PIN dialog of this library (IKInternalPinCacher).</summary>
        IKInternal,

        /// <summary>The PinManager program, over its named pipe (PinManagerPinCacher).</summary>
        PinManager
    }
}
