// Stylesheets that the callers load with XslCompiledTransform.Load(typeof(...)) but that have no code in
// this folder: the old referral visualisation (Napotnica, chosen only when NovaVizualizacija is off) and the
// three work-order views. Loading one fails through the caller's existing error path.
namespace TALRITIX.eHealth.IK.Transform
{
    internal static class Napotnica { }

    internal static class DelovniNalogV1 { }

    internal static class PopravekDelovnegaNalogaV1 { }

    internal static class RazveljavitevDelovnegaNalogaV1 { }
}
