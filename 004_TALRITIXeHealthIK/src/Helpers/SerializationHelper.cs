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
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }

            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Serializira objekt z zamenjanimi XML atributi. Serializer se hrani po kljucu zamenjav,
        /// ker vsak XmlSerializer z zamenjavami ustvari nov sklop.
        /// </summary>
        internal static string Serialize<T>(T objekt, Model.Helpers.XmlAttributeOverridesHelper overrides)
        {
            if (objekt == null)
            {
                return null;
            }

            if (overrides == null)
            {
                return Serialize(objekt);
            }

            using (var writer = new Utf8StringWriter())
            {
                GetSerializer(objekt.GetType(), overrides).Serialize(writer, objekt);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Deserializira XML niz v objekt tipa T z zamenjanimi XML atributi.
        /// </summary>
        internal static T Deserialize<T>(string xml, Model.Helpers.XmlAttributeOverridesHelper overrides)
        {
            if (overrides == null)
            {
                return Deserialize<T>(xml);
            }

            using (var reader = new StringReader(xml))
            {
                return (T)GetSerializer(typeof(T), overrides).Deserialize(reader);
            }
        }

        private static readonly System.Collections.Generic.Dictionary<string, XmlSerializer> serializers = new System.Collections.Generic.Dictionary<string, XmlSerializer>();

        private static XmlSerializer GetSerializer(System.Type type, Model.Helpers.XmlAttributeOverridesHelper overrides)
        {
            string key = type.FullName + "\n" + overrides.GetXmlSerializerKey();
            lock (serializers)
            {
                XmlSerializer serializer;
                if (!serializers.TryGetValue(key, out serializer))
                {
                    serializer = new XmlSerializer(type, overrides.GetXmlAttributeOverrides());
                    serializers[key] = serializer;
                }
                return serializer;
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
