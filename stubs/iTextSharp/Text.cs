// Stand-in for the iTextSharp 5 members of iTextSharp.text that the interaction, contraindication,
// WADA and SLOADO reports of part 004 use and iTextSharp.LGPLv2.Core lacks or names otherwise; each
// hands on to it.
using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

/// <summary>In the global namespace, so that the members are found also where the reports name the
/// iTextSharp types in full, without a using of their namespace.</summary>
public static class ITextSharpTextMembers
{
    /// <summary>iText 5's names of the colour constants.</summary>
    extension(BaseColor)
    {
        public static BaseColor BLACK => BaseColor.Black;

        public static BaseColor WHITE => BaseColor.White;

        public static BaseColor LIGHT_GRAY => BaseColor.LightGray;

        public static BaseColor BLUE => BaseColor.Blue;
    }

    /// <summary>iText 5's name of the line break chunk.</summary>
    extension(Chunk)
    {
        public static Chunk NEWLINE => Chunk.Newline;
    }

    /// <summary>iText 5's alignment constants as the table and paragraph classes carry them.</summary>
    extension(PdfPTable)
    {
        public static int ALIGN_LEFT => Element.ALIGN_LEFT;
    }

    extension(Paragraph)
    {
        public static int ALIGN_CENTER => Element.ALIGN_CENTER;
    }

    /// <summary>iText 5's image from a System.Drawing image (LGPLv2.Core takes SkiaSharp bitmaps):
    /// the image is written in the given format and read back as bytes.</summary>
    extension(Image)
    {
        public static Image GetInstance(System.Drawing.Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, format);
                return Image.GetInstance(stream.ToArray());
            }
        }
    }
}

namespace iTextSharp.text.html.simpleparser
{
    /// <summary>iText 5's name of the simple HTML parser: LGPLv2.Core's HtmlWorker.</summary>
    public static class HTMLWorker
    {
        public static List<IElement> ParseToList(TextReader reader, StyleSheet style) => HtmlWorker.ParseToList(reader, style);
    }
}
