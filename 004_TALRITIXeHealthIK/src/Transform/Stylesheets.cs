// A stylesheet that the callers load with XslCompiledTransform.Load(typeof(...)) but that has no code in
// this folder: the old referral visualisation (Napotnica, chosen only when NovaVizualizacija is off).
// Loading it fails through the caller's existing error path.
namespace TALRITIX.eHealth.IK.Transform
{
    internal static class Napotnica { }
}
