/*
 * Builds a PDF interaction report with iTextSharp into a MemoryStream the caller supplies.
 * CreateDocument opens the document and registers a page event that writes a page label at the
 * start of every page. AddInterpretationSummary then writes the title, a seven-column table with
 * one row per interaction, a legend image and the unknown-medications list, and it returns the
 * document ids in row order and the highest StopnjaTveganja. AddHtmlInterpretationDocumentHeader
 * and AddHtmlInterpretationDocument add a header and an HTML body for an interaction found by
 * document id. The Monografija text fields are matched against English keywords or their
 * translated descriptions to choose enum values, icons and letter codes, and the Translate methods
 * rewrite those fields in place.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace TALRITIX.eHealth.IK.Helpers {
    /// <summary>
    /// The class keeps no state of its own. Every helper works on the Document, table or cell
    /// passed to it, so the order of the calls decides the order of the content in the PDF.
    /// </summary>
    internal class InterpretationHelper  {
        /// <summary>
        /// Implements every IPdfPageEvent callback because the interface requires them all. Only
        /// OnStartPage does any work; the other callbacks are left empty.
        /// </summary>
        public class WriterPageEvent : iTextSharp.text.pdf.IPdfPageEvent {
            public void OnChapter(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition, iTextSharp.text.Paragraph title) {}
            public void OnChapterEnd(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition) {}
            public void OnCloseDocument(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document) {}
            public void OnEndPage(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document) {}
            public void OnGenericTag(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document, iTextSharp.text.Rectangle rect, string text) {}
            public void OnOpenDocument(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document) {}
            public void OnParagraph(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition) {}
            public void OnParagraphEnd(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition) {}
            public void OnSection(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition, int depth, iTextSharp.text.Paragraph title) {}
            public void OnSectionEnd(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document, float paragraphPosition) {}

            /// <summary>
            /// Runs each time the writer starts a new page. The chunk it adds becomes the first
            /// content on that page, so every page begins with the fixed prefix followed by the
            /// writer's current page number.
            /// </summary>
            public void OnStartPage(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document) {
                var text = "Stran ";
                // writer.PageNumber is read at the moment the page starts, so it is the number of
                // the page being opened. For example, the third page gets the prefix followed by
                // 3.
                var pieceOfText = text + writer.PageNumber;
                var tekst = new iTextSharp.text.Chunk(pieceOfText);
                document.Add(tekst);
            }
        }
        /// <summary>
        /// Binds a new Document to memoryStream through a PdfWriter, opens it and sets its
        /// metadata. The document is returned open, so content can be added straight away. It must
        /// be closed later for the PDF bytes in memoryStream to be complete.
        /// </summary>
        public static iTextSharp.text.Document CreateDocument(TALRITIX.eHealth.IK.Model.Interakcije.AnalizaInterakcij interactionAnalysis, MemoryStream memoryStream) {
            iTextSharp.text.Document document = new iTextSharp.text.Document();

            iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, memoryStream);
            // The page event is registered before document.Open(), because opening the document
            // starts the first page. Registering it afterwards would leave page 1 without its
            // label.
            writer.PageEvent = new InterpretationHelper.WriterPageEvent();

            // Open must come before any Add. Content added to an unopened iTextSharp document is
            // rejected.
            document.Open();
            document.AddAuthor("IK");
            document.AddSubject("Interpretacija odgovora interakcij");
            document.AddTitle("Poročilo o interakcijah");

            return document;
        }
        public static void DefineStyles(iTextSharp.text.Document document)
        {
        }
        /// <summary>
        /// Writes the report title and then either the error text or the summary table, legend and
        /// unknown medications. documentIdList receives one DokumentId per table row, where list
        /// position i is printed as row number i+1. maxStopnjaTveganja receives the largest
        /// StopnjaTveganja seen. Both out values are assigned on every path, including the early
        /// return.
        /// </summary>
        public static void AddInterpretationSummary(iTextSharp.text.Document document, TALRITIX.eHealth.IK.Model.Interakcije.AnalizaInterakcij interactionAnalysis, out List<string> documentIdList, out TALRITIX.eHealth.IK.Model.Interakcije.StopnjaTveganja maxStopnjaTveganja) {
            // A is the starting point for the maximum search. It stays the result on the error
            // path, and also when Interakcije is empty.
            maxStopnjaTveganja = TALRITIX.eHealth.IK.Model.Interakcije.StopnjaTveganja.A;

            // CP1250 is the Windows Central European code page, which covers letters such as Č and
            // Š used in the report's text. The same font setup is repeated in the other methods
            // that write headings.
            iTextSharp.text.pdf.BaseFont bf = iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.TIMES_ROMAN, iTextSharp.text.pdf.BaseFont.CP1250, true);
            iTextSharp.text.Paragraph header = new iTextSharp.text.Paragraph("Poročilo o interakcijah", new iTextSharp.text.Font(bf, 14));
            header.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            header.Font.SetStyle(1); // bold
            document.Add(header);
            document.Add(iTextSharp.text.Chunk.NEWLINE);

            // A null Interakcije is the error case. The title is still written, then Napaka in
            // bold if it is present. No table, legend or unknown-medication list follows.
            if (interactionAnalysis.Interakcije == null)
            {
                // error calling ws
                if (!string.IsNullOrEmpty(interactionAnalysis.Napaka))
                {
                    iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(interactionAnalysis.Napaka, new iTextSharp.text.Font(bf, 12));
                    paragraph.Font.SetStyle(1); // bold
                    document.Add(paragraph);
                    document.Add(iTextSharp.text.Chunk.NEWLINE);
                }

                // The out parameter has to be assigned before returning, so the caller gets an
                // empty list rather than null.
                documentIdList = new List<string>();
                return;
            }

            // The first of two header rows. Both arrays must hold exactly seven entries, one per
            // table column; otherwise the cells would wrap into the wrong rows.
            string[] headerTexts1 = {
                                       "Št.",
                                       "1. ZDRAVILO",
                                       "2. ZDRAVILO",
                                       "OT",
                                       "OPIS",
                                       string.Empty,
                                       string.Empty
                                   };
            string[] headerTexts2 = {
                                        "Int.",
                                        "ŠIFRA   NAZIV",
                                        "ŠIFRA   NAZIV",
                                        "T",
                                        "I",
                                        string.Empty,
                                        "NASTOP"
                                    };
            // Seven columns to match the header arrays and the seven cells that
            // AddInteractionToSummary adds per interaction.
            iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(7);
            table.WidthPercentage = 100;
            // The widths are relative and total 69. For example, each drug column takes 20/69,
            // about 29% of the full page width set just above.
            table.SetWidths(new int[] {4, 20, 20, 4, 5, 4, 12});
            table.SpacingBefore = 10;
            for (int i = 0; i < headerTexts1.Length; i++) {
                iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(headerTexts1[i]));
                cell.BackgroundColor = iTextSharp.text.BaseColor.LIGHT_GRAY;
                // The border is a bitmask of iTextSharp's Rectangle flags: TOP=1, BOTTOM=2,
                // LEFT=4, RIGHT=8. For the last three header cells, index 4 keeps top, bottom and
                // left, index 5 keeps top and bottom, and index 6 keeps top, bottom and right. The
                // three cells therefore read as one box under the OPIS label. Cells 0 to 3 keep
                // the default full box.
                if (i == headerTexts1.Length - 3) { cell.Border = 1 | 2 | 4; }
                if (i == headerTexts1.Length - 2) { cell.Border = 1 | 2; }
                if (i == headerTexts1.Length - 1) { cell.Border = 1 | 2 | 8; }
                table.AddCell(cell);
            }
            for (int i = 0; i < headerTexts2.Length; i++) {
                iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(headerTexts2[i]));
                cell.BackgroundColor = iTextSharp.text.BaseColor.LIGHT_GRAY;
                // Second header row: every cell keeps only its bottom edge. The first cell also
                // keeps its left edge (2+4=6) and the last its right edge (2+8=10), which closes
                // the header block at both sides.
                cell.Border = 2;
                if (i == 0) { cell.Border += 4; }
                if (i == headerTexts2.Length - 1) { cell.Border += 8; }
                table.AddCell(cell);
            }

            // Created only after the header rows are built. It fills in step with the table rows,
            // so list order equals row order.
            documentIdList = new List<string>();
            foreach (TALRITIX.eHealth.IK.Model.Interakcije.Interakcija interaction in interactionAnalysis.Interakcije) {
                // Uses enum comparison, so the maximum follows the underlying numeric order of
                // StopnjaTveganja, not the order in which the interactions arrive.
                if (interaction.StopnjaTveganja > maxStopnjaTveganja) {
                    maxStopnjaTveganja = interaction.StopnjaTveganja;
                }
                // The monograph lookup result may be null. AddInteractionToSummary then still adds
                // all seven cells but leaves the severity and onset cells empty.
                AddInteractionToSummary(table, interaction, documentIdList, interactionAnalysis.PoisciMonografijo(interaction));
            }

            // The table is added only after every row is built, so it lands in the document as a
            // single element after the title.
            document.Add(table);

            // The legend bitmap is written to PNG in memory and read back as a
            // System.Drawing.Image, which iTextSharp's GetInstance overload accepts. The same
            // round trip is used for every icon in this file.
            MemoryStream imageStream = new MemoryStream();
            TALRITIX.eHealth.IK.Properties.Resources.Legend.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
            iTextSharp.text.Image legenda = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            document.Add(legenda);
            // Closed only after document.Add, once iTextSharp has already taken the image.
            imageStream.Close();

            // Called last, so the unknown-medication list comes after the table and legend. It
            // writes nothing when the collection is null or empty.
            AddUnknownMedications(document, interactionAnalysis.NeznanaZdravila);
        }
        /// <summary>
        /// Appends exactly seven borderless white cells to the table, in this order: row number,
        /// first element, second element, StopnjaTveganja text, severity icon, severity letter and
        /// onset icon. It also records the interaction's DokumentId in documentIdList. Adding a
        /// different number of cells would shift every following row.
        /// </summary>
        public static void AddInteractionToSummary(iTextSharp.text.pdf.PdfPTable table, TALRITIX.eHealth.IK.Model.Interakcije.Interakcija interakcija, List<string> documentIdList, TALRITIX.eHealth.IK.Model.Interakcije.Monografija monografija) {
            documentIdList.Add(interakcija.DokumentId);
            // The row number is the list count after adding, so numbering starts at 1. For
            // example, the third interaction is labelled "3" and its id sits at documentIdList[2].
            // A repeated DokumentId is added again and gets its own number.
            int documentId = documentIdList.Count;

            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(documentId.ToString()));
            cell.BackgroundColor = iTextSharp.text.BaseColor.WHITE; cell.Border = 0; table.AddCell(cell);

            cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(GetInteractionElementName(interakcija.Element1)));
            cell.BackgroundColor = iTextSharp.text.BaseColor.WHITE; cell.Border = 0; table.AddCell(cell);

            cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(GetInteractionElementName(interakcija.Element2)));
            cell.BackgroundColor = iTextSharp.text.BaseColor.WHITE; cell.Border = 0; table.AddCell(cell);

            TALRITIX.eHealth.IK.Model.Interakcije.StopnjaTveganja stopnjaTveganja = interakcija.StopnjaTveganja;
            cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(stopnjaTveganja.ToString()));
            cell.BackgroundColor = iTextSharp.text.BaseColor.WHITE; cell.Border = 0; table.AddCell(cell);

            // Both severity cells are created even without a monograph, so the row always keeps
            // its seven columns.
            cell = new iTextSharp.text.pdf.PdfPCell();
            cell.BackgroundColor = iTextSharp.text.BaseColor.WHITE; cell.Border = 0;

            iTextSharp.text.pdf.PdfPCell cell2 = new iTextSharp.text.pdf.PdfPCell();
            cell2.BackgroundColor = iTextSharp.text.BaseColor.WHITE; cell2.Border = 0;

            if (monografija != null) {
                FillInteractionSeverityCell(cell, cell2, interakcija, monografija);
            }

            // The icon cell must be added before the letter cell to line up under the fifth and
            // sixth header columns.
            table.AddCell(cell); table.AddCell(cell2);

            // The onset cell is the seventh column, under the NASTOP header. It stays empty when
            // monografija is null or when no onset keyword matches.
            cell = new iTextSharp.text.pdf.PdfPCell();
            cell.BackgroundColor = iTextSharp.text.BaseColor.WHITE; cell.Border = 0;

            if (monografija != null) {
                FillInteractionOnsetCell(cell, interakcija, monografija);
            }

            table.AddCell(cell);
        }
        /// <summary>
        /// Builds the display name of one interaction element. When CbzSifra is set, it returns the
        /// code, a space, and CbzNaziv, falling back to Ime if CbzNaziv is empty. Otherwise it
        /// joins the Naziv of each Ucinkovine entry with ", " and appends the form name in
        /// brackets, if there is one. For example, two entries "a" and "b" with form "x" give "a, b
        /// (x)". When neither source is available, it returns an empty string.
        /// </summary>
        private static string GetInteractionElementName(TALRITIX.eHealth.IK.Model.Interakcije.ElementInterakcije element)
        {
            if (!string.IsNullOrEmpty(element.CbzSifra))
            {
                return element.CbzSifra + " " + (string.IsNullOrEmpty(element.CbzNaziv) ? element.Ime : element.CbzNaziv);
            }
            else if (element.Ucinkovine != null && element.Ucinkovine.Length > 0)
            {
                string farmacevtskaOblika = string.IsNullOrEmpty(element.FarmacevtskaOblikaNaziv) ? string.Empty : " (" + element.FarmacevtskaOblikaNaziv + ")";
                return string.Join(", ", element.Ucinkovine.Select(u => { return u.Naziv; }).ToArray()) + farmacevtskaOblika;
            }

            return string.Empty;
        }
        /// <summary>
        /// Puts an icon chosen by the pair of parsed ZanesljivostOcena and Resnost values into
        /// cell. It also puts a single-letter code chosen by the Resnost value alone into cell2.
        /// </summary>
        public static void FillInteractionSeverityCell(iTextSharp.text.pdf.PdfPCell cell, iTextSharp.text.pdf.PdfPCell cell2, TALRITIX.eHealth.IK.Model.Interakcije.Interakcija interakcija, TALRITIX.eHealth.IK.Model.Interakcije.Monografija monografija) {
            TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti zanesljivost = ParseOcenaZanesljivostiFromMonografija(monografija);
            TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije jakost = ParseJakostInterakcijeFromMonografija(monografija);

            // A single stream serves all the branches; the conditions are mutually exclusive, so
            // at most one branch writes to it.
            MemoryStream imageStream = new MemoryStream();
            iTextSharp.text.Image image = null;
            // Sixteen blocks cover all four OcenaZanesljivosti values the parser can return, each
            // combined with each of the four JakostInterakcije values it can return. Exactly one
            // block matches for any parsed pair. For example, Dobra with Zmerna loads S_MO_R_50.
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Slaba && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zanemarljiva) {
                TALRITIX.eHealth.IK.Properties.Resources.S_NA_R_25.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Slaba && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Majhna) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MI_R_25.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Slaba && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zmerna) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MO_R_25.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Slaba && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Velika) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MA_R_25.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }

            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Dobra && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zanemarljiva) {
                TALRITIX.eHealth.IK.Properties.Resources.S_NA_R_50.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Dobra && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Majhna) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MI_R_50.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Dobra && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zmerna) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MO_R_50.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Dobra && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Velika) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MA_R_50.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }

            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.ZeloDobra && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zanemarljiva) {
                TALRITIX.eHealth.IK.Properties.Resources.S_NA_R_75.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.ZeloDobra && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Majhna) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MI_R_75.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.ZeloDobra && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zmerna) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MO_R_75.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.ZeloDobra && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Velika) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MA_R_75.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }

            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Odlicna && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zanemarljiva) {
                TALRITIX.eHealth.IK.Properties.Resources.S_NA_R_100.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Odlicna && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Majhna) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MI_R_100.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Odlicna && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zmerna) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MO_R_100.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }
            if (zanesljivost == TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Odlicna && jakost == TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Velika) {
                TALRITIX.eHealth.IK.Properties.Resources.S_MA_R_100.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
            }

            // Each icon is scaled to 23×23 points whatever its source size, so all rows share one
            // height in this column.
            if (image != null) {
                image.ScaleAbsolute(23, 23);
                image.SpacingAfter = 1;
                cell.AddElement(image);
            }

            // The letter depends only on jakost. Any value outside the four listed cases leaves
            // cell2 empty.
            switch (jakost) {
                case TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zanemarljiva: cell2.AddElement(new iTextSharp.text.Chunk("W")); break;
                case TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Majhna: cell2.AddElement(new iTextSharp.text.Chunk("Y")); break;
                case TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zmerna: cell2.AddElement(new iTextSharp.text.Chunk("O")); break;
                case TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Velika: cell2.AddElement(new iTextSharp.text.Chunk("R")); break;
                default: break;
            }
        }
        /// <summary>
        /// Fills cell with an onset icon from the parsed Nastop value. ZZamikom gives a 64×29 point
        /// image and Hitro a 64×23 point one. NastopInterakcije.Null adds nothing, so the cell
        /// stays blank.
        /// </summary>
        public static void FillInteractionOnsetCell(iTextSharp.text.pdf.PdfPCell cell, TALRITIX.eHealth.IK.Model.Interakcije.Interakcija interakcija, TALRITIX.eHealth.IK.Model.Interakcije.Monografija monografija) {
            TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije nastop = ParseNastopFromMonografija(monografija);
            if (nastop != TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.Null) {
                MemoryStream imageStream = new MemoryStream();
                iTextSharp.text.Image image = null;
                if (nastop == TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.ZZamikom) {
                    TALRITIX.eHealth.IK.Properties.Resources.Onset_delayed.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                    image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
                    image.ScaleAbsolute(64, 29);
                    cell.AddElement(image);
                }
                else if (nastop == TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.Hitro) {
                    TALRITIX.eHealth.IK.Properties.Resources.Onset_rapid.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                    image = iTextSharp.text.Image.GetInstance(System.Drawing.Image.FromStream(imageStream), System.Drawing.Imaging.ImageFormat.Png);
                    image.ScaleAbsolute(64, 23);
                    cell.AddElement(image);
                }
            }
        }

        /// <summary>
        /// Writes a bold header line between two dashed lines for the first interaction whose
        /// DokumentId equals documentId. The number shown is index exactly as the caller passes it.
        /// When no interaction matches, nothing is written.
        /// </summary>
        public static void AddHtmlInterpretationDocumentHeader(iTextSharp.text.Document document, string documentId, TALRITIX.eHealth.IK.Model.Interakcije.AnalizaInterakcij interactionAnalysis, int index) {
            TALRITIX.eHealth.IK.Model.Interakcije.Interakcija unit = interactionAnalysis.Interakcije.FirstOrDefault(i => { return i.DokumentId == documentId; });
            if (unit != null) {
                TALRITIX.eHealth.IK.Model.Interakcije.StopnjaTveganja stopnjaTveganja = unit.StopnjaTveganja;
                // For example, index 3, elements named "X" and "Y" and StopnjaTveganja B give "3.
                // INTERAKCIJA [X -- Y] [B]" once the lines below are applied.
                string headerText = index.ToString() + ". INTERAKCIJA [" + GetInteractionElementName(unit.Element1) + " -- " + GetInteractionElementName(unit.Element2) + "]";
                string predlog = " [";
                string presledek = "]";
                string headerTextWithoutRecommendation = headerText + predlog + stopnjaTveganja.ToString() + presledek;

                iTextSharp.text.pdf.BaseFont bf = iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.TIMES_ROMAN, iTextSharp.text.pdf.BaseFont.CP1250, true);

                // A rule made of 90 hyphens. The same Paragraph instance is added both above and
                // below the header line.
                iTextSharp.text.Paragraph paragraphTop = new iTextSharp.text.Paragraph(new string('-', 90), new iTextSharp.text.Font(bf, 12));
                iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(headerTextWithoutRecommendation, new iTextSharp.text.Font(bf, 12));
                paragraph.Font.SetStyle(1); // bold
                paragraph.SpacingAfter = 0;
                document.Add(paragraphTop);
                document.Add(paragraph);
                document.Add(paragraphTop);
            }
        }
        /// <summary>
        /// Cleans the HTML with FixHtmlData, parses it with iTextSharp's HTMLWorker into elements,
        /// and adds them in order. A blank line then separates the result from whatever follows.
        /// </summary>
        public static void AddHtmlInterpretationDocument(iTextSharp.text.Document document, string text)
        {
            text = FixHtmlData(text);
            // No style sheet is passed, so HTMLWorker uses its default styles.
            var elements = iTextSharp.text.html.simpleparser.HTMLWorker.ParseToList(new StringReader(text), null);
            for (var k = 0; k < elements.Count; k++)
            {
                document.Add((iTextSharp.text.IElement)elements[k]);
            }
            document.Add(iTextSharp.text.Chunk.NEWLINE);
        }
        /// <summary>
        /// Rewrites Resnost in place, replacing text that contains an English keyword
        /// (case-insensitive) with the matching JakostInterakcije description. Each check reads the
        /// value as it stands after the previous checks. A null monograph or a null Resnost is left
        /// untouched.
        /// </summary>
        internal static void TranslateJakostInterakcijeFromMonografija(TALRITIX.eHealth.IK.Model.Interakcije.Monografija monografija) {
            if (monografija != null) {
                if (monografija.Resnost != null && monografija.Resnost.ToUpper().Contains("N/A")) { monografija.Resnost = TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zanemarljiva.GetDescription(); }
                if (monografija.Resnost != null && monografija.Resnost.ToUpper().Contains("MINOR")) { monografija.Resnost = TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Majhna.GetDescription(); }
                if (monografija.Resnost != null && monografija.Resnost.ToUpper().Contains("MODERATE")) { monografija.Resnost = TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zmerna.GetDescription(); }
                if (monografija.Resnost != null && monografija.Resnost.ToUpper().Contains("MAJOR")) { monografija.Resnost = TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Velika.GetDescription(); }
            }
        }
        /// <summary>
        /// Maps Resnost to JakostInterakcije. It accepts either the English keyword
        /// (case-insensitive) or the exact description text (case-sensitive), so it works whether
        /// or not the Translate method has already run. The first matching check wins. Null or
        /// unmatched input gives Zanemarljiva.
        /// </summary>
        private static TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije ParseJakostInterakcijeFromMonografija(TALRITIX.eHealth.IK.Model.Interakcije.Monografija monografija) {
            if (monografija != null) {
                if (monografija.Resnost != null && (monografija.Resnost.ToUpper().Contains("N/A") || monografija.Resnost.Contains(TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zanemarljiva.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zanemarljiva; }
                if (monografija.Resnost != null && (monografija.Resnost.ToUpper().Contains("MINOR") || monografija.Resnost.Contains(TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Majhna.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Majhna; }
                if (monografija.Resnost != null && (monografija.Resnost.ToUpper().Contains("MODERATE") || monografija.Resnost.Contains(TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zmerna.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zmerna; }
                if (monografija.Resnost != null && (monografija.Resnost.ToUpper().Contains("MAJOR") || monografija.Resnost.Contains(TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Velika.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Velika; }
            }
            return TALRITIX.eHealth.IK.Model.Interakcije.JakostInterakcije.Zanemarljiva;
        }
        /// <summary>
        /// Maps Zanesljivost to OcenaZanesljivosti in the order POOR, GOOD, FAIR, EXCELLENT, and
        /// the first match wins. For example, "Very Good" contains GOOD and yields ZeloDobra. Null
        /// or unmatched input falls back to Slaba, which puts the icon in the Slaba set.
        /// </summary>
        private static TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti ParseOcenaZanesljivostiFromMonografija(TALRITIX.eHealth.IK.Model.Interakcije.Monografija monografija) {
            if (monografija != null) {
                if (monografija.Zanesljivost != null && (monografija.Zanesljivost.ToUpper().Contains("POOR") || monografija.Zanesljivost.Contains(TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Slaba.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Slaba;  }
                if (monografija.Zanesljivost != null && (monografija.Zanesljivost.ToUpper().Contains("GOOD") || monografija.Zanesljivost.Contains(TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.ZeloDobra.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.ZeloDobra; }
                if (monografija.Zanesljivost != null && (monografija.Zanesljivost.ToUpper().Contains("FAIR") || monografija.Zanesljivost.Contains(TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Dobra.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Dobra; }
                if (monografija.Zanesljivost != null && (monografija.Zanesljivost.ToUpper().Contains("EXCELLENT") || monografija.Zanesljivost.Contains(TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Odlicna.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Odlicna; }
            }
            return TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Slaba;
        }
        /// <summary>
        /// Maps Nastop to ZZamikom or Hitro, checking DELAYED first. Anything else, including a
        /// null monograph, yields NastopInterakcije.Null, which makes FillInteractionOnsetCell
        /// leave the cell empty.
        /// </summary>
        private static TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije ParseNastopFromMonografija(TALRITIX.eHealth.IK.Model.Interakcije.Monografija monografija) {
            if (monografija != null) {
                if (monografija.Nastop != null && (monografija.Nastop.ToUpper().Contains("DELAYED") || monografija.Nastop.Contains(TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.ZZamikom.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.ZZamikom; }
                if (monografija.Nastop != null && (monografija.Nastop.ToUpper().Contains("RAPID") || monografija.Nastop.Contains(TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.Hitro.GetDescription()))) { return TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.Hitro; }
            }
            return TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.Null;
        }
        /// <summary>
        /// Rewrites Zanesljivost in place, replacing an English keyword with the matching
        /// OcenaZanesljivosti description. The Parse method above also recognises those
        /// descriptions. The checks run in sequence on the current value.
        /// </summary>
        internal static void TranslateOcenaZanesljivostiFromMonografija(TALRITIX.eHealth.IK.Model.Interakcije.Monografija monografija) {
            if (monografija != null) {
                if (monografija.Zanesljivost != null && monografija.Zanesljivost.ToUpper().Contains("POOR")) { monografija.Zanesljivost = TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Slaba.GetDescription(); }
                if (monografija.Zanesljivost != null && monografija.Zanesljivost.ToUpper().Contains("FAIR")) { monografija.Zanesljivost = TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Dobra.GetDescription(); }
                if (monografija.Zanesljivost != null && monografija.Zanesljivost.ToUpper().Contains("GOOD")) { monografija.Zanesljivost = TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.ZeloDobra.GetDescription(); }
                if (monografija.Zanesljivost != null && monografija.Zanesljivost.ToUpper().Contains("EXCELLENT")) { monografija.Zanesljivost = TALRITIX.eHealth.IK.Model.Interakcije.OcenaZanesljivosti.Odlicna.GetDescription(); }
            }
        }
        /// <summary>
        /// Rewrites Nastop in place, replacing RAPID or DELAYED text with the matching
        /// NastopInterakcije description. Any other value is left unchanged.
        /// </summary>
        internal static void TranslateNastopFromMonografija(TALRITIX.eHealth.IK.Model.Interakcije.Monografija monografija) {
            if (monografija != null) {
                if (monografija.Nastop != null && monografija.Nastop.ToUpper().Contains("RAPID")) { monografija.Nastop = TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.Hitro.GetDescription(); }
                if (monografija.Nastop != null && monografija.Nastop.ToUpper().Contains("DELAYED")) { monografija.Nastop = TALRITIX.eHealth.IK.Model.Interakcije.NastopInterakcije.ZZamikom.GetDescription(); }
            }
        }
        /// <summary>
        /// Prepares HTML for HTMLWorker in two passes. The inner Replace first turns every
        /// digits-plus-% run into a plain number through DropPercentage. The outer Replace then
        /// deletes every hr tag, in its opening, closing or self-closing form, with or without
        /// attributes.
        /// </summary>
        private static string FixHtmlData(string text)
        {
            string text1 = text;
            System.Text.RegularExpressions.MatchEvaluator callback = new System.Text.RegularExpressions.MatchEvaluator(DropPercentage);
            return System.Text.RegularExpressions.Regex.Replace(
                System.Text.RegularExpressions.Regex.Replace(text1, @"\d+%", callback), "</?hr[^>]*?/?>", "");
        }
        /// <summary>
        /// Called once per digits-plus-% match. It strips the % and parses the digits, returning
        /// "7" below 50 and "10" from 50 upward. For example, 49% becomes "7" and 50% becomes "10".
        /// </summary>
        private static string DropPercentage(System.Text.RegularExpressions.Match match)
        {
            var value = 0;
            // The regex only lets digits through, so parsing fails only when the number is too
            // large for an int. That match is then returned unchanged.
            if (int.TryParse(match.Value.Replace("%", string.Empty), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out value))
            {
                return value < 50 ? "7" : "10";
            }

            return match.Value;
        }
        /// <summary>
        /// Writes a bold heading, then one line per medication as NacionalnaSifra, a space and
        /// PoimenovanjeZdravila, followed by a blank line. A null or empty collection writes
        /// nothing at all, not even the heading.
        /// </summary>
        private static void AddUnknownMedications(iTextSharp.text.Document document, ICollection<TALRITIX.eHealth.IK.Model.Recepti.Zdravila.Zdravilo> unknownMedications) {
            if (unknownMedications != null && unknownMedications.Count > 0) {
                iTextSharp.text.pdf.BaseFont bf = iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.TIMES_ROMAN, iTextSharp.text.pdf.BaseFont.CP1250, true);
                iTextSharp.text.Paragraph header = new iTextSharp.text.Paragraph("Neznana zdravila:", new iTextSharp.text.Font(bf, 12));
                header.Font.SetStyle(1); // bold
                header.SpacingAfter = 0;
                document.Add(header);

                foreach (TALRITIX.eHealth.IK.Model.Recepti.Zdravila.Zdravilo zdravilo in unknownMedications) {
                    // Each Phrase is followed by its own NEWLINE chunk; without it, the entries
                    // would run together on one line.
                    document.Add(new iTextSharp.text.Phrase(zdravilo.NacionalnaSifra + " " + zdravilo.PoimenovanjeZdravila));
                    document.Add(iTextSharp.text.Chunk.NEWLINE);
                }
                document.Add(iTextSharp.text.Chunk.NEWLINE);
            }
        }
    }
}
