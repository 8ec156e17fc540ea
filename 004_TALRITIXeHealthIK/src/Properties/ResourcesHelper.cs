namespace TALRITIX.eHealth.IK.Properties
{
    /// <summary>
    /// Built-in API credentials handed out only to authorised (strong-named) callers, read from the
    /// library's resources. This build ships none: the entries are absent and read as null, so
    /// runs configure their own credentials.
    /// </summary>
    internal class ResourcesHelper
    {
        internal static ResourcesHelper Resources { get; } = new ResourcesHelper();

        internal byte[] TalritixApiUsername => Properties.Resources.ResourceManager.GetObject("TalritixApiUsername") as byte[];

        internal byte[] TalritixApiPassword => Properties.Resources.ResourceManager.GetObject("TalritixApiPassword") as byte[];
    }
}
