#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform {
    using System.Xml.Xsl.Runtime;


    /// <summary>
    /// The view of a work order for cancelling it: the page of DelovniNalogV1 under the title "DELOVNI NALOG (RAZVELJAVITEV)".
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    static internal class RazveljavitevDelovnegaNalogaV1 {

        private static global::System.Type[] ebTypes;

        private static byte[] staticData = StaticDataWriter.Write();

        private static void Execute(XmlQueryRuntime runtime) {
            Root(runtime);
        }

        private static void Root(XmlQueryRuntime runtime) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartRoot();
            DelovniNalogV1.Document(runtime, runtime.ExternalContext.DefaultDataSource, "DELOVNI NALOG (RAZVELJAVITEV)");
            output.WriteEndRoot();
        }
    }
}
