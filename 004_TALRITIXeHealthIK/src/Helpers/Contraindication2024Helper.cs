/*
 * Builds a PDF contraindication report with iTextSharp from a Kontraindikacije2024 analysis and a
 * Kontraindikacije2024Filter. CreateDocument must run first, because it opens the Document and
 * attaches the page-number event; every Add method only appends to that open document, so the
 * output order is the call order. AddPatientSummary writes the title, the per-drug overview table
 * with its legend and unknown drugs, and the patient block. AddMedicationReport then appends one
 * drug's status blocks and, through AddMedicationMonograph, its detailed sections. Each of the
 * four checks (age, sex, pregnancy, breastfeeding) appears only when the drug has data for it and
 * the filter enables it; Preverjeno then chooses between a risk image from SetRiskImage and a "?"
 * placeholder. Two nested event classes draw the page label and the gradient behind heading cells.
 */
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Interakcije;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Properties;
using Image = iTextSharp.text.Image;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Holds no state of its own; every static method writes into the Document or table it is
    /// handed, and the two nested classes carry only what they receive in their constructors.
    /// </summary>
    public class Contraindication2024Helper
    {
        /// <summary>
        /// Binds a new Document to memoryStream, attaches the page event, opens the document and
        /// sets its metadata. The writer is handed back through the out parameter because the Add
        /// methods need it to build gradient cell events.
        /// </summary>
        public static Document CreateDocument(Kontraindikacije2024 contraindicationAnalysis, MemoryStream memoryStream, BaseFont bf, out PdfWriter writer)
        {
            // A parameterless Document uses iText's default page size and margins; WriterPageEvent
            // reads these to place the page label.
            var document = new Document();
            // GetInstance ties the writer to the stream, so the PDF bytes are written into
            // memoryStream as the document is built.
            writer = PdfWriter.GetInstance(document, memoryStream);
            // The page event is assigned before Open so that it is in place for the first page.
            writer.PageEvent = new WriterPageEvent(bf);
            document.Open();
            // Author, subject and title go into the PDF's document information. The title is the
            // same text as the visible heading that AddPatientSummary writes.
            document.AddAuthor("IK");
            document.AddSubject("Interpretacija kontraindikacij");
            document.AddTitle("Poročilo o kontraindikacijah");

            return document;
        }

        /// <summary>
        /// Writes the front of the report in a fixed order: a centred title, then the drug overview
        /// through AddContraindicationSummary, then the "Pacient" block. The patient block shows,
        /// for each check, the patient value together with a note on which severities are listed,
        /// or "/" when the check is off. A null filter turns every value cell into "/", though each
        /// label row is still written.
        /// </summary>
        public static void AddPatientSummary(Document document, Kontraindikacije2024 contraindicationAnalysis, Kontraindikacije2024Filter filter,
            PdfWriter writer, BaseFont bf)
        {
            // Size 15 comes from the font constructor. Bold is applied afterwards through SetStyle
            // on the paragraph's own font, and the paragraph is centred before it is added.
            var title = new Paragraph("Poročilo o kontraindikacijah", new Font(bf, 15));
            title.Alignment = Element.ALIGN_CENTER;
            title.Font.SetStyle(Font.BOLD);
            document.Add(title);

            // The overview table is written before the patient block, so it sits directly under
            // the title.
            AddContraindicationSummary(document, contraindicationAnalysis, filter, writer, bf);

            #region PATIENT

            // One-column, full-width table used only as a banner. White bold text sits on a
            // gradient that the cell event paints.
            PdfPTable table = new PdfPTable(1);
            table.WidthPercentage = 100;
            PdfPCell cell = new PdfPCell(new Paragraph("Pacient", new Font(bf, 14, (int)Font.BOLD, BaseColor.WHITE)));
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.PaddingBottom = 6;
            // Type 0 selects the first colour pair in GradientBackgroundEvent, the same pair the
            // overview header cells use; monograph banners pass 1.
            GradientBackgroundEvent gbgHeading = new GradientBackgroundEvent(writer, 0);
            cell.CellEvent = gbgHeading;
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            document.Add(table);

            // Two columns in ratio 1:3, labels on the left and values on the right. Cells fill the
            // table row by row, so every label must be followed by exactly one value cell, or each
            // later row shifts by one column.
            table = new PdfPTable(2);
            table.WidthPercentage = 100;
            table.SetWidths(new[] { 1, 3 });
            // Three shared styles for the block: a plain font for labels and values, an underlined
            // font for the drug links, and one fill for every cell.
            var blackFont = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);
            var blueFont = new Font(bf, 12, Font.UNDERLINE, BaseColor.BLUE);
            var fillColor = new BaseColor(231, 243, 251);

            cell = new PdfPCell(new Phrase("Datum rojstva", blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);
            // Builds the age suffix. When StarostStopnja is NiPodatka the text says all levels are
            // shown; any other level is named through GetDescription inside " (prikazane
            // kontraindikacije stopnje >= … )". With a null filter the "all levels" text is built
            // but never shown, because the value cell below prints "/".
            var detailSelektor = filter != null && filter.StarostStopnja != Kontraindikacije2024KontraindikacijaStopnja.NiPodatka
                            ? " (prikazane kontraindikacije stopnje >= " + filter.StarostStopnja.GetDescription() + ")"
                            : " (prikazane vse stopnje kontraindikacij)";
            // The birth date, formatted as dd.MM.yyyy with the suffix appended, appears only when
            // the filter exists, DatumRojstvaSpecified is true and VkljuciStarost is true;
            // otherwise the cell shows "/". The age column and the age sections use the same three
            // conditions, so what this row shows matches them.
            cell = new PdfPCell(new Phrase(filter != null && filter.DatumRojstvaSpecified && filter.VkljuciStarost
                ? filter.DatumRojstva.ToString("dd.MM.yyyy")
                  + detailSelektor
                : "/", blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);
            cell = new PdfPCell(new Phrase("Spol", blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);
            // detailSelektor is reused from row to row, so each row must recompute it from its own
            // level field (here SpolStopnja) before building its value cell.
            detailSelektor = filter != null && filter.SpolStopnja != Kontraindikacije2024KontraindikacijaStopnja.NiPodatka
                            ? " (prikazane kontraindikacije stopnje >= " + filter.SpolStopnja.GetDescription() + ")"
                            : " (prikazane vse stopnje kontraindikacij)";
            // Only Moski or Zenski together with VkljuciSpol produce text ("moški" or "ženski"
            // plus the suffix). Any other Spol value, including Null, or VkljuciSpol false, falls
            // through to "/".
            cell = new PdfPCell(new Phrase(filter != null && filter.Spol == S08Spol.Moski && filter.VkljuciSpol
                ? "moški" + detailSelektor
                : filter != null && filter.Spol == S08Spol.Zenski && filter.VkljuciSpol
                ? "ženski" + detailSelektor
                : "/", blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);
            cell = new PdfPCell(new Phrase("Nosečnost", blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);
            // The pregnancy and breastfeeding notes have no leading space and no parentheses,
            // because they make up the whole value text instead of being appended to a date or a
            // sex.
            detailSelektor = filter != null && filter.NosecnostStopnja != Kontraindikacije2024KontraindikacijaStopnja.NiPodatka
                            ? "prikazane kontraindikacije stopnje >= " + filter.NosecnostStopnja.GetDescription()
                            : "prikazane vse stopnje kontraindikacij";
            cell = new PdfPCell(new Phrase(filter != null && filter.Nosecnost
                ? detailSelektor
                : "/", blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);
            cell = new PdfPCell(new Phrase("Dojenje", blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);
            detailSelektor = filter != null && filter.DojenjeStopnja != Kontraindikacije2024KontraindikacijaStopnja.NiPodatka
                            ? "prikazane kontraindikacije stopnje >= " + filter.DojenjeStopnja.GetDescription()
                            : "prikazane vse stopnje kontraindikacij";
            cell = new PdfPCell(new Phrase(filter != null && filter.Dojenje
                ? detailSelektor
                : "/", blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);

            cell = new PdfPCell(new Phrase("Zdravila", blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);
            // The value cell holds one link per analysed drug. SetZdravilaCell returns a cell even
            // when the drug list is null, so the label/value pair stays complete.
            cell = SetZdravilaCell(blueFont, contraindicationAnalysis);
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);

            // A final empty label/value pair adds a blank bottom row in the same fill before the
            // table is added.
            cell = new PdfPCell(new Phrase(string.Empty, blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);
            cell = new PdfPCell(new Phrase(string.Empty, blackFont));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = fillColor;
            table.AddCell(cell);

            document.Add(table);

            #endregion PATIENT
        }

        /// <summary>
        /// Builds the value cell of the "Zdravila" row. Each drug becomes an "id name" chunk whose
        /// local goto targets "Zdravilo_" + ZdraviloId, the name AddMedicationReport gives that
        /// drug's banner. A null list returns an empty cell; drugs that share an id target the same
        /// name.
        /// </summary>
        private static PdfPCell SetZdravilaCell(Font textFont, Kontraindikacije2024 contraindicationAnalysis)
        {
            var cell = new PdfPCell();

            if (contraindicationAnalysis.KontraindikacijeZdravilo != null)
            {
                foreach (var contraindication in contraindicationAnalysis.KontraindikacijeZdravilo)
                {
                    // The link text and the target are built from the same ZdraviloId, so renaming
                    // the prefix here means renaming it in AddMedicationReport as well.
                    Chunk chk = new Chunk(contraindication.ZdraviloId + " " + contraindication.ZdraviloNaziv, textFont)
                        .SetLocalGoto("Zdravilo_" + contraindication.ZdraviloId);

                    cell.AddElement(chk);
                }
            }
            return cell;
        }

        /// <summary>
        /// Appends one drug's section. It writes a full-width banner that carries the drug's named
        /// destination, then up to four status blocks in the order age, sex, pregnancy,
        /// breastfeeding, and then the monograph. A status block is written only when the drug has
        /// that data and the filter enables the check.
        /// </summary>
        public static void AddMedicationReport(Document document, Kontraindikacije2024Zdravilo contraindication,
            Kontraindikacije2024Filter filter, PdfWriter writer, BaseFont bf)
        {
            PdfPTable table = new PdfPTable(1);
            table.WidthPercentage = 100f;
            table.SpacingBefore = 10;
            // SetLocalDestination registers "Zdravilo_" + ZdraviloId. The string must stay
            // identical to the one built in SetZdravilaCell, or the patient-block links have
            // nothing to point to.
            Chunk title = new Chunk(contraindication.ZdraviloId + " " + contraindication.ZdraviloNaziv, new Font(bf, 14, Font.BOLD, BaseColor.WHITE)).SetLocalDestination("Zdravilo_" + contraindication.ZdraviloId);
            // The cell is created empty and the title chunk is added with AddElement, so that
            // chunk, with its destination, becomes the cell's content.
            PdfPCell cell = new PdfPCell();
            cell.AddElement(title);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.PaddingBottom = 6;
            GradientBackgroundEvent gbgHeading = new GradientBackgroundEvent(writer, 0);
            cell.CellEvent = gbgHeading;
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            document.Add(table);

            // Age gate: the drug must have PodatkiStarost, and the filter must exist, have a birth
            // date and include age. These are the same conditions used by the patient row and the
            // overview column.
            if (contraindication.PodatkiStarost != null && filter != null && filter.DatumRojstvaSpecified && filter.VkljuciStarost)
            {
                table = new PdfPTable(1);
                table.WidthPercentage = 100f;
                table.SpacingBefore = 1;
                // Sub-heading bar in black bold text on a flat fill. Unlike the drug banner above
                // it, it has no gradient event.
                cell = new PdfPCell(new Paragraph("Starostne kontraindikacije", new Font(bf, 12, Font.BOLD, BaseColor.BLACK)));
                cell.PaddingBottom = 4;
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(202, 228, 247);
                table.AddCell(cell);
                document.Add(table);

                var linijica = contraindication.PodatkiStarost;
                table = new PdfPTable(2);
                table.WidthPercentage = 100f;
                // Ratio 2:31 gives the icon column 2/33 of the width, about 6%, and the text
                // column the rest.
                table.SetWidths(new[] { 2, 31 });
                // Preverjeno true shows the image for Stopnja next to Opozorilo. False shows "?"
                // next to Sporocilo, or "Ni podatkov" when Sporocilo is null, empty or whitespace.
                if (linijica.Preverjeno)
                {
                    // SetRiskImage writes PNG bytes into this stream, System.Drawing loads them,
                    // and iText converts the result into its own Image. The stream is closed after
                    // the conversion.
                    var file = new MemoryStream();
                    SetRiskImage(file, contraindication.PodatkiStarost.Stopnja);
                    Image image = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
                    file.Close();
                    cell = new PdfPCell(image);
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(contraindication.PodatkiStarost.Opozorilo, new Font(bf, 11,
                        Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    table.AddCell(cell);
                }
                else
                {
                    // "?" is the mark for data whose Preverjeno is false. The overview table uses
                    // the same mark for the same case, while "/" there means the check is off or
                    // the drug has no data.
                    cell = new PdfPCell(new Phrase("?", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(!string.IsNullOrWhiteSpace(contraindication.PodatkiStarost.Sporocilo) ? contraindication.PodatkiStarost.Sporocilo : "Ni podatkov", new Font(bf, 11,
                        Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    table.AddCell(cell);
                }
                document.Add(table);
            }
            // Same rules as age, gated on Spol not being Null and sex being included.
            if (contraindication.PodatkiSpol != null && filter != null && filter.Spol != S08Spol.Null && filter.VkljuciSpol)
            {
                table = new PdfPTable(1);
                table.WidthPercentage = 100f;
                table.SpacingBefore = 1;
                cell = new PdfPCell(new Paragraph("Kontraindikacije spola", new Font(bf, 12, Font.BOLD, BaseColor.BLACK)));
                cell.PaddingBottom = 4;
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(202, 228, 247);
                table.AddCell(cell);
                document.Add(table);

                var linijica = contraindication.PodatkiSpol;
                table = new PdfPTable(2);
                table.WidthPercentage = 100f;
                table.SetWidths(new[] { 2, 31 });
                if (linijica.Preverjeno)
                {
                    var file = new MemoryStream();
                    SetRiskImage(file, contraindication.PodatkiSpol.Stopnja);
                    Image image = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
                    file.Close();
                    cell = new PdfPCell(image);
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(contraindication.PodatkiSpol.Opozorilo, new Font(bf, 11,
                        Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    table.AddCell(cell);
                }
                else
                {
                    cell = new PdfPCell(new Phrase("?", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(!string.IsNullOrWhiteSpace(contraindication.PodatkiSpol.Sporocilo) ? contraindication.PodatkiSpol.Sporocilo : "Ni podatkov", new Font(bf, 11,
                        Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    table.AddCell(cell);
                }
                document.Add(table);
            }
            if (contraindication.PodatkiNosecnost != null && filter != null && filter.Nosecnost)
            {
                table = new PdfPTable(1);
                table.WidthPercentage = 100f;
                table.SpacingBefore = 1;
                cell = new PdfPCell(new Paragraph("Kontraindikacije nosečnosti", new Font(bf, 12, Font.BOLD, BaseColor.BLACK)));
                cell.PaddingBottom = 4;
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(202, 228, 247);
                table.AddCell(cell);
                document.Add(table);

                var linijica = contraindication.PodatkiNosecnost;
                table = new PdfPTable(2);
                table.WidthPercentage = 100f;
                table.SetWidths(new[] { 2, 31 });
                if (linijica.Preverjeno)
                {
                    var file = new MemoryStream();
                    SetRiskImage(file, contraindication.PodatkiNosecnost.Stopnja);
                    Image image = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
                    file.Close();
                    cell = new PdfPCell(image);
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(contraindication.PodatkiNosecnost.Opozorilo, new Font(bf, 11,
                        Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    table.AddCell(cell);
                }
                else
                {
                    cell = new PdfPCell(new Phrase("?", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(!string.IsNullOrWhiteSpace(contraindication.PodatkiNosecnost.Sporocilo) ? contraindication.PodatkiNosecnost.Sporocilo : "Ni podatkov", new Font(bf, 11,
                        Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);

                    table.AddCell(cell);
                }
                document.Add(table);
            }
            // Breastfeeding block, the last status block: gated on PodatkiDojenje and
            // filter.Dojenje, with the same image, "?" and "Ni podatkov" handling.
            if (contraindication.PodatkiDojenje != null && filter != null && filter.Dojenje)
            {
                table = new PdfPTable(1);
                table.WidthPercentage = 100f;
                table.SpacingBefore = 1;
                cell = new PdfPCell(new Paragraph("Kontraindikacije dojenja", new Font(bf, 12, Font.BOLD, BaseColor.BLACK)));
                cell.PaddingBottom = 4;
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(202, 228, 247);
                table.AddCell(cell);
                document.Add(table);

                var linijica = contraindication.PodatkiDojenje;
                table = new PdfPTable(2);
                table.WidthPercentage = 100f;
                table.SetWidths(new[] { 2, 31 });
                if (linijica.Preverjeno)
                {
                    var file = new MemoryStream();
                    SetRiskImage(file, contraindication.PodatkiDojenje.Stopnja);
                    Image image = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
                    file.Close();
                    cell = new PdfPCell(image);
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(contraindication.PodatkiDojenje.Opozorilo, new Font(bf, 11,
                        Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    table.AddCell(cell);
                }
                else
                {
                    cell = new PdfPCell(new Phrase("?", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(!string.IsNullOrWhiteSpace(contraindication.PodatkiDojenje.Sporocilo) ? contraindication.PodatkiDojenje.Sporocilo : "Ni podatkov", new Font(bf, 11,
                        Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    table.AddCell(cell);
                }
                document.Add(table);
            }

            // The monograph follows the status blocks. It repeats the same gates but also requires
            // Preverjeno, so data whose Preverjeno is false gets a "?" line here and no monograph.
            AddMedicationMonograph(document, contraindication, filter, writer, bf);
        }

        /// <summary>
        /// Writes the PNG resource for a severity level into stream. The six named levels map from
        /// Kontraindicirano to ki2024_6 down to DokazanoVarno to ki2024_1, the same pairing
        /// AddLegend labels 6 to 1.
        /// </summary>
        private static void SetRiskImage(MemoryStream stream, Kontraindikacije2024KontraindikacijaStopnja stopnja)
        {
            if (stopnja == Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano)
            {
                Resources.ki2024_6.Save(stream, ImageFormat.Png);
            }
            else if (stopnja == Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje)
            {
                Resources.ki2024_5.Save(stream, ImageFormat.Png);
            }
            else if (stopnja == Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje)
            {
                Resources.ki2024_4.Save(stream, ImageFormat.Png);
            }
            else if (stopnja == Kontraindikacije2024KontraindikacijaStopnja.Negotovo)
            {
                Resources.ki2024_3.Save(stream, ImageFormat.Png);
            }
            else if (stopnja == Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno)
            {
                Resources.ki2024_2.Save(stream, ImageFormat.Png);
            }
            else if (stopnja == Kontraindikacije2024KontraindikacijaStopnja.DokazanoVarno)
            {
                Resources.ki2024_1.Save(stream, ImageFormat.Png);
            }
            else
            {
                // The else branch covers NiPodatka and any value not matched above, so every
                // Stopnja yields one of the seven images.
                Resources.ki2024_0.Save(stream, ImageFormat.Png);
            }
        }

        /// <summary>
        /// Writes detailed sections for each enabled check whose data has Preverjeno true, in the
        /// order age, sex, pregnancy, breastfeeding. Each section starts with an 85%-wide,
        /// left-aligned banner on gradient type 1 and then the risk scale, followed by label/value
        /// tables. Text fields that are null, empty or whitespace skip their table. Dependency
        /// lists are skipped only when null, so an empty list still prints its label with no rows.
        /// It is public and is also called at the end of AddMedicationReport.
        /// </summary>
        public static void AddMedicationMonograph(Document document, Kontraindikacije2024Zdravilo contraindication,
            Kontraindikacije2024Filter filter, PdfWriter writer, BaseFont bf)
        {
            if (contraindication.PodatkiStarost != null && contraindication.PodatkiStarost.Preverjeno && filter != null && filter.DatumRojstvaSpecified && filter.VkljuciStarost)
            {
                var podatki = contraindication.PodatkiStarost;

                PdfPTable table = new PdfPTable(1);
                // HorizontalAlignment 0 is Element.ALIGN_LEFT, so the 85% table leaves its unused
                // 15% on the right.
                table.WidthPercentage = 85f;
                table.HorizontalAlignment = 0;
                table.SpacingBefore = 20;
                PdfPCell cell = new PdfPCell(new Paragraph("Starostne kontraindikacije - monografija", new Font(bf, 12, Font.BOLD, BaseColor.WHITE)));
                cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cell.PaddingBottom = 4;
                // Type 1 selects the second colour pair, setting monograph banners apart from the
                // report-level banners that use type 0.
                GradientBackgroundEvent gbgHeading = new GradientBackgroundEvent(writer, 1);
                cell.CellEvent = gbgHeading;
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                document.Add(table);

                // The full severity scale, with this data's level in bold, comes before any
                // free-text fields.
                AddOcenaTveganja(podatki.Stopnja, bf, document);

                if (!string.IsNullOrWhiteSpace(podatki.StopnjaOpomba))
                {
                    // Pattern used for every monograph field. Row one holds an empty indent cell
                    // and a bold label on a stronger fill; row two holds another empty indent cell
                    // and the value with 10pt left padding. Ratio 1:25 makes the indent 1/26 of
                    // the table, about 3.8%.
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Ocena tveganja - opis", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.StopnjaOpomba, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // The age-group table is added unconditionally, so an empty or whitespace
                // StarostnaSkupinaOpomba still prints the label above an empty value cell.
                table = new PdfPTable(2);
                table.WidthPercentage = 85f;
                table.HorizontalAlignment = 0;
                table.SetWidths(new[] { 1, 25 });
                table.SpacingBefore = 5f;
                cell = new PdfPCell();
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                cell = new PdfPCell(new Paragraph("Starostna skupina", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(153, 204, 255);
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                cell = new PdfPCell(new Paragraph(podatki.StarostnaSkupinaOpomba, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.PaddingLeft = 10f;
                table.AddCell(cell);
                document.Add(table);


                // Warning text is plain, so it goes straight into a Paragraph in the 10pt value
                // font.
                if (!string.IsNullOrWhiteSpace(podatki.Opozorilo))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Opozorilo", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.Opozorilo, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // PosebnaOpozorila holds HTML. It is rendered through GetParagraphFromHtml, which
                // keeps the text but forces one 10pt font on all of it.
                if (!string.IsNullOrWhiteSpace(podatki.PosebnaOpozorila))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Posebna opozorila", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(GetParagraphFromHtml(podatki.PosebnaOpozorila, bf));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // Only a null check here: an empty list still writes the "Odvisnosti" label. Each
                // entry gets its own indent and value row in the same table, so the entries stay
                // together.
                if (podatki.OdvisnostiNazivi != null)
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Odvisnosti", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    foreach (var odvisnost in podatki.OdvisnostiNazivi)
                    {
                        cell = new PdfPCell();
                        cell.Border = PdfPCell.NO_BORDER;
                        table.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(odvisnost, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                        cell.Border = PdfPCell.NO_BORDER;
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        cell.PaddingLeft = 10f;
                        table.AddCell(cell);
                    }

                    document.Add(table);
                }

                // References are HTML, flattened the same way as PosebnaOpozorila.
                if (!string.IsNullOrWhiteSpace(podatki.Reference))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Reference", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(GetParagraphFromHtml(podatki.Reference, bf));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }
            }
            // Sex monograph: the same gate as the sex status block, plus Preverjeno.
            if (contraindication.PodatkiSpol != null && contraindication.PodatkiSpol.Preverjeno && filter != null && filter.Spol != S08Spol.Null && filter.VkljuciSpol)
            {
                var podatki = contraindication.PodatkiSpol;

                PdfPTable table = new PdfPTable(1);
                table.WidthPercentage = 85f;
                table.HorizontalAlignment = 0;
                table.SpacingBefore = 20;
                PdfPCell cell = new PdfPCell(new Paragraph("Kontraindikacije spola - monografija", new Font(bf, 12, Font.BOLD, BaseColor.WHITE)));
                cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cell.PaddingBottom = 4;
                GradientBackgroundEvent gbgHeading = new GradientBackgroundEvent(writer, 1);
                cell.CellEvent = gbgHeading;
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                document.Add(table);

                AddOcenaTveganja(podatki.Stopnja, bf, document);

                // The risk note table appears only when StopnjaOpomba has text; the risk scale
                // above is written either way.
                if (!string.IsNullOrWhiteSpace(podatki.StopnjaOpomba))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Ocena tveganja - opis", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.StopnjaOpomba, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                table = new PdfPTable(2);
                table.WidthPercentage = 85f;
                table.HorizontalAlignment = 0;
                table.SetWidths(new[] { 1, 25 });
                table.SpacingBefore = 5f;
                cell = new PdfPCell();
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                cell = new PdfPCell(new Paragraph("Spol", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(153, 204, 255);
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                // The value is the drug data's own Spol, not the filter's Spol that gates this
                // section. In this section it takes the place the age-group table has in the age
                // monograph.
                cell = new PdfPCell(new Paragraph(podatki.Spol.GetDescription(), new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.PaddingLeft = 10f;
                table.AddCell(cell);
                document.Add(table);


                // Warning, special warnings, dependencies and references follow in the same order
                // and with the same skip rules as in the age section.
                if (!string.IsNullOrWhiteSpace(podatki.Opozorilo))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Opozorilo", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.Opozorilo, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                if (!string.IsNullOrWhiteSpace(podatki.PosebnaOpozorila))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Posebna opozorila", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(GetParagraphFromHtml(podatki.PosebnaOpozorila, bf));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // An empty list prints the label only; a null list prints nothing.
                if (podatki.OdvisnostiNazivi != null)
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Odvisnosti", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    foreach (var odvisnost in podatki.OdvisnostiNazivi)
                    {
                        cell = new PdfPCell();
                        cell.Border = PdfPCell.NO_BORDER;
                        table.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(odvisnost, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                        cell.Border = PdfPCell.NO_BORDER;
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        cell.PaddingLeft = 10f;
                        table.AddCell(cell);
                    }

                    document.Add(table);
                }

                // References close the sex section and are rendered from HTML.
                if (!string.IsNullOrWhiteSpace(podatki.Reference))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Reference", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(GetParagraphFromHtml(podatki.Reference, bf));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }
            }
            // Pregnancy monograph: after the risk scale and note it adds placental transfer and
            // two regulatory category tables, then warning, dependencies and references. It has no
            // special-warnings table.
            if (contraindication.PodatkiNosecnost != null && contraindication.PodatkiNosecnost.Preverjeno && filter != null && filter.Nosecnost)
            {
                var podatki = contraindication.PodatkiNosecnost;

                PdfPTable table = new PdfPTable(1);
                table.WidthPercentage = 85f;
                table.HorizontalAlignment = 0;
                table.SpacingBefore = 20;
                PdfPCell cell = new PdfPCell(new Paragraph("Kontraindikacije nosečnosti - monografija", new Font(bf, 12, Font.BOLD, BaseColor.WHITE)));
                cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cell.PaddingBottom = 4;
                GradientBackgroundEvent gbgHeading = new GradientBackgroundEvent(writer, 1);
                cell.CellEvent = gbgHeading;
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                document.Add(table);

                AddOcenaTveganja(podatki.Stopnja, bf, document);

                // The risk note comes before placental transfer, so the explanation stays next to
                // the scale it refers to.
                if (!string.IsNullOrWhiteSpace(podatki.StopnjaOpomba))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Ocena tveganja - opis", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.StopnjaOpomba, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // Placental transfer uses spacing 1 instead of 5, so it sits closer to what comes
                // before it.
                AddPlacentalTransfer(podatki, bf, document);

                // The FDA table is always written. Its note rows are appended to the same table
                // only when KategorijaFdaZdaOpomba has text, so the note sits directly under the
                // category without the 5pt gap a new table would add.
                table = new PdfPTable(2);
                table.WidthPercentage = 85f;
                table.HorizontalAlignment = 0;
                table.SetWidths(new[] { 1, 25 });
                table.SpacingBefore = 5f;
                cell = new PdfPCell();
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                cell = new PdfPCell(new Paragraph("FDA kategorija (ZDA)", new Font(bf, 11, Font.BOLD,
                    BaseColor.BLACK)));
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(153, 204, 255);
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                // The category value is bold, which sets it apart from the normal-weight note that
                // may follow.
                cell = new PdfPCell(new Paragraph(podatki.KategorijaFdaZda.GetDescription(), new Font(bf, 10, Font.BOLD, BaseColor.BLACK)));
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.PaddingLeft = 10f;
                table.AddCell(cell);
                // The note reuses the indent plus value layout without a second label.
                if (!string.IsNullOrWhiteSpace(podatki.KategorijaFdaZdaOpomba))
                {
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.KategorijaFdaZdaOpomba, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                }

                document.Add(table);

                // The TGA table follows the same rule as FDA: it is always written, and its note
                // is added only when KategorijaTgaAusOpomba has text.
                table = new PdfPTable(2);
                table.WidthPercentage = 85f;
                table.HorizontalAlignment = 0;
                table.SetWidths(new[] { 1, 25 });
                table.SpacingBefore = 5f;
                cell = new PdfPCell();
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                cell = new PdfPCell(new Paragraph("TGA kategorija (AUS)", new Font(bf, 11, Font.BOLD,
                    BaseColor.BLACK)));
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(153, 204, 255);
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                cell = new PdfPCell(new Paragraph(podatki.KategorijaTgaAus.GetDescription(), new Font(bf, 10, Font.BOLD, BaseColor.BLACK)));
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.PaddingLeft = 10f;
                table.AddCell(cell);
                if (!string.IsNullOrWhiteSpace(podatki.KategorijaTgaAusOpomba))
                {
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.KategorijaTgaAusOpomba, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                }

                document.Add(table);

                // Plain-text warning; a blank value skips the whole table.
                if (!string.IsNullOrWhiteSpace(podatki.Opozorilo))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Opozorilo", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.Opozorilo, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // A null list skips the table; an empty list leaves only the label.
                if (podatki.OdvisnostiNazivi != null)
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Odvisnosti", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    foreach (var odvisnost in podatki.OdvisnostiNazivi)
                    {
                        cell = new PdfPCell();
                        cell.Border = PdfPCell.NO_BORDER;
                        table.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(odvisnost, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                        cell.Border = PdfPCell.NO_BORDER;
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        cell.PaddingLeft = 10f;
                        table.AddCell(cell);
                    }

                    document.Add(table);
                }

                // HTML references end the pregnancy section.
                if (!string.IsNullOrWhiteSpace(podatki.Reference))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Reference", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(GetParagraphFromHtml(podatki.Reference, bf));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }
            }
            // Breastfeeding monograph: after the risk scale and note it adds category data through
            // AddDojenjeTveganje, then warning, summary HTML, dependencies and references. It has
            // no special-warnings table.
            if (contraindication.PodatkiDojenje != null && contraindication.PodatkiDojenje.Preverjeno && filter != null && filter.Dojenje)
            {
                var podatki = contraindication.PodatkiDojenje;

                PdfPTable table = new PdfPTable(1);
                table.WidthPercentage = 85f;
                table.HorizontalAlignment = 0;
                table.SpacingBefore = 20;
                PdfPCell cell = new PdfPCell(new Paragraph("Kontraindikacije dojenja - monografija", new Font(bf, 12, Font.BOLD, BaseColor.WHITE)));
                cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cell.PaddingBottom = 4;
                GradientBackgroundEvent gbgHeading = new GradientBackgroundEvent(writer, 1);
                cell.CellEvent = gbgHeading;
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                document.Add(table);

                AddOcenaTveganja(podatki.Stopnja, bf, document);

                if (!string.IsNullOrWhiteSpace(podatki.StopnjaOpomba))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Ocena tveganja - opis", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.StopnjaOpomba, new Font(bf, 10, Font.NORMAL,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // The three category tables sit between the risk note and the free-text fields.
                AddDojenjeTveganje(podatki, bf, document);

                // Warning text is plain; whitespace-only text skips the table.
                if (!string.IsNullOrWhiteSpace(podatki.Opozorilo))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Opozorilo", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph(podatki.Opozorilo, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // PovzetekInPriporocilla is HTML and is flattened to plain 10pt text through
                // GetParagraphFromHtml.
                if (!string.IsNullOrWhiteSpace(podatki.PovzetekInPriporocilla))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Povzetek in priporočila", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(GetParagraphFromHtml(podatki.PovzetekInPriporocilla, bf));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }

                // Same null-only check as in the other sections.
                if (podatki.OdvisnostiNazivi != null)
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Odvisnosti", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    foreach (var odvisnost in podatki.OdvisnostiNazivi)
                    {
                        cell = new PdfPCell();
                        cell.Border = PdfPCell.NO_BORDER;
                        table.AddCell(cell);
                        cell = new PdfPCell(new Paragraph(odvisnost, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                        cell.Border = PdfPCell.NO_BORDER;
                        cell.BackgroundColor = new BaseColor(231, 243, 251);
                        cell.PaddingLeft = 10f;
                        table.AddCell(cell);
                    }

                    document.Add(table);
                }

                // References close the breastfeeding section and the monograph.
                if (!string.IsNullOrWhiteSpace(podatki.Reference))
                {
                    table = new PdfPTable(2);
                    table.WidthPercentage = 85f;
                    table.HorizontalAlignment = 0;
                    table.SetWidths(new[] { 1, 25 });
                    table.SpacingBefore = 5f;
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(new Paragraph("Reference", new Font(bf, 11, Font.BOLD,
                        BaseColor.BLACK)));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(153, 204, 255);
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.Border = PdfPCell.NO_BORDER;
                    table.AddCell(cell);
                    cell = new PdfPCell(GetParagraphFromHtml(podatki.Reference, bf));
                    cell.Border = PdfPCell.NO_BORDER;
                    cell.BackgroundColor = new BaseColor(231, 243, 251);
                    cell.PaddingLeft = 10f;
                    table.AddCell(cell);
                    document.Add(table);
                }
            }
        }

        /// <summary>
        /// Writes three label/value tables for breastfeeding data: Kategorija, Kategorija AAP and
        /// Izločanje v mleko. Each enum value is printed through GetDescription in bold. Only the
        /// first table can grow, by one indent/value row, when KategorijaOpomba has text.
        /// </summary>
        private static void AddDojenjeTveganje(Kontraindikacije2024PodatkiDojenje dojenje, BaseFont bf, Document document)
        {
            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 85f;
            table.HorizontalAlignment = 0;
            table.SetWidths(new[] { 1, 25 });
            table.SpacingBefore = 5f;
            PdfPCell cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Paragraph("Kategorija", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Paragraph(dojenje.Kategorija.GetDescription(), new Font(bf, 10, Font.BOLD, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            // The note row joins the Kategorija table instead of starting its own, keeping it
            // flush under the category.
            if (!string.IsNullOrWhiteSpace(dojenje.KategorijaOpomba))
            {
                cell = new PdfPCell();
                cell.Border = PdfPCell.NO_BORDER;
                table.AddCell(cell);
                cell = new PdfPCell(new Paragraph(dojenje.KategorijaOpomba, new Font(bf, 10, Font.NORMAL, BaseColor.BLACK)));
                cell.Border = PdfPCell.NO_BORDER;
                cell.BackgroundColor = new BaseColor(231, 243, 251);
                cell.PaddingLeft = 10f;
                table.AddCell(cell);
            }
            document.Add(table);

            // The AAP category has no note field, so its table is always exactly two rows.
            table = new PdfPTable(2);
            table.WidthPercentage = 85f;
            table.HorizontalAlignment = 0;
            table.SetWidths(new[] { 1, 25 });
            table.SpacingBefore = 5f;
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Paragraph("Kategorija AAP", new Font(bf, 11, Font.BOLD,
                BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Paragraph(dojenje.KategorijaAap.GetDescription(), new Font(bf, 10, Font.BOLD, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            document.Add(table);

            // The milk-excretion table closes the group, with the same fixed two rows.
            table = new PdfPTable(2);
            table.WidthPercentage = 85f;
            table.HorizontalAlignment = 0;
            table.SetWidths(new[] { 1, 25 });
            table.SpacingBefore = 5f;
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Paragraph("Izločanje v mleko", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Paragraph(dojenje.IzlocanjeVMleko.GetDescription(), new Font(bf, 10, Font.BOLD, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            document.Add(table);
        }

        /// <summary>
        /// Writes one label/value table holding the description of the pregnancy data's
        /// PrehodPosteljice in bold. It always writes the table; no value is skipped.
        /// </summary>
        private static void AddPlacentalTransfer(Kontraindikacije2024PodatkiNosecnost nosecnost, BaseFont bf, Document document)
        {
            Kontraindikacije2024NosecnostPrehodPosteljice prehod = nosecnost.PrehodPosteljice;

            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 85f;
            table.HorizontalAlignment = 0;
            table.SetWidths(new[] { 1, 25 });
            table.SpacingBefore = 1f;
            PdfPCell cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Paragraph("Placental transfer", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Paragraph(prehod.GetDescription(), new Font(bf, 10, Font.BOLD, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            document.Add(table);
        }

        /// <summary>
        /// Lists all seven severity levels as indented rows, from Kontraindicirano down to
        /// NiPodatka, and sets only the row equal to stopnja in bold. A value outside these seven
        /// leaves every row in normal weight. The reader sees the whole scale with the drug's level
        /// marked, not just the level alone.
        /// </summary>
        private static void AddOcenaTveganja(Kontraindikacije2024KontraindikacijaStopnja stopnja, BaseFont bf, Document document)
        {
            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 85f;
            table.HorizontalAlignment = 0;
            table.SetWidths(new[] { 1, 25 });
            table.SpacingBefore = 1f;
            PdfPCell cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Paragraph("Ocena tveganja", new Font(bf, 11, Font.BOLD, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(153, 204, 255);
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            // Each level row has the same shape: the label text is fixed by the enum member, and
            // only the font weight depends on stopnja.
            cell = new PdfPCell(
                new Paragraph(Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano.GetDescription(), new Font(bf, 10,
                    stopnja == Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano
                        ? Font.BOLD
                        : Font.NORMAL, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(
                new Paragraph(Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje.GetDescription(), new Font(bf, 10,
                    stopnja == Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje
                        ? Font.BOLD
                        : Font.NORMAL, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(
                new Paragraph(Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje.GetDescription(), new Font(bf, 10,
                    stopnja == Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje
                        ? Font.BOLD
                        : Font.NORMAL, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(
                new Paragraph(Kontraindikacije2024KontraindikacijaStopnja.Negotovo.GetDescription(), new Font(bf, 10,
                    stopnja == Kontraindikacije2024KontraindikacijaStopnja.Negotovo
                        ? Font.BOLD
                        : Font.NORMAL, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(
                new Paragraph(Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno.GetDescription(), new Font(bf, 10,
                    stopnja == Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno
                        ? Font.BOLD
                        : Font.NORMAL, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(
                new Paragraph(Kontraindikacije2024KontraindikacijaStopnja.DokazanoVarno.GetDescription(), new Font(bf, 10,
                    stopnja == Kontraindikacije2024KontraindikacijaStopnja.DokazanoVarno
                        ? Font.BOLD
                        : Font.NORMAL, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            cell = new PdfPCell();
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            // NiPodatka is the last row, matching its place at the end of the legend as level 0.
            cell = new PdfPCell(
                new Paragraph(Kontraindikacije2024KontraindikacijaStopnja.NiPodatka.GetDescription(), new Font(bf, 10, stopnja == Kontraindikacije2024KontraindikacijaStopnja.NiPodatka
                    ? Font.BOLD
                    : Font.NORMAL, BaseColor.BLACK)));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.PaddingLeft = 10f;
            table.AddCell(cell);
            document.Add(table);
        }

        /// <summary>
        /// Writes the seven-column overview: a header row on gradient type 0, one row per analysed
        /// drug numbered from 1, then the icon legend and the list of unknown drugs. A null drug
        /// list still produces the header row, legend and unknown-drug list.
        /// </summary>
        private static void AddContraindicationSummary(Document document, Kontraindikacije2024 contraindicationAnalysis, Kontraindikacije2024Filter filter,
            PdfWriter writer, BaseFont bf)
        {
            // Seven headings for seven columns. AddContraindicationToSummary must add exactly
            // seven cells per drug to match.
            string[] columnsHeading = { "Št.", "Šifra", "Naziv", "Starost status", "Spol status", "Nosečnost status", "Dojenje status" };

            PdfPTable table = new PdfPTable(7);
            table.WidthPercentage = 100f;
            table.SpacingBefore = 20;

            // The relative widths sum to 87. For example, the name column gets 25/87, about 29%,
            // and each status column 12/87, about 14%.
            table.SetWidths(new[] { 4, 10, 25, 12, 12, 12, 12 });

            Font fontHeadingColumns = new Font(bf, 13, Font.BOLD, BaseColor.WHITE);

            for (var i = 0; i < columnsHeading.Length; i++)
            {
                PdfPCell cell = new PdfPCell(new Phrase(columnsHeading[i], fontHeadingColumns));
                // Each header cell gets its own event instance, holding the writer and type 0.
                GradientBackgroundEvent gbgHeading = new GradientBackgroundEvent(writer, 0);
                cell.CellEvent = gbgHeading;
                cell.Border = PdfPCell.NO_BORDER;
                // Indexes 3 to 6 are the four status columns. They are centred so that they sit
                // over the centred icons and marks below.
                if (i >= 3)
                {
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                }
                table.AddCell(cell);
            }

            if (contraindicationAnalysis.KontraindikacijeZdravilo != null)
            {
                // redLes is the 1-based number shown in the "Št." column. It advances once per
                // drug, so a drug whose status cells are all "/" still takes a number.
                int redLes = 1;

                foreach (var contraindication in contraindicationAnalysis.KontraindikacijeZdravilo)
                {
                    AddContraindicationToSummary(filter, table, contraindication, redLes, bf);

                    redLes++;
                }
            }
            // The table is added only after all rows are in, then the legend and unknown drugs
            // follow it.
            document.Add(table);

            AddLegend(document, bf);
            AddUnknownMedications(document, contraindicationAnalysis.NeznanaZdravila);
        }

        /// <summary>
        /// Builds a 70%-wide legend with seven columns. The first row holds the images ki2024_6
        /// down to ki2024_0 and the second row the labels "6 - " down to "0 - " with each level's
        /// description, so a level's image and label share a column. The order must stay in step
        /// with SetRiskImage, which uses the same resources for the same levels.
        /// </summary>
        private static void AddLegend(Document document, BaseFont bf)
        {
            PdfPTable legendTable = new PdfPTable(7);
            legendTable.SpacingBefore = 5;
            legendTable.SpacingAfter = 20;
            legendTable.WidthPercentage = 70f;
            // Equal widths give each column one seventh of the 70% table, which is 10% of the
            // content width.
            legendTable.SetWidths(new[] { 1, 1, 1, 1, 1, 1, 1 });

            // Each image takes the same route as in the status cells: PNG saved to a fresh
            // MemoryStream, loaded through System.Drawing, converted to an iText Image, then the
            // stream is closed.
            MemoryStream file = new MemoryStream();
            Resources.ki2024_6.Save(file, ImageFormat.Png);
            Image gif = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
            file.Close();
            gif.Alignment = Image.ALIGN_CENTER;
            PdfPCell cell = new PdfPCell(gif);
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            file = new MemoryStream();
            Resources.ki2024_5.Save(file, ImageFormat.Png);
            Image gif1 = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
            gif1.Alignment = Image.ALIGN_CENTER;
            file.Close();
            cell = new PdfPCell(gif1);
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            // Only this image cell sets vertical middle alignment; the other image cells keep
            // iText's default.
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            legendTable.AddCell(cell);
            file = new MemoryStream();
            Resources.ki2024_4.Save(file, ImageFormat.Png);
            Image gif2 = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
            gif2.Alignment = Image.ALIGN_CENTER;
            file.Close();
            cell = new PdfPCell(gif2);
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            file = new MemoryStream();
            Resources.ki2024_3.Save(file, ImageFormat.Png);
            Image gif3 = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
            gif3.Alignment = Image.ALIGN_CENTER;
            file.Close();
            cell = new PdfPCell(gif3);
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            file = new MemoryStream();
            Resources.ki2024_2.Save(file, ImageFormat.Png);
            Image gif4 = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
            gif4.Alignment = Image.ALIGN_CENTER;
            file.Close();
            cell = new PdfPCell(gif4);
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            file = new MemoryStream();
            Resources.ki2024_1.Save(file, ImageFormat.Png);
            Image gif5 = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
            gif5.Alignment = Image.ALIGN_CENTER;
            file.Close();
            cell = new PdfPCell(gif5);
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            file = new MemoryStream();
            Resources.ki2024_0.Save(file, ImageFormat.Png);
            Image gif6 = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
            gif6.Alignment = Image.ALIGN_CENTER;
            file.Close();
            cell = new PdfPCell(gif6);
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            // One bold font for the whole label row, which follows the images column by column.
            Font description = new Font(bf, 10, Font.BOLD, BaseColor.BLACK);
            cell = new PdfPCell(new Phrase("6 - " + Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano.GetDescription(),
                description));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            cell = new PdfPCell(new Phrase("5 - " + Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje.GetDescription(),
                description));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            cell = new PdfPCell(new Phrase("4 - " + Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje.GetDescription(),
                description));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            cell = new PdfPCell(new Phrase("3 - " + Kontraindikacije2024KontraindikacijaStopnja.Negotovo.GetDescription(),
                description));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            cell = new PdfPCell(new Phrase("2 - " + Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno.GetDescription(),
                description));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            cell = new PdfPCell(new Phrase("1 - " + Kontraindikacije2024KontraindikacijaStopnja.DokazanoVarno.GetDescription(),
                description));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);
            cell = new PdfPCell(new Phrase("0 - " + Kontraindikacije2024KontraindikacijaStopnja.NiPodatka.GetDescription(),
                description));
            cell.Border = PdfPCell.NO_BORDER;
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            legendTable.AddCell(cell);


            document.Add(legendTable);
        }

        /// <summary>
        /// Appends exactly seven cells, which make one full row of the overview: counter, drug id,
        /// drug name, then age, sex, pregnancy and breastfeeding status. A status cell is "/" when
        /// the filter is null, the check is off or the drug has no data for it. It is "?" when the
        /// data's Preverjeno is false, and otherwise the risk image for its Stopnja. The gates
        /// match AddMedicationReport, so the overview and the detail sections agree.
        /// </summary>
        private static void AddContraindicationToSummary(Kontraindikacije2024Filter filter, PdfPTable table, Kontraindikacije2024Zdravilo kontraindikacija, int counter, BaseFont bf)
        {
            Font fontTableColumns = new Font(bf, 12, Font.NORMAL, BaseColor.BLACK);

            // The counter is printed as passed. It comes from the caller's loop, not from the
            // drug.
            PdfPCell cell = new PdfPCell(new Phrase(counter.ToString(), fontTableColumns));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            cell = new PdfPCell(new Phrase(kontraindikacija.ZdraviloId, fontTableColumns));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);

            cell = new PdfPCell(new Phrase(kontraindikacija.ZdraviloNaziv, fontTableColumns));
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);


            // Age status uses the same gate as the age row of the patient block and the age status
            // block.
            if (kontraindikacija.PodatkiStarost != null && filter != null && filter.DatumRojstvaSpecified && filter.VkljuciStarost)
            {
                if (kontraindikacija.PodatkiStarost.Preverjeno)
                {
                    var file = new MemoryStream();
                    SetRiskImage(file, kontraindikacija.PodatkiStarost.Stopnja);
                    Image smileImg = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
                    file.Close();
                    cell = new PdfPCell(smileImg);
                }
                else
                {
                    cell = new PdfPCell(new Paragraph("?", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
                }
            }
            else
            {
                cell = new PdfPCell(new Paragraph("/", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
            }
            // Fill, border and centring are set after the branch, so the image, "?" and "/" cells
            // all look the same.
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = PdfPCell.NO_BORDER;
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;

            table.AddCell(cell);

            // The sex gate requires a non-Null filter Spol and VkljuciSpol, like the sex status
            // block.
            if (kontraindikacija.PodatkiSpol != null && filter != null && filter.Spol != S08Spol.Null && filter.VkljuciSpol)
            {
                if (kontraindikacija.PodatkiSpol.Preverjeno)
                {
                    var file = new MemoryStream();
                    SetRiskImage(file, kontraindikacija.PodatkiSpol.Stopnja);
                    Image smileImg = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
                    file.Close();
                    cell = new PdfPCell(smileImg);
                }
                else
                {
                    cell = new PdfPCell(new Paragraph("?", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
                }
            }
            else
            {
                cell = new PdfPCell(new Paragraph("/", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
            }
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = PdfPCell.NO_BORDER;
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);

            if (kontraindikacija.PodatkiNosecnost != null && filter != null && filter.Nosecnost)
            {
                if (kontraindikacija.PodatkiNosecnost.Preverjeno)
                {
                    var file = new MemoryStream();
                    SetRiskImage(file, kontraindikacija.PodatkiNosecnost.Stopnja);
                    Image smileImg = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
                    file.Close();
                    cell = new PdfPCell(smileImg);
                }
                else
                {
                    cell = new PdfPCell(new Paragraph("?", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
                }
            }
            else
            {
                cell = new PdfPCell(new Paragraph("/", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
            }
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = PdfPCell.NO_BORDER;
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);
            // The breastfeeding column depends on Dojenje alone, and it is the seventh and last
            // cell of the row.
            if (kontraindikacija.PodatkiDojenje != null && filter != null && filter.Dojenje)
            {
                if (kontraindikacija.PodatkiDojenje.Preverjeno)
                {
                    var file = new MemoryStream();
                    SetRiskImage(file, kontraindikacija.PodatkiDojenje.Stopnja);
                    Image smileImg = Image.GetInstance(System.Drawing.Image.FromStream(file), ImageFormat.Png);
                    file.Close();
                    cell = new PdfPCell(smileImg);
                }
                else
                {
                    cell = new PdfPCell(new Paragraph("?", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
                }
            }
            else
            {
                cell = new PdfPCell(new Paragraph("/", new Font(bf, 14, Font.BOLD, BaseColor.BLACK)));
            }
            cell.BackgroundColor = new BaseColor(231, 243, 251);
            cell.Border = PdfPCell.NO_BORDER;
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.AddCell(cell);
        }

        /// <summary>
        /// Lists drugs that were not analysed, one "NacionalnaSifra PoimenovanjeZdravila" line
        /// each, under a bold heading. Nothing at all is written for a null or empty collection.
        /// </summary>
        private static void AddUnknownMedications(Document document, ICollection<Zdravilo> unknownMedications)
        {
            if (unknownMedications != null && unknownMedications.Count > 0)
            {
                // The heading uses the built-in Times-Roman font with Cp1250 encoding, created on
                // each call, instead of the bf used elsewhere.
                var bfTimes20 = BaseFont.CreateFont("Times-Roman", "Cp1250", true);
                Paragraph heading = new Paragraph("Neznana zdravila:", new Font(bfTimes20, 12));
                heading.Font.SetStyle(Font.BOLD);
                heading.SpacingAfter = 0f;
                document.Add(heading);

                foreach (var neznanoZdravilo in unknownMedications)
                {
                    // Each Phrase is created without a font, so the drug lines use iText's default
                    // font. A NEWLINE after each Phrase puts one drug per line.
                    document.Add(new Phrase(neznanoZdravilo.NacionalnaSifra + " " + neznanoZdravilo.PoimenovanjeZdravila));
                    document.Add(Chunk.NEWLINE);
                }
                // The extra NEWLINE after the loop leaves a blank line before whatever is added
                // next.
                document.Add(Chunk.NEWLINE);
            }
        }

        /// <summary>
        /// Parses HTML with HTMLWorker and flattens the result into one Paragraph. Every chunk of
        /// every parsed element is kept in order, and each chunk's font is replaced with 10pt
        /// normal bf. Font-based formatting from the HTML, such as bold or italics, is therefore
        /// lost, and only the text remains.
        /// </summary>
        private static Paragraph GetParagraphFromHtml(string html, BaseFont bf)
        {
            Paragraph paragraph = new Paragraph();
            // A null style sheet means no style map is applied beyond HTMLWorker's own defaults.
            var parsedText = HTMLWorker.ParseToList(new StringReader(html), null);

            // Parsed elements are visited in order, so the text keeps the order it had in the
            // HTML.
            for (int i = 0; i < parsedText.Count; i++)
            {
                foreach (var parsedElement in parsedText[i].Chunks)
                {
                    // Setting a new Font on each chunk is what overrides any size or style the
                    // HTML gave it.
                    parsedElement.Font = new Font(bf, 10, Font.NORMAL, BaseColor.BLACK);
                    paragraph.Add(parsedElement);
                }
            }

            return paragraph;
        }

        /// <summary>
        /// Page event that writes "Stran N" at the top left of each new page in the font passed to
        /// its constructor. Every other callback has an empty body.
        /// </summary>
        public class WriterPageEvent : IPdfPageEvent
        {
            /// <summary>
            /// Font for the page label, set once in the constructor and used for every page.
            /// </summary>
            private BaseFont _bf;

            public WriterPageEvent(BaseFont bf)
            {
                _bf = bf;
            }

            public void OnChapter(PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition, Paragraph title)
            {
            }

            public void OnChapterEnd(PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition)
            {
            }

            public void OnCloseDocument(PdfWriter writer, iTextSharp.text.Document document)
            {
            }

            public void OnEndPage(PdfWriter writer, iTextSharp.text.Document document)
            {
            }

            public void OnGenericTag(PdfWriter writer, iTextSharp.text.Document document, Rectangle rect, string text)
            {
            }

            public void OnOpenDocument(PdfWriter writer, iTextSharp.text.Document document)
            {
            }

            public void OnParagraph(PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition)
            {
            }

            public void OnParagraphEnd(PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition)
            {
            }

            public void OnSection(PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition, int depth, Paragraph title)
            {
            }

            public void OnSectionEnd(PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition)
            {

            }

            /// <summary>
            /// Draws on DirectContent, outside the document flow, so the label takes no space from
            /// the body content.
            /// </summary>
            public void OnStartPage(PdfWriter writer, iTextSharp.text.Document document)
            {
                PdfContentByte cb = writer.DirectContent;
                cb.BeginText();
                // Size 12 is fixed here and does not depend on the fonts used in the body.
                cb.SetFontAndSize(_bf, 12);

                float xPosition = document.LeftMargin;
                // Places the baseline 10 points above the top margin line, inside the margin area.
                // For example, on A4 (842pt tall) with the default 36pt margin: 842 − 36 + 10 =
                // 816.
                float yPosition = document.PageSize.Top - document.TopMargin + 10;

                // The text matrix puts the label at the left margin, so it lines up with the
                // body's left edge.
                cb.SetTextMatrix(xPosition, yPosition);
                // writer.PageNumber is read while the new page is starting, so each page shows its
                // own number.
                cb.ShowText("Stran " + writer.PageNumber);
                cb.EndText();
            }
        }

        /// <summary>
        /// Cell event that paints a vertical axial gradient behind a cell, from its bottom edge to
        /// its top. type 0 selects one colour pair and any other value selects the other; the
        /// writer is needed to create the shading.
        /// </summary>
        class GradientBackgroundEvent : IPdfPCellEvent
        {
            private PdfWriter w;
            private int type;
            public GradientBackgroundEvent(PdfWriter w, int type)
            {
                this.w = w;
                this.type = type;
            }

            /// <summary>
            /// Called by iText each time the cell is laid out, with the cell's final position on
            /// the page.
            /// </summary>
            public void CellLayout(PdfPCell cell, Rectangle position, PdfContentByte[] canvases)
            {
                // SimpleAxial runs along x = Left from Bottom to Top, so the colour changes with
                // height only. The first colour of the chosen pair is at the bottom and the second
                // at the top.
                ShadingColor sr = new ShadingColor(new PdfShadingPattern(PdfShading.SimpleAxial(w,
                    position.Left, position.Bottom, position.Left, position.Top,
                    type == 0 ? new BaseColor(93, 126, 160) : new BaseColor(70, 95, 110), type == 0 ? new BaseColor(150, 200, 249) : new BaseColor(107, 138, 160))));
                // Drawing on the background canvas keeps the cell's text, which is drawn on a
                // later canvas, on top of the gradient.
                PdfContentByte canvas = canvases[PdfPTable.BACKGROUNDCANVAS];
                // The shading becomes the rectangle's background colour, and
                // canvas.Rectangle(Rectangle) fills the cell area with it.
                position.BackgroundColor = sr;
                canvas.Rectangle(position);
            }
        }
    }
}
