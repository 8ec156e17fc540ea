// These classes stand in for the compiled stylesheets of this folder, which are left out of the
// build: their static data table (the names GetAtomizedName resolves) and some template methods
// are missing. They carry the names the callers load with XslCompiledTransform.Load(typeof(...)),
// so that loading one fails through the caller's existing error path.
namespace TALRITIX.eHealth.IK.Transform
{
    internal static class Napotnica201602 { }

    internal static class Napotnica { }

    internal static class PopravekNapotnice201602 { }

    internal static class RazveljavitevNapotnice201602 { }

    internal static class NapotnicaV3 { }

    internal static class PopravekNapotniceV3 { }

    internal static class RazveljavitevNapotniceV3 { }

    internal static class DelovniNalogV1 { }

    internal static class PopravekDelovnegaNalogaV1 { }

    internal static class RazveljavitevDelovnegaNalogaV1 { }
}
