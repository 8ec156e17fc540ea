// Stand-in for the iTextSharp 5 members of iTextSharp.text.pdf that iTextSharp.LGPLv2.Core (the
// served successor, used for everything else) lacks or names otherwise; each hands on to it.
using System.IO;
using System.Reflection;

namespace iTextSharp.text.pdf
{
    public static class PdfMembers
    {
        /// <summary>iText 5's names of the signature filter and sub-filter.</summary>
        extension(PdfName)
        {
            public static PdfName ADOBE_PPKLITE => PdfName.AdobePpklite;

            public static PdfName ETSI_CADES_DETACHED => PdfName.EtsiCadesDetached;
        }

        /// <summary>The stream the stamper writes the signed document to (LGPLv2.Core keeps it internal).</summary>
        extension(PdfSignatureAppearance appearance)
        {
            public Stream Originalout => (Stream)typeof(PdfSignatureAppearance)
                .GetProperty("Originalout", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .GetValue(appearance);
        }

        /// <summary>Whether a signature field, signed or blank, of that name is in the form.</summary>
        public static bool DoesSignatureFieldExist(this AcroFields fields, string name)
        {
            return fields.GetBlankSignatureNames().Contains(name) || fields.GetSignatureNames().Contains(name);
        }
    }
}
