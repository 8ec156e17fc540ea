using System.IO;
using System.Text;
using System.Xml;

namespace TALRITIX.eHealth.IK.Transform
{
    /// <summary>
    /// Writes the staticData table that XslCompiledTransform.Load(Type) reads from a compiled stylesheet
    /// class, in the format System.Xml reads it: format version 0, the output settings of an HTML
    /// stylesheet, and the names that runtime.GetAtomizedName(n) returns. The stylesheets of this folder
    /// use no whitespace rules, prefix mappings, filters, types, collations, globals or extension objects
    /// of their own, so those tables are written empty.
    /// </summary>
    internal static class StaticDataWriter
    {
        internal static byte[] Write(params string[] names)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write((byte)0);              // format version
                WriteHtmlOutputSettings(writer);
                writer.Write(0);                    // whitespace rules
                writer.Write(names.Length);
                foreach (var name in names)
                {
                    writer.Write(name);
                }
                writer.Write(0);                    // prefix mappings
                writer.Write(0);                    // filters
                writer.Write(0);                    // types
                writer.Write(0);                    // collations
                writer.Write(0);                    // global names
                writer.Write(0);                    // early-bound extension objects
            }
            return stream.ToArray();
        }

        /// <summary>
        /// The settings of &lt;xsl:output method="html"/&gt;: UTF-8, newlines entitized as "\n", indented by
        /// two spaces, media type text/html.
        /// </summary>
        private static void WriteHtmlOutputSettings(BinaryWriter writer)
        {
            writer.Write(Encoding.UTF8.CodePage);
            writer.Write(false);                    // OmitXmlDeclaration
            writer.Write((sbyte)NewLineHandling.Entitize);
            WriteOptionalString(writer, "\n");      // NewLineChars
            writer.Write((sbyte)1);                 // Indent: yes
            WriteOptionalString(writer, "  ");      // IndentChars
            writer.Write(false);                    // NewLineOnAttributes
            writer.Write(false);                    // CloseOutput
            writer.Write((sbyte)ConformanceLevel.Auto);
            writer.Write(true);                     // CheckCharacters
            writer.Write((sbyte)XmlOutputMethod.Html);
            writer.Write(0);                        // cdata-section-elements
            writer.Write(true);                     // merge CDATA sections
            WriteOptionalString(writer, "text/html");
            WriteOptionalString(writer, null);      // doctype-system
            WriteOptionalString(writer, null);      // doctype-public
            writer.Write((sbyte)0);                 // standalone: omitted
            writer.Write(true);                     // automatic XML declaration
            writer.Write(true);                     // read-only
        }

        private static void WriteOptionalString(BinaryWriter writer, string value)
        {
            writer.Write(value != null);
            if (value != null)
            {
                writer.Write(value);
            }
        }
    }
}
