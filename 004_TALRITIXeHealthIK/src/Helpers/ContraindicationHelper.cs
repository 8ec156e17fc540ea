/*
 * Builds an iTextSharp PDF report from a Kontraindikacije analysis, with a KontraindikacijeFilter
 * deciding which patient rows and risk sections are shown. CreateDocument must run first, because
 * it opens the document on memoryStream and attaches the page-number event. AddPatientSummary then
 * writes the title, a status table with a legend and any unknown medications, and a linked list of
 * medication names. AddMedicationReport writes one medication's filtered risk rows and afterwards
 * all of its monographs. The links from the summary resolve only to headers that
 * AddMedicationReport writes for the same Zdravilo code. Risk stages appear as PNG icons from the
 * ki_0 to ki_4 resources, and header bars are painted by GradientBackgroundEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Image = iTextSharp.text.Image;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Helper class for making PDF of Contraindication analysis result.
    /// </summary>
    public class ContraindicationHelper
    {
        /// <summary>
        /// Create document to write the data to.
        /// </summary>
        /// <param name="contraindicationAnalysis">Object of analysis result.</param>
        /// <param name="memoryStream">Memory stream for writing the data to.</param>
        /// <param name="bf">Document font.</param>
        /// <param name="writer">Output parameter to in which PDF writer is set to.</param>
        /// <returns>Documet for adding data.</returns>
        public static Document CreateDocument(Kontraindikacije contraindicationAnalysis, MemoryStream memoryStream, BaseFont bf, out PdfWriter writer)
        {
            // A Document with the library's default page size and margins. PdfWriter.GetInstance
            // binds it to memoryStream, so everything added later is rendered into that stream.
            Document document = new Document();
            writer = PdfWriter.GetInstance(document, memoryStream);
            // The page event is attached before Open so that OnStartPage also fires for the first
            // page and stamps its number there.
            writer.PageEvent = new WriterPageEvent(bf);
            // The document is returned open and nothing here closes it. The caller adds the
            // content and must close the document for the PDF in memoryStream to be complete.
            document.Open();
            // Author, subject and title go into the PDF's document information, not onto a page.
            document.AddAuthor("IK");
            document.AddSubject("Interpretacija kontraindikacij"); 
            document.AddTitle("Poročilo o kontraindikacijah");
            return document;
        }

        /// <summary>
        /// Add patient information to the document.
        /// </summary>
        /// <param name="document">Document to add data to.</param>
        /// <param name="contraindicationAnalysis">Analysis result.</param>
        /// <param name="filter">Analysis filter</param>
        /// <param name="writer">PDF writer.</param>
        /// <param name="bf">Document font.</param>
        public static void AddPatientSummary(Document document, Kontraindikacije contraindicationAnalysis,
            KontraindikacijeFilter filter, PdfWriter writer, BaseFont bf)
        {
            
            // The report title uses bf at size 15. It is centred, and bold is set afterwards
            // through the paragraph's Font property.
            Paragraph title = new Paragraph("Poročilo o kontraindikacijah", new Font(bf, 15));
            title.Alignment = Paragraph.ALIGN_CENTER;
            title.Font.SetStyle(Font.BOLD);
            document.Add(title);
            // The status table, the legend and the unknown-medication list are written here,
            // between the title and the patient block. Their place in the PDF follows this call
            // order.
            AddContraindicationSummary(document, contraindicationAnalysis, writer, bf);
            // A one-column, full-width table whose single cell serves as a header bar. The type 0
            // gradient paints its background, and the text is white so that it shows on that fill.
            PdfPTable table = new PdfPTable(1);
            table.WidthPercentage = 100;
            // InfoZdravila switches the block from a patient view to a listing of all
            // contraindications. It decides both the heading text and whether the four patient
            // rows are written below.
            PdfPCell cell = new PdfPCell(new Paragraph(filter.InfoZdravila ? "Vse kontraindikacije" : "Pacient",
                new Font(bf, 14, Font.BOLD, BaseColor.WHITE)));
            cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cell.PaddingBottom = 6f;
            // Each cell gets its own event object. The event keeps the writer, which it needs to
            // create the shading pattern for that cell's rectangle.
            GradientBackgroundEvent cellEvent = new GradientBackgroundEvent(writer, 0);
            cell.CellEvent = cellEvent;
            cell.Border = (0);
            table.AddCell(cell);
            document.Add(table);
            
            // The label and value rows use a two-column table in a 1:3 width ratio. Cells fill
            // left to right, so each label cell must be followed by its value cell; otherwise a
            // row stays incomplete and the library leaves it out of the output.
            table = new PdfPTable(2);
            table.WidthPercentage = 100;
            table.SetWidths(new int[] { 1, 3 });
            Font textFont = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
            // zdravilaFont is handed to SetZdravilaCell, whose medication names carry internal
            // links. Every other label and value uses textFont.
            Font zdravilaFont = new Font(bf, 12, Font.UNDERLINE, BaseColor.BLUE);
            // The same background colour is set on every label and value cell, so the block reads
            // as one shaded panel.
            BaseColor backgroundColor = new BaseColor(231, 243, 251);
            // The four patient rows are written only outside InfoZdravila mode. In that mode the
            // table starts directly with the Zdravila row.
            if (!filter.InfoZdravila) {

                cell = new PdfPCell(new Phrase("Datum rojstva", textFont));
                cell.Border = (0);
                cell.BackgroundColor = backgroundColor;
                table.AddCell(cell);
                // When DatumRojstvaSpecified is false the value is "/". Otherwise the date prints
                // as dd.MM.yyyy, with day and month zero-padded to two digits and a four-digit
                // year. It is followed by the threshold phrase with the description of
                // StarostStopnja and a closing parenthesis.
                cell = new PdfPCell(new Phrase(filter.DatumRojstvaSpecified ?
                    filter.DatumRojstva.ToString("dd.MM.yyyy") + " (prikazane kontraindikacije stopnje >= " + filter.StarostStopnja.GetDescription() + ")"
                    : "/", textFont));
                cell.Border = (0);
                cell.BackgroundColor = backgroundColor;
                table.AddCell(cell);

                cell = new PdfPCell(new Phrase("Spol", textFont));
                cell.Border = (0);
                cell.BackgroundColor = backgroundColor;
                table.AddCell(cell);
                // Male and female both get the sex threshold appended. Any other Spol value, such
                // as Null, prints "/".
                cell = new PdfPCell(new Phrase(filter.Spol == Model.Enum.S08Spol.Moski ? "moški (prikazane kontraindikacije stopnje >= " + filter.SpolStopnja.GetDescription() + ")"
                    : filter.Spol == Model.Enum.S08Spol.Zenski ? "ženski (prikazane kontraindikacije stopnje >= " + filter.SpolStopnja.GetDescription() + ")" : "/", textFont));
                // This value cell pairs with the Spol label cell above. Only Moski and Zenski get
                // the SpolStopnja description.
                cell.Border = (0);
                cell.BackgroundColor = backgroundColor;
                table.AddCell(cell);

                cell = new PdfPCell(new Phrase("Nosečnost", textFont));
                cell.Border = (0);
                cell.BackgroundColor = backgroundColor;
                table.AddCell(cell);
                cell = new PdfPCell(new Phrase(filter.Nosecnost ? "prikazane kontraindikacije stopnje >= " + filter.NosecnostStopnja.GetDescription() : "/", textFont));
                cell.Border = (0);
                cell.BackgroundColor = backgroundColor;
                table.AddCell(cell);

                cell = new PdfPCell(new Phrase("Dojenje", textFont));
                cell.Border = (0);
                cell.BackgroundColor = backgroundColor;
                table.AddCell(cell);
                cell = new PdfPCell(new Phrase(filter.Dojenje ? "prikazane kontraindikacije stopnje >= " + filter.DojenjeStopnja.GetDescription() : "/", textFont));
                cell.Border = (0);
                cell.BackgroundColor = backgroundColor;
                table.AddCell(cell);
            }

            // The Zdravila row is written in both modes, so the table is never empty.
            cell = new PdfPCell(new Phrase("Zdravila", textFont));
            cell.Border = (0);
            cell.BackgroundColor = backgroundColor;
            table.AddCell(cell);
            
            // SetZdravilaCell returns a cell that holds one linked name per analysed medication.
            // Border and background are set here so that it matches the label cell beside it.
            cell = SetZdravilaCell(zdravilaFont, contraindicationAnalysis);
            cell.Border = (0);
            cell.BackgroundColor = backgroundColor;
            table.AddCell(cell);

            // Two empty cells form a final blank row with the panel background, which pads the
            // bottom of the block. Both are needed to complete the two-column row.
            cell = new PdfPCell(new Phrase(string.Empty, textFont));
            cell.Border = (0);
            cell.BackgroundColor = backgroundColor;
            table.AddCell(cell);

            cell = new PdfPCell(new Phrase(string.Empty, textFont));
            cell.Border = (0);
            cell.BackgroundColor = backgroundColor;
            table.AddCell(cell);

            // The table is added only after every row is filled, so it lands in the document below
            // the header bar added just before.
            document.Add(table);
        }

        /// <summary>
        /// Builds the value cell of the Zdravila row. Each medication name becomes a Chunk whose
        /// local goto points at "Zdravilo_" plus its Zdravilo code. AddMedicationReport puts a
        /// local destination of the same name on that medication's header, so clicking the name
        /// jumps there. A medication that never gets a report has a link with no target, and two
        /// entries with the same code share one link name.
        /// </summary>
        private static PdfPCell SetZdravilaCell(Font textFont, Kontraindikacije contraindicationAnalysis)
        {
            PdfPCell zdravilaCell = new PdfPCell();
            // The names keep the order of KontraindikacijeZdravilo, the same order that numbers
            // the rows of the status table. An empty list yields an empty cell.
            foreach (var item in contraindicationAnalysis.KontraindikacijeZdravilo)
            {
                Chunk chunk = new Chunk(item.Naziv, textFont);
                chunk.SetLocalGoto("Zdravilo_" + item.Zdravilo);
                // AddElement puts the cell into composite mode, where each chunk is laid out as
                // its own added element instead of forming the cell's single phrase.
                zdravilaCell.AddElement(chunk);
            }
            return zdravilaCell;
        }

        /// <summary>
        /// Add report for selected medication contraindication.
        /// </summary>
        /// <param name="document">Document to add data to.</param>
        /// <param name="contraindication">Contraindication for selected medication.</param>
        /// <param name="filter">Analysis filter</param>
        /// <param name="writer">PDF writer.</param>
        /// <param name="bf">Document font.</param>
        public static void AddMedicationReport(Document document, KontraindikacijaZdravilo contraindication,
            KontraindikacijeFilter filter, PdfWriter writer, BaseFont bf)
        {
            // The header for one medication is a full-width single-column table with 10pt of space
            // above it, so consecutive medication reports are visibly separated.
            PdfPTable table = new PdfPTable(1);
            table.WidthPercentage = 100;
            table.SpacingBefore = 10f;

            // SetLocalDestination names this spot "Zdravilo_" plus the Zdravilo code, the target
            // of the links made in SetZdravilaCell. For example, code 123456 gives the destination
            // "Zdravilo_123456". Changing the prefix on only one side breaks the jump.
            Chunk chunk = new Chunk(contraindication.Naziv, new Font(bf, 14, Font.BOLD,
                BaseColor.WHITE)).SetLocalDestination("Zdravilo_" + contraindication.Zdravilo);
            PdfPCell cell = new PdfPCell();
            cell.AddElement(chunk);
            cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cell.PaddingBottom = 6f;    
            // Type 0 gives medication headers the same gradient as the summary headers; monograph
            // headers below use type 1.
            GradientBackgroundEvent cellEvent = new GradientBackgroundEvent(writer, 0);
            cell.CellEvent = cellEvent;
            cell.Border = (0);
            table.AddCell(cell);
            
            // Unlike the other three subheadings, the Starost subheading sits in the header table.
            // It appears when a birth date is given or in InfoZdravila mode, even if the
            // medication has no Starost entries.
            if (filter != null)
            {
                if (filter.DatumRojstvaSpecified || filter.InfoZdravila)
                {
                    cell = new PdfPCell(new Paragraph("Starostne kontraindikacije", new Font(bf, 12, Font.NORMAL,
                        BaseColor.BLACK)));
                    cell.PaddingBottom = 4f;
                    cell.Border = (0);
                    // Subheading cells share this background colour, which differs from the one on
                    // the row cells below them.
                    cell.BackgroundColor = new BaseColor(202, 228, 247);
                    table.AddCell(cell);
                }
            }
            // With a null filter only the medication header is written up to the monograph call,
            // because every subsection below also requires filter to be set.
            document.Add(table);

            // Risk rows use three columns in a 1:6:12 ratio: the stage icon, the medication name
            // and the answer text.
            PdfPTable tableRisk = new PdfPTable(3);
            tableRisk.WidthPercentage = 100;
            tableRisk.SetWidths(new int[] { 1, 6, 12 });
            // Rows are written only when the array is non-empty and the subheading's filter test
            // also holds. The table is added to the document only inside that branch, so an empty
            // category adds no table at all.
            if (contraindication.Starost != null && contraindication.Starost.Length > 0 && filter != null)
            {
                if (filter.DatumRojstvaSpecified || filter.InfoZdravila)
                {
                    // One row per Starost entry. Each row repeats the medication name and shows
                    // the icon for that entry's own Stopnja, not the highest stage that the status
                    // table shows.
                    foreach (var contra in contraindication.Starost)
                    {
                        // SetRiskImage writes the stage's PNG resource into this stream. The
                        // stream is then read back as a System.Drawing image and converted into an
                        // iTextSharp image for the icon cell.
                        MemoryStream riskStream = new MemoryStream();
                        SetRiskImage(riskStream, contra.Stopnja);
                        Image coloredRisk = Image.GetInstance(System.Drawing.Image.FromStream(riskStream), ImageFormat.Png);
                        riskStream.Close();
                        cell = new PdfPCell(coloredRisk);
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(contraindication.Naziv, new Font(bf, 12, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                        // Odgovor is the entry's answer text and goes in the widest column, in a
                        // smaller font than the bold name beside it.
                        cell = new PdfPCell(new Paragraph(contra.Odgovor, new Font(bf, 11, Font.NORMAL,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);

                    }
                    document.Add(tableRisk);
                }
            }

            if (filter != null)
            {
                // The Spol subheading is shown for any Spol value other than Null, or in
                // InfoZdravila mode. Male and female therefore both qualify.
                if (filter.Spol != Model.Enum.S08Spol.Null || filter.InfoZdravila)
                {
                    table = new PdfPTable(1);
                    table.WidthPercentage = 100;
                    // Spacing of only 1pt keeps this subheading close to the previous category's
                    // rows.
                    table.SpacingBefore = 1f;

                    cell = new PdfPCell(new Paragraph("Kontraindikacije spola", new Font(bf, 12, Font.NORMAL,
                        BaseColor.BLACK)));
                    cell.PaddingBottom = 4f;
                    cell.Border = (0);
                    cell.BackgroundColor = new BaseColor(202, 228, 247);
                    table.AddCell(cell);
                    document.Add(table);
                }
            }

            // Each category gets a fresh table. Rows of different categories never share a table,
            // and each category sits under its own subheading.
            tableRisk = new PdfPTable(3);
            tableRisk.WidthPercentage = 100;
            tableRisk.SetWidths(new int[] { 1, 6, 12 });
            // The row layout is the same as for Starost; only the source array and the filter test
            // differ.
            if (contraindication.Spol != null && contraindication.Spol.Length > 0 && filter != null)
            {
                if (filter.Spol != Model.Enum.S08Spol.Null || filter.InfoZdravila)
                {
                    // Each Spol entry gives one row, with the icon for that entry's Stopnja.
                    foreach (var contra in contraindication.Spol)
                    {
                        MemoryStream riskStream = new MemoryStream();
                        SetRiskImage(riskStream, contra.Stopnja);
                        Image coloredRisk = Image.GetInstance(System.Drawing.Image.FromStream(riskStream), ImageFormat.Png);
                        riskStream.Close();
                        cell = new PdfPCell(coloredRisk);
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(contraindication.Naziv, new Font(bf, 12, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(contra.Odgovor, new Font(bf, 11, Font.NORMAL,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);

                    }
                    document.Add(tableRisk);
                }
            }

            if (filter != null)
            {
                if (filter.Dojenje || filter.InfoZdravila)
                {
                    table = new PdfPTable(1);
                    table.WidthPercentage = 100;
                    table.SpacingBefore = 1f;

                    cell = new PdfPCell(new Paragraph("Kontraindikacije dojenja", new Font(bf, 12, Font.NORMAL,
                        BaseColor.BLACK)));
                    cell.PaddingBottom = 4f;
                    cell.Border = (0);
                    cell.BackgroundColor = new BaseColor(202, 228, 247);
                    table.AddCell(cell);
                    document.Add(table);
                }
            }

            tableRisk = new PdfPTable(3);
            tableRisk.WidthPercentage = 100;
            tableRisk.SetWidths(new int[] { 1, 6, 12 });
            // Dojenje rows need both a non-empty array and either the Dojenje flag or
            // InfoZdravila, the same test as its subheading.
            if (contraindication.Dojenje != null && contraindication.Dojenje.Length > 0 && filter != null)
            {
                if (filter.Dojenje || filter.InfoZdravila)
                {
                    foreach (var contra in contraindication.Dojenje)
                    {
                        MemoryStream riskStream = new MemoryStream();
                        SetRiskImage(riskStream, contra.Stopnja);
                        Image coloredRisk = Image.GetInstance(System.Drawing.Image.FromStream(riskStream), ImageFormat.Png);
                        riskStream.Close();
                        cell = new PdfPCell(coloredRisk);
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(contraindication.Naziv, new Font(bf, 12, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(contra.Odgovor, new Font(bf, 11, Font.NORMAL,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                    }
                    document.Add(tableRisk);
                }
            }

            if (filter != null)
            {
                if (filter.Nosecnost || filter.InfoZdravila)
                {
                    table = new PdfPTable(1);
                    table.WidthPercentage = 100;
                    table.SpacingBefore = 1f;

                    cell = new PdfPCell(new Paragraph("Kontraindikacije nosečnosti", new Font(bf, 12, Font.NORMAL,
                        BaseColor.BLACK)));
                    cell.PaddingBottom = 4f;
                    cell.Border = (0);
                    cell.BackgroundColor = new BaseColor(202, 228, 247);
                    table.AddCell(cell);
                    document.Add(table);
                }
            }          

            tableRisk = new PdfPTable(3);
            tableRisk.WidthPercentage = 100;
            tableRisk.SetWidths(new int[] { 1, 6, 12 });
            if (contraindication.Nosecnost != null && contraindication.Nosecnost.Length > 0 && filter != null)
            {
                if (filter.Nosecnost || filter.InfoZdravila)
                {
                    foreach (var contra in contraindication.Nosecnost)
                    {
                        MemoryStream riskStream = new MemoryStream();
                        SetRiskImage(riskStream, contra.Stopnja);
                        Image coloredRisk = Image.GetInstance(System.Drawing.Image.FromStream(riskStream), ImageFormat.Png);
                        riskStream.Close();
                        cell = new PdfPCell(coloredRisk);
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(contraindication.Naziv, new Font(bf, 12, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(contra.Odgovor, new Font(bf, 11, Font.NORMAL,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        tableRisk.AddCell(cell);
                    }
                    document.Add(tableRisk);
                }
            }

            AddMedicationMonograph(document, contraindication, writer, bf);
        }

        /// <summary>
        /// Writes the icon for a stage as a PNG into stream. Kontraindikacija maps to ki_4,
        /// Odsvetovano to ki_3, SkrajnoPrevidno to ki_2, Previdno to ki_1 and Informativno to ki_0,
        /// the same numbering as the labels in AddLegend. A stage outside these five writes nothing
        /// and leaves the stream empty. The caller creates and closes the stream.
        /// </summary>
        private static void SetRiskImage(MemoryStream stream, StopnjaKontraindikacije stopnja)
        {
            if (stopnja == StopnjaKontraindikacije.Kontraindikacija)
            {
                Properties.Resources.ki_4.Save(stream, ImageFormat.Png);
            }
            else if (stopnja == StopnjaKontraindikacije.Odsvetovano)
            {
                Properties.Resources.ki_3.Save(stream, ImageFormat.Png);
            }
            else if (stopnja == StopnjaKontraindikacije.SkrajnoPrevidno)
            {
                Properties.Resources.ki_2.Save(stream, ImageFormat.Png);
            }
            else if (stopnja == StopnjaKontraindikacije.Previdno)
            {
                Properties.Resources.ki_1.Save(stream, ImageFormat.Png);
            }
            else if (stopnja == StopnjaKontraindikacije.Informativno)
            {
                Properties.Resources.ki_0.Save(stream, ImageFormat.Png);
            }
        }


        /// <summary>
        /// Add medication monograph.
        /// </summary>
        /// <param name="document">Document to add data to.</param>
        /// <param name="contraindication">Contraindication for selected medication.</param>
        /// <param name="writer">PDF writer.</param>
        /// <param name="bf">Document font.</param>
        public static void AddMedicationMonograph(Document document, KontraindikacijaZdravilo contraindication,
             PdfWriter writer, BaseFont bf)
        {
            if (contraindication.Starost != null && contraindication.Starost.Length > 0)
            {
                foreach (var contra in contraindication.Starost)
                {
                    // Monograph blocks are narrower than the report: 70 percent wide, left
                    // aligned, with 20pt of space above to separate each block from the one
                    // before.
                    PdfPTable table = new PdfPTable(1);
                    table.WidthPercentage = 70;
                    table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                    table.SpacingBefore = 20f;

                    PdfPCell cell = new PdfPCell(new Paragraph("Starostne kontraindikacije - monografija", new Font(bf, 12, Font.BOLD,
                        BaseColor.WHITE)));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.PaddingBottom = 4f;
                    // Type 1 selects the second colour pair in GradientBackgroundEvent, so
                    // monograph headers look different from the type 0 headers.
                    GradientBackgroundEvent cellEvent = new GradientBackgroundEvent(writer, 1);
                    cell.CellEvent = cellEvent;
                    cell.Border = (0);
                    table.AddCell(cell);

                    document.Add(table);
                    // contra.Monografija is dereferenced without a check, so every entry here
                    // needs a Monografija. Its Stopnja becomes the bold line in the rating list.
                    AddOcenaTveganja(contra.Monografija.Stopnja, bf, document);

                    // Opozorila, Komentar and Opombe are each optional, and a null section is
                    // skipped. A section that is present needs a non-null Odstavki to iterate.
                    if (contra.Monografija.Opozorila != null)
                    {
                        // Section tables use two columns in a 1:25 ratio. The narrow left column
                        // always holds an empty borderless cell, which indents the text.
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        // This empty cell in front of the section title keeps the title aligned
                        // with the paragraphs below it.
                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Opozorila", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        // Each paragraph of the section becomes its own row: an empty indent cell,
                        // then the text with 10pt of left padding.
                        foreach (var paragraph in contra.Monografija.Opozorila.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }

                        document.Add(table);
                    }

                    // Komentar uses the same layout as Opozorila, with its own title and
                    // paragraphs.
                    if (contra.Monografija.Komentar != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Komentar", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Komentar.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }
                        document.Add(table);
                    }

                    // Opombe is the last optional section of a monograph block. The next entry
                    // then starts with its own header table.
                    if (contra.Monografija.Opombe != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Opombe", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Opombe.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }

                        document.Add(table);
                    }
                }
            }

            // Spol monograph blocks repeat the Starost layout; only the header text differs.
            if (contraindication.Spol != null && contraindication.Spol.Length > 0)
            {
                foreach (var contra in contraindication.Spol)
                {
                    PdfPTable table = new PdfPTable(1);
                    table.WidthPercentage = 70;
                    table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                    table.SpacingBefore = 20f;

                    PdfPCell cell = new PdfPCell(new Paragraph("Kontraindikacije spola - monografija", new Font(bf, 12, Font.BOLD,
                        BaseColor.WHITE)));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.PaddingBottom = 4f;
                    GradientBackgroundEvent cellEvent = new GradientBackgroundEvent(writer, 1);
                    cell.CellEvent = cellEvent;
                    cell.Border = (0);
                    table.AddCell(cell);

                    document.Add(table);
                    // The rating list appears directly under each header, before any of the text
                    // sections.
                    AddOcenaTveganja(contra.Monografija.Stopnja, bf, document);

                    if (contra.Monografija.Opozorila != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Opozorila", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Opozorila.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }

                        document.Add(table);
                    }

                    // The Komentar section of a Spol monograph is skipped when null, like the
                    // other sections.
                    if (contra.Monografija.Komentar != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Komentar", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Komentar.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }
                        document.Add(table);
                    }

                    if (contra.Monografija.Opombe != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Opombe", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Opombe.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }

                        document.Add(table);
                    }
                }
            }

            // Dojenje monographs add an extra table between the risk rating and the text sections.
            if (contraindication.Dojenje != null && contraindication.Dojenje.Length > 0)
            {
                foreach (var contra in contraindication.Dojenje)
                {
                    PdfPTable table = new PdfPTable(1);
                    table.WidthPercentage = 70;
                    table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                    table.SpacingBefore = 20f;

                    PdfPCell cell = new PdfPCell(new Paragraph("Kontraindikacije dojenja - monografija", new Font(bf, 12, Font.BOLD,
                        BaseColor.WHITE)));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.PaddingBottom = 4f;
                    GradientBackgroundEvent cellEvent = new GradientBackgroundEvent(writer, 1);
                    cell.CellEvent = cellEvent;
                    cell.Border = (0);
                    table.AddCell(cell);

                    document.Add(table);
                    AddOcenaTveganja(contra.Monografija.Stopnja, bf, document);
                    // The three breastfeeding lists come from this entry's Monografija.
                    // AddDojenjeTveganje accepts null for any of them.
                    AddDojenjeTveganje(contra.Monografija.breastfeedingaaps, contra.Monografija.breastfeedingratings,
                        contra.Monografija.breastfeedingexcreteds, bf, document);

                    if (contra.Monografija.Opozorila != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Opozorila", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Opozorila.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }

                        document.Add(table);
                    }

                    // Komentar for a Dojenje entry follows the breastfeeding table and Opozorila.
                    if (contra.Monografija.Komentar != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Komentar", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Komentar.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }
                        document.Add(table);
                    }

                    if (contra.Monografija.Opombe != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Opombe", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Opombe.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }

                        document.Add(table);
                    }
                }
            }

            if (contraindication.Nosecnost != null && contraindication.Nosecnost.Length > 0)
            {
                foreach (var contra in contraindication.Nosecnost)
                {
                    PdfPTable table = new PdfPTable(1);
                    table.WidthPercentage = 70;
                    table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                    table.SpacingBefore = 20f;

                    PdfPCell cell = new PdfPCell(new Paragraph("Kontraindikacije nosečnosti - monografija", new Font(bf, 12, Font.BOLD,
                        BaseColor.WHITE)));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.PaddingBottom = 4f;
                    GradientBackgroundEvent cellEvent = new GradientBackgroundEvent(writer, 1);
                    cell.CellEvent = cellEvent;
                    cell.Border = (0);
                    table.AddCell(cell);

                    document.Add(table);
                    AddOcenaTveganja(contra.Monografija.Stopnja, bf, document);
                    AddPlacentalTransfer(contra.Monografija.placentaltransfers, bf, document);

                    if (contra.Monografija.Opozorila != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Opozorila", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Opozorila.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }

                        document.Add(table);
                    }

                    if (contra.Monografija.Komentar != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Komentar", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Komentar.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }
                        document.Add(table);
                    }

                    if (contra.Monografija.Opombe != null)
                    {
                        table = new PdfPTable(2);
                        table.WidthPercentage = 70;
                        table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
                        table.SetWidths(new int[] { 1, 25 });
                        table.SpacingBefore = 5f;

                        cell = new PdfPCell();
                        cell.Border = (0);
                        table.AddCell(cell);

                        cell = new PdfPCell(new Paragraph("Opombe", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                        cell.Border = (0);
                        cell.BackgroundColor = new BaseColor(153, 204, 255);
                        table.AddCell(cell);

                        foreach (var paragraph in contra.Monografija.Opombe.Odstavki)
                        {
                            cell = new PdfPCell();
                            cell.Border = (0);
                            table.AddCell(cell);

                            cell = new PdfPCell(new Paragraph(paragraph, new Font(bf, 10, Font.NORMAL,
                            BaseColor.BLACK)));
                            cell.Border = (0);
                            cell.BackgroundColor = new BaseColor(231, 243, 251);
                            cell.PaddingLeft = 10f;
                            table.AddCell(cell);
                        }

                        document.Add(table);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the breastfeeding monograph info to the given document.
        /// </summary>
        /// <param name="breastFeedingAaps">Breastfeeding Aaps.</param>
        /// <param name="breastFeedingRatings">Breastfeeding ratings.</param>
        /// <param name="breastFeedingExcreteds">Breastfeeding excreteds.</param>
        /// <param name="bf">Document font.</param>
        /// <param name="document">Document to add breastfeeding monograph to.</param>
        private static void AddDojenjeTveganje(BreastFeedingAaps breastFeedingAaps, BreastFeedingRatings breastFeedingRatings,
             BreastFeedingExcreteds breastFeedingExcreteds, BaseFont bf, Document document)
        {
            // Four columns: an indent column, then the AAP, rating and excreted lists, in a
            // 1:9:8:8 ratio.
            PdfPTable table = new PdfPTable(4);
            table.WidthPercentage = 70;
            table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
            table.SetWidths(new int[] { 1, 9, 8, 8 });
            table.SpacingBefore = 1f;

            PdfPCell cell = new PdfPCell();
            cell.Border = (0);
            table.AddCell(cell);

            // The three column titles form the header row, together with the empty indent cell
            // before them.
            cell = new PdfPCell(new Paragraph("Breast feeding AAP", new Font(bf, 11, Font.BOLD,
                 BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph("Breast feeding rating", new Font(bf, 11, Font.BOLD,
                 BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph("Breast feeding excreted", new Font(bf, 11, Font.BOLD,
                 BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);

            // The loop runs while any of the three arrays still has an element at i, so the row
            // count equals the longest array; a null wrapper or null array counts as length zero.
            // For example, two AAP entries, three ratings and no excreted values give three rows,
            // and in the row for i = 2 the AAP and excreted cells are empty. If all three are
            // missing, only the header row is written.
            for (int i = 0; (breastFeedingAaps != null && breastFeedingAaps.breastfeedingaap != null && breastFeedingAaps.breastfeedingaap.Length > i)
                || (breastFeedingRatings != null && breastFeedingRatings.breastfeedingrating != null && breastFeedingRatings.breastfeedingrating.Length > i) || 
                (breastFeedingExcreteds != null && breastFeedingExcreteds.breastfeedingexcreted != null && breastFeedingExcreteds.breastfeedingexcreted.Length > i); i++)
            {
                cell = new PdfPCell();
                cell.Border = (0);
                table.AddCell(cell);

                // Each column checks its own array again, because the loop condition only
                // guarantees that one of the three has index i.
                if (breastFeedingAaps != null && breastFeedingAaps.breastfeedingaap != null && breastFeedingAaps.breastfeedingaap.Length > i)
                {
                    // The entry equal to selected is bold. The == operator on strings compares
                    // contents, so text and case must match exactly.
                    cell = new PdfPCell(new Paragraph(breastFeedingAaps.breastfeedingaap[i], new Font(bf, 10,
                    breastFeedingAaps.breastfeedingaap[i] == breastFeedingAaps.selected ? Font.BOLD : Font.NORMAL, 
                    BaseColor.BLACK)));
                }
                else
                {
                    // An empty cell fills the slot when this list is shorter, so the later cells
                    // of the row stay under their own headers.
                    cell = new PdfPCell();
                }
                cell.Border = (0);
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.PaddingLeft = 10f;
                table.AddCell(cell);

                if (breastFeedingRatings != null && breastFeedingRatings.breastfeedingrating != null && breastFeedingRatings.breastfeedingrating.Length > i)
                {
                    // The rating column follows the same rule, bolding the value equal to its own
                    // selected.
                    cell = new PdfPCell(new Paragraph(breastFeedingRatings.breastfeedingrating[i], new Font(bf, 10,
                    breastFeedingRatings.breastfeedingrating[i] == breastFeedingRatings.selected ? Font.BOLD : Font.NORMAL,
                    BaseColor.BLACK)));
                }
                else
                {
                    cell = new PdfPCell();
                }
                cell.Border = (0);
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.PaddingLeft = 10f;
                table.AddCell(cell);

                if (breastFeedingExcreteds != null && breastFeedingExcreteds.breastfeedingexcreted != null && breastFeedingExcreteds.breastfeedingexcreted.Length > i)
                {
                    // The excreted column completes the four-cell row, so the table stays aligned
                    // on every iteration.
                    cell = new PdfPCell(new Paragraph(breastFeedingExcreteds.breastfeedingexcreted[i], new Font(bf, 10,
                    breastFeedingExcreteds.breastfeedingexcreted[i] == breastFeedingExcreteds.selected ? Font.BOLD : Font.NORMAL,
                    BaseColor.BLACK)));
                }
                else
                {
                    cell = new PdfPCell();
                }
                cell.Border = (0);
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.PaddingLeft = 10f;
                table.AddCell(cell);
            }

            // The table is added even when only the header row exists.
            document.Add(table);
        }

        /// <summary>
        /// Adds the placental transfer to the given document.
        /// </summary>
        /// <param name="placentalTransfers">Placental transfer for given medicine.</param>
        /// <param name="bf">Document font.</param>
        /// <param name="document">Document to add breastfeeding monograph to.</param>
        private static void AddPlacentalTransfer(PlacentalTransfers placentalTransfers, BaseFont bf, Document document)
        {
            // This uses the same indented two-column layout as the monograph sections, with 1pt of
            // spacing so it sits close to the rating list above.
            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 70;
            table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
            table.SetWidths(new int[] { 1, 25 });
            table.SpacingBefore = 1f;
            
            PdfPCell cell = new PdfPCell();
            cell.Border = (0);
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph("Placental transfer", new Font(bf, 11, Font.BOLD,
                 BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);

            // A null wrapper, a null array or an empty array leaves only the title row. Otherwise
            // each value gets its own row, with the value equal to selected in bold.
            for (int i = 0; placentalTransfers != null && placentalTransfers.placentaltransfer != null && placentalTransfers.placentaltransfer.Length > i; i++)
            {
                cell = new PdfPCell();
                cell.Border = (0);
                table.AddCell(cell);

                cell = new PdfPCell(new Paragraph(placentalTransfers.placentaltransfer[i], new Font(bf, 10,
                placentalTransfers.placentaltransfer[i] == placentalTransfers.selected ? Font.BOLD : Font.NORMAL,
                    BaseColor.BLACK)));
                cell.Border = (0);
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.PaddingLeft = 10f;
                table.AddCell(cell);
            }

            document.Add(table);
        }

        /// <summary>
        /// Adds the risk rating to the given monograph document.
        /// </summary>
        /// <param name="stopnja">Monograph risk rating.</param>
        /// <param name="bf">Document font.</param>
        /// <param name="document">Document to add breastfeeding monograph to.</param>
        private static void AddOcenaTveganja(StopnjaKontraindikacije stopnja, BaseFont bf, Document document)
        {
            // Lists all five stages in a fixed order from Kontraindikacija down to Informativno,
            // so the whole scale is visible. Only the line equal to stopnja is bold; a stopnja
            // outside these five leaves every line in normal weight.
            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 70;
            table.HorizontalAlignment = PdfPTable.ALIGN_LEFT;
            table.SetWidths(new int[] { 1, 25 });
            table.SpacingBefore = 1f;

            // Each row is an empty indent cell plus a text cell, giving six rows: the title and
            // the five stages.
            PdfPCell cell = new PdfPCell();
            cell.Border = (0);
            table.AddCell(cell);
            
            cell = new PdfPCell(new Paragraph("Ocena tveganja", new Font(bf, 11, Font.BOLD,
                 BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);

            cell = new PdfPCell();
            cell.Border = (0);
            table.AddCell(cell);

            // Stage names come from GetDescription on each enum member, the same text used in the
            // legend.
            cell = new PdfPCell(new Paragraph(StopnjaKontraindikacije.Kontraindikacija.GetDescription(), new Font(bf, 10,
                stopnja == StopnjaKontraindikacije.Kontraindikacija ? Font.BOLD : Font.NORMAL,
                BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);

            cell = new PdfPCell();
            cell.Border = (0);
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(StopnjaKontraindikacije.Odsvetovano.GetDescription(), new Font(bf, 10,
                stopnja == StopnjaKontraindikacije.Odsvetovano ? Font.BOLD : Font.NORMAL,
                BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);

            cell = new PdfPCell();
            cell.Border = (0);
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(StopnjaKontraindikacije.SkrajnoPrevidno.GetDescription(), new Font(bf, 10,
                stopnja == StopnjaKontraindikacije.SkrajnoPrevidno ? Font.BOLD : Font.NORMAL,
                BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            
            cell = new PdfPCell();
            cell.Border = (0);
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(StopnjaKontraindikacije.Previdno.GetDescription(), new Font(bf, 10,
                stopnja == StopnjaKontraindikacije.Previdno ? Font.BOLD : Font.NORMAL,
                BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            
            cell = new PdfPCell();
            cell.Border = (0);
            table.AddCell(cell);

            // Informativno is the last line of the scale; its row completes the table before it is
            // added.
            cell = new PdfPCell(new Paragraph(StopnjaKontraindikacije.Informativno.GetDescription(), new Font(bf, 10,
                stopnja == StopnjaKontraindikacije.Informativno ? Font.BOLD : Font.NORMAL,
                BaseColor.BLACK)));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);

            document.Add(table);
        }

        /// <summary>
        /// Adds general contraindication report to the given document.
        /// </summary>
        /// <param name="document">Document to add data to.</param>
        /// <param name="contraindicationAnalysis">Contraindication analysis.</param>
        /// <param name="writer">PDF writer.</param>
        /// <param name="bf">Document font.</param>
        private static void AddContraindicationSummary(Document document, Kontraindikacije contraindicationAnalysis, PdfWriter writer, BaseFont bf)
        {
            string[] headerString = new string[] { "Št.", "Šifra", "Naziv", "Starost status", "Spol status",
                    "Nosečnost status", "Dojenje status" };
            PdfPTable table = new PdfPTable(7);
            table.WidthPercentage = 100;
            table.SpacingBefore = 20f;
            // The relative widths 4, 10, 25, 12, 12, 12 and 12 add up to 95, so the Naziv column,
            // for example, gets 25/95 of the table width.
            table.SetWidths(new int[] { 4, 10, 25, 12, 12, 12, 12 });
            Font headerFont = new Font(bf, 13, Font.BOLD, BaseColor.WHITE);
            for (int i = 0; i < headerString.Length; i++)
            {
                PdfPCell cell = new PdfPCell(new Phrase(headerString[i], headerFont));
                // Each header cell gets its own type 0 gradient event, which paints that cell's
                // own rectangle.
                GradientBackgroundEvent cellEvent = new GradientBackgroundEvent(writer, 0);
                cell.CellEvent = cellEvent;
                cell.Border = (0);
                // Indices 3 to 6 are the status columns, whose icons are also centred in
                // AddContraindicationToSummary.
                if (i >= 3)
                {
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                }
                table.AddCell(cell);
            }

            // Row numbers start at 1 and follow the order of KontraindikacijeZdravilo.
            int counter = 1;
            foreach (var kontraindikacija in contraindicationAnalysis.KontraindikacijeZdravilo)
            {
                AddContraindicationToSummary(table, kontraindikacija, counter, bf);
                counter++;
            }
            document.Add(table);
            // The legend and unknown medications follow the table, so in the PDF they come before
            // the patient block that AddPatientSummary adds after this call.
            AddLegend(document, bf);
            AddUnknownMedications(document, contraindicationAnalysis.NeznanaZdravila);
        }

        /// <summary>
        /// Adds the risk colors legends to the given document.
        /// </summary>
        /// <param name="document">Document to add data to.</param>
        /// <param name="bf">Document font.</param>
        private static void AddLegend(Document document, BaseFont bf)
        {
            // Five equal columns. The first row holds the icons ki_4 to ki_0 and the second the
            // matching labels, so a stage's icon and label share a column.
            PdfPTable table = new PdfPTable(5);
            table.SpacingBefore = 5f;
            table.SpacingAfter = 20f;
            table.WidthPercentage = 70;
            table.SetWidths(new int[] { 1, 1, 1, 1, 1 });

            // Each icon goes through its own MemoryStream: the resource is saved as PNG, loaded
            // back as a System.Drawing image and converted by iTextSharp.
            MemoryStream stream = new MemoryStream();
            Properties.Resources.ki_4.Save(stream, ImageFormat.Png);
            Image colored4 = Image.GetInstance(System.Drawing.Image.FromStream(stream), ImageFormat.Png);
            stream.Close();
            // Both the image and its cell are centred so the icon sits in the middle of its
            // column, above its label.
            colored4.Alignment = Image.ALIGN_CENTER;
            PdfPCell cell = new PdfPCell(colored4);
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            stream = new MemoryStream();
            Properties.Resources.ki_3.Save(stream, ImageFormat.Png);
            Image colored3 = Image.GetInstance(System.Drawing.Image.FromStream(stream), ImageFormat.Png);
            colored3.Alignment = Image.ALIGN_CENTER;
            stream.Close();
            cell = new PdfPCell(colored3);
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            stream = new MemoryStream();
            Properties.Resources.ki_2.Save(stream, ImageFormat.Png);
            Image colored2 = Image.GetInstance(System.Drawing.Image.FromStream(stream), ImageFormat.Png);
            colored2.Alignment = Image.ALIGN_CENTER;
            stream.Close();
            cell = new PdfPCell(colored2);
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            stream = new MemoryStream();
            Properties.Resources.ki_1.Save(stream, ImageFormat.Png);
            Image colored1 = Image.GetInstance(System.Drawing.Image.FromStream(stream), ImageFormat.Png);
            colored1.Alignment = Image.ALIGN_CENTER;
            stream.Close();
            cell = new PdfPCell(colored1);
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            stream = new MemoryStream();
            Properties.Resources.ki_0.Save(stream, ImageFormat.Png);
            Image colored0 = Image.GetInstance(System.Drawing.Image.FromStream(stream), ImageFormat.Png);
            colored0.Alignment = Image.ALIGN_CENTER;
            stream.Close();
            cell = new PdfPCell(colored0);
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            // The label numbers 4 to 0 follow the resource names ki_4 to ki_0 that SetRiskImage
            // uses for the same stages. All five labels share this bold font.
            Font font = new Font(bf, 10, Font.BOLD, BaseColor.BLACK);
            cell = new PdfPCell(new Phrase("4 - " + StopnjaKontraindikacije.Kontraindikacija.GetDescription(), font));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            cell = new PdfPCell(new Phrase("3 - " + StopnjaKontraindikacije.Odsvetovano.GetDescription(), font));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            cell = new PdfPCell(new Phrase("2 - " + StopnjaKontraindikacije.SkrajnoPrevidno.GetDescription(), font));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            cell = new PdfPCell(new Phrase("1 - " + StopnjaKontraindikacije.Previdno.GetDescription(), font));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            cell = new PdfPCell(new Phrase("0 - " + StopnjaKontraindikacije.Informativno.GetDescription(), font));
            cell.Border = (0);
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);
            // The 20pt of spacing after the legend separates it from whatever follows.
            document.Add(table);
        }

        /// <summary>
        /// Adds contraindication report to the given document.
        /// </summary>
        /// <param name="table">PDF table to fill with data.</param>
        /// <param name="kontraindikacija">Zdravilo kontraindikacija.</param>
        /// <param name="counter">Contraidnication counter</param>
        /// <param name="bf">Document font.</param>
        private static void AddContraindicationToSummary(PdfPTable table, KontraindikacijaZdravilo kontraindikacija, int counter, BaseFont bf)
        {
            // Adds exactly seven cells, one full row of the status table. Adding more or fewer
            // would shift every later row across the columns.
            Font font = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
            // counter is supplied by AddContraindicationSummary and shows as the row number.
            PdfPCell cell = new PdfPCell(new Phrase(counter.ToString(), font));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = (0);
            table.AddCell(cell);

            // The Šifra column shows the Zdravilo code, the same value used in the link and
            // destination names.
            cell = new PdfPCell(new Phrase(kontraindikacija.Zdravilo, font));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = (0);
            table.AddCell(cell);

            cell = new PdfPCell(new Phrase(kontraindikacija.Naziv, font));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = (0);
            table.AddCell(cell);

            // A null or empty category array prints "-". A non-empty array shows the icon of its highest
            // stage, taken from GetStopnjaTveganja, which needs at least one element. Status
            // columns follow the header order: age, sex, pregnancy, breastfeeding.
            if (kontraindikacija.Starost != null && kontraindikacija.Starost.Length > 0)
            {
                // The icon shows the highest stage among the Starost entries, while
                // AddMedicationReport shows one icon per entry.
                MemoryStream riskStream = new MemoryStream();
                SetRiskImage(riskStream, GetStopnjaTveganja(kontraindikacija.Starost));
                Image coloredRisk = Image.GetInstance(System.Drawing.Image.FromStream(riskStream), ImageFormat.Png);
                riskStream.Close();
                cell = new PdfPCell(coloredRisk);
            }
            else {
                cell = new PdfPCell(new Phrase("-", font));
            }
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = (0);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            // The Spol status column uses the same rule as Starost.
            if (kontraindikacija.Spol != null && kontraindikacija.Spol.Length > 0)
            {
                MemoryStream riskStream = new MemoryStream();
                SetRiskImage(riskStream, GetStopnjaTveganja(kontraindikacija.Spol));
                Image coloredRisk = Image.GetInstance(System.Drawing.Image.FromStream(riskStream), ImageFormat.Png);
                riskStream.Close();
                cell = new PdfPCell(coloredRisk);
            }
            else {
                cell = new PdfPCell(new Phrase("-", font));
            }
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = (0);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            if (kontraindikacija.Nosecnost != null && kontraindikacija.Nosecnost.Length > 0)
            {
                MemoryStream riskStream = new MemoryStream();
                SetRiskImage(riskStream, GetStopnjaTveganja(kontraindikacija.Nosecnost));
                Image coloredRisk = Image.GetInstance(System.Drawing.Image.FromStream(riskStream), ImageFormat.Png);
                riskStream.Close();
                cell = new PdfPCell(coloredRisk);
            }
            else {
                cell = new PdfPCell(new Phrase("-", font));
            }
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = (0);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            // Dojenje fills the seventh and last column, which completes the row.
            if (kontraindikacija.Dojenje != null && kontraindikacija.Dojenje.Length > 0)
            {
                MemoryStream riskStream = new MemoryStream();
                SetRiskImage(riskStream, GetStopnjaTveganja(kontraindikacija.Dojenje));
                Image coloredRisk = Image.GetInstance(System.Drawing.Image.FromStream(riskStream), ImageFormat.Png);
                riskStream.Close();
                cell = new PdfPCell(coloredRisk);
            }
            else {
                cell = new PdfPCell(new Phrase("-", font));
            }
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = (0);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);
        }

        /// <summary>
        /// Gets the risk status of the given contraindication(s).
        /// </summary>
        /// <param name="podatki">Risk status.</param>
        /// <returns>The selected risk status.</returns>
        private static StopnjaKontraindikacije GetStopnjaTveganja(KontraindikacijaPodatki[] podatki)
        {
            // Enumerable.Max compares the enum's underlying numeric values. Which stage counts as
            // highest therefore depends on how StopnjaKontraindikacije numbers its members, not on
            // the branch order in SetRiskImage.
            return podatki.Select(p => p.Stopnja).Max();
        }

        /// <summary>
        /// Adds the unknown medications to the given document.
        /// </summary>
        /// <param name="document">Document to add data to.</param>
        /// <param name="unknownMedications">Unknown medications.</param>
        private static void AddUnknownMedications(Document document, ICollection<Zdravilo> unknownMedications)
        {
            // A null or empty collection adds nothing, not even the heading.
            if (unknownMedications != null && unknownMedications.Count > 0)
            {
                // A separate BaseFont is created here from the built-in Times-Roman font with the
                // Cp1250 encoding. It is used only for the heading; the medication lines below are
                // Phrases without a font, so they use the library's default font.
                BaseFont bf = BaseFont.CreateFont("Times-Roman", "Cp1250", BaseFont.EMBEDDED);
                Paragraph nazivi = new Paragraph("Neznana zdravila:", new Font(bf, 12));
                nazivi.Font.SetStyle(Font.BOLD);
                nazivi.SpacingAfter = 0;
                document.Add(nazivi);
                foreach (var zdravilo in unknownMedications)
                {
                    // Each unknown medication prints as NacionalnaSifra, a space and
                    // PoimenovanjeZdravila, followed by a line break.
                    document.Add(new Phrase(zdravilo.NacionalnaSifra + " " + zdravilo.PoimenovanjeZdravila));
                    document.Add(Chunk.NEWLINE);
                }
                // An extra line break after the list separates it from the following content.
                document.Add(Chunk.NEWLINE);
            }

        }

        /// <summary>
        /// Writer page event class for dealing with page events(header, footer, ...).
        /// </summary>
        public class WriterPageEvent : iTextSharp.text.pdf.IPdfPageEvent
        {
            
            /// <summary>
            /// This font is used for the page number stamp; CreateDocument passes in the caller's
            /// bf.
            /// </summary>
            private BaseFont _bf;
            public WriterPageEvent(BaseFont bf)
            {
                _bf = bf;
            }
            /// <summary>
            /// The remaining handlers are required by IPdfPageEvent and do nothing.
            /// </summary>
            public void OnChapter(PdfWriter writer, Document document, float paragraphPosition, Paragraph title)
            {
            }

            public void OnChapterEnd(PdfWriter writer, Document document, float paragraphPosition)
            {
            }

            public void OnCloseDocument(PdfWriter writer, Document document)
            {
            }

            public void OnEndPage(PdfWriter writer, Document document)
            {
            }

            public void OnGenericTag(PdfWriter writer, Document document, Rectangle rect, string text)
            {
            }

            public void OnOpenDocument(PdfWriter writer, Document document)
            {
            }

            public void OnParagraph(PdfWriter writer, Document document, float paragraphPosition)
            {
            }

            public void OnParagraphEnd(PdfWriter writer, Document document, float paragraphPosition)
            {
            }

            public void OnSection(PdfWriter writer, Document document, float paragraphPosition, int depth, Paragraph title)
            {
            }

            public void OnSectionEnd(PdfWriter writer, Document document, float paragraphPosition)
            {
            }

            /// <summary>
            /// Runs as each new page begins. It adds "Stran " with the current page number, for
            /// example "Stran 3" on the third page, as the first content in the normal text flow,
            /// so it takes up space above the body of that page.
            /// </summary>
            public void OnStartPage(PdfWriter writer, Document document)
            {
                Chunk c = new Chunk("Stran " + writer.PageNumber, new Font(_bf, 12));
                document.Add(c);
            }
        }  

        /// <summary>
        /// Gradient background event class to create gradient background in an PDF.
        /// </summary>
        private class GradientBackgroundEvent : iTextSharp.text.pdf.IPdfPCellEvent
        {

            /// <summary>
            /// The writer is needed to create the shading pattern, which belongs to the PDF being
            /// written.
            /// </summary>
            private PdfWriter w;
            /// <summary>
            /// Selects the colour pair: 0 for the summary and medication headers, any other value
            /// for the second pair used by the monograph headers.
            /// </summary>
            private int type = 0;
            public GradientBackgroundEvent(PdfWriter w, int type)
            {
                this.w = w;
                this.type = type;
            }
            /// <summary>
            /// iTextSharp calls this while laying out the cell. SimpleAxial runs from the
            /// bottom-left to the top-left corner of the cell, so the shading changes only
            /// vertically, from the first colour at the bottom to the second at the top.
            /// </summary>
            public void CellLayout(PdfPCell cell, Rectangle position, PdfContentByte[] canvases)
            {
                ShadingColor myColor = new ShadingColor(new PdfShadingPattern(PdfShading.SimpleAxial(w, position.Left, position.Bottom,
                        position.Left, position.Top, type == 0 ? new BaseColor(93, 126, 160) :
                        new BaseColor(70, 95, 110), type == 0 ? new BaseColor(150, 200, 249) : new BaseColor(107, 138, 160))));
                // The rectangle is drawn on the background canvas, which lies beneath the cell's
                // text.
                PdfContentByte canvas = canvases[PdfPTable.BACKGROUNDCANVAS];
                // Setting the shading as the rectangle's background colour makes canvas.Rectangle
                // fill the whole cell area with the gradient.
                position.BackgroundColor = myColor;
                canvas.Rectangle(position);
            }
        }
    }
}
