using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Definira pomozne funkcije za XML serializacijo objektov.
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// Serializira objekt v XML niz. Uporabi se dejanski tip objekta, zato je korenski element
        /// poimenovan po njem.
        /// </summary>
        public static string Serialize<T>(this T objekt)
        {
            if (objekt == null)
            {
                return null;
            }

            var serializer = new XmlSerializer(objekt.GetType());
            using (var writer = new Utf8StringWriter())
            {
                serializer.Serialize(writer, objekt);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Deserializira XML niz v objekt tipa T.
        /// </summary>
        public static T Deserialize<T>(this string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Preimenuje korenski element XML niza (npr. Institucija v SiNCPInstitution), da ga je
        /// mogoce deserializirati v drug tip z enako imenovanimi elementi.
        /// </summary>
        public static string ReplaceRootElementName(string xml, string staroIme, string novoIme)
        {
            var dokument = XDocument.Parse(xml);
            if (dokument.Root != null && dokument.Root.Name.LocalName == staroIme)
            {
                dokument.Root.Name = dokument.Root.Name.Namespace + novoIme;
            }

            return dokument.ToString();
        }

        /// <summary>
        /// StringWriter, ki v XML glavi navede UTF-8 namesto UTF-16.
        /// </summary>
        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}
