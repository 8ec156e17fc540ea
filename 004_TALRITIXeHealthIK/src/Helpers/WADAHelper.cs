/*
 * Builds a PDF report with iTextSharp from an AnalizaWADA, one entry per item in its Zdravila
 * list. CreateDocument opens a Document bound to a MemoryStream and registers a page event that
 * writes a page label at the top of each page; the caller then adds content with AddWADASummary,
 * AddWADAAnalysis and AddUnknownMedications. The summary table and the detailed sections are
 * linked by named destinations "Zdravilo_N", where N is the 1-based position of the item in
 * Zdravila, so both methods must walk the same list in the same order. Header cells get a vertical
 * gradient drawn by a cell event, and value cells get a flat light-blue background.
 */
using System;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TALRITIX.eHealth.IK.Model.Interakcije;

namespace TALRITIX.eHealth.IK.Helpers
{
    public class WADAHelper
    {
        /// <summary>
        /// Returns the document already opened, so content can be added right away, and hands the
        /// PdfWriter back through the out parameter because the gradient cell events need it to
        /// create shadings. The page event is attached before Open so it is in place from the first
        /// page onward.
        /// </summary>
        public static Document CreateDocument(AnalizaWADA wadaAnalysis, MemoryStream memoryStream, BaseFont bf, out PdfWriter writer)
        {
            Document document = new Document();
            writer = PdfWriter.GetInstance(document, memoryStream);
            WriterPageEvent pageEvent = new WriterPageEvent(bf);
            writer.PageEvent = pageEvent;
            document.Open();
            document.AddAuthor("IK");
            document.AddSubject("Interpretacija WADA");
            document.AddTitle("Poročilo o zdravilih na WADA seznamu");
            return document;
        }

        public static void AddWADAAnalysis(Document document, AnalizaWADA wadaAnalysis, PdfWriter writer, BaseFont bf)
        {
            // Incremented before use, so the first item gets "Zdravilo_1", the same number
            // AddWADASummary gives it. This keeps each summary link pointing at its own detail
            // section.
            int counter = 0;

            foreach (var wadaZdravilo in wadaAnalysis.Zdravila)
            {
                counter++;

                PdfPTable table;
                PdfPCell cell;
                Font font;

                table = new PdfPTable(1);
                table.WidthPercentage = 100f;
                table.SpacingBefore = 20f;
                table.SetWidths(new int[] { 100 });
                font = new Font(bf, 14, Font.BOLD, iTextSharp.text.BaseColor.WHITE);
                // The title joins KodaCBZ and the monograph name with a space. Trim removes the
                // spare space when the monograph name is empty; for example "ABC" with no
                // monograph gives "ABC", not "ABC ".
                string naziv = wadaZdravilo.KodaCBZ;
                if (wadaZdravilo.Monografija != null)
                {
                    naziv = naziv + " " + wadaZdravilo.Monografija.Naziv.ToString();
                }
                naziv = naziv.Trim();
                Chunk chunk = new Chunk(naziv, font);
                // Marks this heading as a named destination that the link chunks in
                // AddWADAZdraviloToSummary jump to.
                chunk.SetLocalDestination("Zdravilo_" + counter.ToString());
                cell = new PdfPCell(new Phrase(chunk));
                // Type 0 selects the blue gradient pair in GradientBackgroundEvent.
                GradientBackgroundEvent backgroundEvent = new GradientBackgroundEvent(writer,0);
                cell.CellEvent = backgroundEvent;
                cell.Border = 0;
                cell.AddElement(chunk);
                table.AddCell(cell);
                document.Add(table);

                // Six cells fill two columns row by row: status beside out-of-competition,
                // severity beside women, and substance beside section. Keep the number of cells
                // even, or the last row is left incomplete.
                table = new PdfPTable(2);
                table.WidthPercentage = 100f;
                table.SpacingBefore = 2f;
                table.SetWidths(new int[] { 50, 50 });
                font = new Font(bf, 12, Font.BOLD, iTextSharp.text.BaseColor.BLACK);
                cell = new PdfPCell(new Phrase(wadaZdravilo.Status, font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
                cell.Border = 0;
                table.AddCell(cell);
                font = new Font(bf, 12, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                cell = new PdfPCell(new Phrase("Dovoljeno izven tekmovanj: " + (wadaZdravilo.DovoljenoIzvenTekmovanj ? "JA" : "NE"), font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
                cell.Border = 0;
                table.AddCell(cell);
                // Resnost, Ucinkovina and Sekcija may be null. Each one falls back to an empty
                // value after its label rather than dropping the cell, so the grid stays aligned.
                cell = new PdfPCell(new Phrase("Resnost: " + (wadaZdravilo.Resnost != null ? wadaZdravilo.Resnost.Naziv : string.Empty), font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
                cell.Border = 0;
                table.AddCell(cell);
                cell = new PdfPCell(new Phrase("Dovoljeno za ženske: " + (wadaZdravilo.DovoljenoZaZenske ? "JA" : "NE"), font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
                cell.Border = 0;
                table.AddCell(cell);
                cell = new PdfPCell(new Phrase("Snov: " + (wadaZdravilo.Ucinkovina != null ? wadaZdravilo.Ucinkovina.Naziv : string.Empty), font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
                cell.Border = 0;
                table.AddCell(cell);
                // Code and name are joined and trimmed the same way as the title, so a missing
                // code does not leave a leading space.
                cell = new PdfPCell(new Phrase("Sekcija: " + ((wadaZdravilo.Sekcija != null ? (wadaZdravilo.Sekcija.Koda + " " + wadaZdravilo.Sekcija.Naziv).Trim() : string.Empty)), font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
                cell.Border = 0;
                table.AddCell(cell);
                document.Add(table);

                table = new PdfPTable(1);
                table.WidthPercentage = 100f;
                table.SpacingBefore = 2f;
                table.SetWidths(new int[] { 100 });
                font = new Font(bf, 13, Font.BOLD, iTextSharp.text.BaseColor.WHITE);
                cell = new PdfPCell(new Phrase("Monografija", font));
                backgroundEvent = new GradientBackgroundEvent(writer, 0);
                cell.CellEvent = backgroundEvent;
                cell.Border = 0;
                table.AddCell(cell);
                document.Add(table);

                // A width of 95% with right alignment indents the monograph block under its
                // full-width heading.
                table = new PdfPTable(1);
                table.WidthPercentage = 95f;
                table.HorizontalAlignment = Element.ALIGN_RIGHT;
                table.SpacingBefore = 2f;
                table.SetWidths(new int[] { 100 });
                font = new Font(bf, 12, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                cell = new PdfPCell(new Phrase("Opozorilo", font));
                backgroundEvent = new GradientBackgroundEvent(writer, 0);
                cell.CellEvent = backgroundEvent;
                cell.Border = 0;
                table.AddCell(cell);
                font = new Font(bf, 12, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                // When Monografija is null, each of the three text cells shows an empty string,
                // but the label rows above them are still drawn.
                cell = new PdfPCell(new Phrase(wadaZdravilo.Monografija != null ? wadaZdravilo.Monografija.Opozorila.ToString() : string.Empty, font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
                cell.Border = 0;
                table.AddCell(cell);
                font = new Font(bf, 12, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                cell = new PdfPCell(new Phrase("Komentar", font));
                backgroundEvent = new GradientBackgroundEvent(writer, 0);
                cell.CellEvent = backgroundEvent;
                cell.Border = 0;
                table.AddCell(cell);
                font = new Font(bf, 12, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                cell = new PdfPCell(new Phrase(wadaZdravilo.Monografija != null ? wadaZdravilo.Monografija.Komentar.ToString() : string.Empty, font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
                cell.Border = 0;
                table.AddCell(cell);
                font = new Font(bf, 12, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                cell = new PdfPCell(new Phrase("Opombe", font));
                backgroundEvent = new GradientBackgroundEvent(writer, 0);
                cell.CellEvent = backgroundEvent;
                cell.Border = 0;
                table.AddCell(cell);
                font = new Font(bf, 12, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                cell = new PdfPCell(new Phrase(wadaZdravilo.Monografija != null ? wadaZdravilo.Monografija.Opombe.ToString() : string.Empty, font));
                cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
                cell.Border = 0;
                table.AddCell(cell);
                document.Add(table);
                // The blank line separates one item's block from the next one.
                document.Add(Chunk.NEWLINE);
            }
        }

        /// <summary>
        /// Draws a centred title and then one table: a six-cell gradient header row followed by
        /// exactly six cells per item from AddWADAZdraviloToSummary, so every item fills one row in
        /// column order.
        /// </summary>
        public static void AddWADASummary(Document document, AnalizaWADA wadaAnalysis, PdfWriter writer, BaseFont bf)
        {
            Paragraph p = new Paragraph("Poročilo WADA", new Font(bf, 15));
            p.Alignment = Element.ALIGN_CENTER;
            p.Font.SetStyle(Font.BOLD);
            document.Add(p);

            string[] headerrow = 
                { "Št.", "Šifra", "Naziv", "Status", "Resnost", "Snov" };
            PdfPTable table = new PdfPTable(6);
            table.WidthPercentage = 100f;
            table.SpacingBefore = 20f;
            // These are relative widths; they sum to 87, so for example the name column gets 31/87
            // of the table width, about 36%.
            table.SetWidths(new int[] { 4, 10, 31, 18, 12, 12 });
            Font font = new Font(bf, 13, Font.BOLD, iTextSharp.text.BaseColor.WHITE);
            for (int i = 0; i < headerrow.Length; i++)
            {
                PdfPCell cell = new PdfPCell(new Phrase(headerrow[i], font));
                GradientBackgroundEvent backgroundEvent = new GradientBackgroundEvent(writer, 0); 
                cell.CellEvent = backgroundEvent;
                cell.Border = 0;
                // Only the header labels from index 3 onward (status, severity, substance) are
                // centred; the data cells below keep the default alignment.
                if (i >= 3) cell.HorizontalAlignment = Element.ALIGN_CENTER;
                table.AddCell(cell);
            }
            // Starts at 1 and is incremented after use, matching the numbering in AddWADAAnalysis.
            int counter = 1;
            foreach (var wadaZdravilo in wadaAnalysis.Zdravila)
            {
                AddWADAZdraviloToSummary(table, wadaZdravilo, counter, bf);
                counter++;
            }
            document.Add(table);
            document.Add(Chunk.NEWLINE);
        }

        /// <summary>
        /// Of the interface callbacks, only OnStartPage does anything; the other methods are empty
        /// so that the interface is fully implemented.
        /// </summary>
        private class WriterPageEvent : IPdfPageEvent
        {
            private BaseFont _bf;

            public WriterPageEvent(BaseFont bf)
            {
                _bf = bf;
            }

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

            public void OnStartPage(PdfWriter writer, Document document)
            {
                // writer.PageNumber is the page being started, so the label reads "Stran 1" on the
                // first page, and the chunk is added as the first content of that page.
                string text = "Stran " + writer.PageNumber;
                Chunk c = new Chunk(text, new Font(_bf, 12));
                document.Add(c);
            }
        }

        /// <summary>
        /// Draws a vertical two-colour gradient behind a table cell. Type 0 uses the blue pair and
        /// any other value uses the grey-blue pair; every use in this file passes 0.
        /// </summary>
        private class GradientBackgroundEvent : IPdfPCellEvent
        {

            private PdfWriter w;

            private int type;

            public GradientBackgroundEvent(PdfWriter w, int type)
            {
                this.w = w;
                this.type = type;
            }

            public void CellLayout(PdfPCell cell, iTextSharp.text.Rectangle position, PdfContentByte[] canvases)
            {
                // Start and end share the left x coordinate and run from the cell's bottom to its
                // top. The first colour therefore sits at the bottom and the second at the top,
                // with the blend going vertically.
                PdfShading axial = PdfShading.SimpleAxial(w, position.Left, position.Bottom, position.Left, position.Top,
                        type == 0 ? new BaseColor(93, 126, 160) : new BaseColor(70, 95, 110),
                        type == 0 ? new BaseColor(150, 200, 249) : new BaseColor(107, 138, 160));
                PdfShadingPattern pattern = new PdfShadingPattern(axial);
                ShadingColor sc = new ShadingColor(pattern);
                // Drawing on the background canvas puts the gradient under the cell's text instead
                // of over it.
                PdfContentByte cb = canvases[PdfPTable.BACKGROUNDCANVAS];
                position.BackgroundColor = sc;
                cb.Rectangle(position);
            }
        }

        /// <summary>
        /// Adds exactly six cells, in the header's order: counter, code, name, status, severity and
        /// substance. Changing the count shifts every following row out of line with the header.
        /// </summary>
        private static void AddWADAZdraviloToSummary(PdfPTable table, WADAZdravilo wadaZdravilo, int counter, BaseFont bf)
        {
            Font fontDefault = new Font(bf, 12, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
            Font fontLink = new Font(bf, 12, Font.UNDERLINE, iTextSharp.text.BaseColor.BLUE);
            PdfPCell cell;
            cell = new PdfPCell(new Phrase(counter.ToString(), fontDefault));
            cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
            cell.Border = 0;
            table.AddCell(cell);
            // Both the code and the name are link chunks pointing to "Zdravilo_" plus counter. For
            // example, the third item links to "Zdravilo_3", which AddWADAAnalysis sets on that
            // item's heading. The links only resolve if that method also writes into the same
            // document.
            cell = new PdfPCell(new Phrase(new Chunk(wadaZdravilo.KodaCBZ, fontLink).SetLocalGoto("Zdravilo_" + counter.ToString())));
            cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
            cell.Border = 0;
            table.AddCell(cell);
            string naziv = wadaZdravilo.KodaCBZ;
            if (wadaZdravilo.Monografija != null)
            {
                naziv = naziv + " " + wadaZdravilo.Monografija.Naziv.ToString();
            }
            naziv = naziv.Trim();
            cell = new PdfPCell(new Phrase(new Chunk(naziv, fontLink).SetLocalGoto("Zdravilo_" + counter.ToString())));
            cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
            cell.Border = 0;
            table.AddCell(cell);
            cell = new PdfPCell(new Phrase(wadaZdravilo.Status, fontDefault));
            cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
            cell.Border = 0;
            table.AddCell(cell);
            string resnost = string.Empty;
            if (wadaZdravilo.Resnost != null)
            {
                resnost = wadaZdravilo.Resnost.Naziv;
            }
            cell = new PdfPCell(new Phrase(resnost, fontDefault));
            cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
            cell.Border = 0;
            table.AddCell(cell);
            string ucinkovina = string.Empty;
            if (wadaZdravilo.Ucinkovina != null)
            {
                ucinkovina = wadaZdravilo.Ucinkovina.Naziv;
            }
            cell = new PdfPCell(new Phrase(ucinkovina, fontDefault));
            cell.BackgroundColor = new iTextSharp.text.BaseColor(231, 243, 251);
            cell.Border = 0;
            table.AddCell(cell);
        }

        /// <summary>
        /// Adds nothing for a null or empty array. Otherwise it writes a bold heading, then each
        /// name on its own line, then one extra blank line.
        /// </summary>
        public static void AddUnknownMedications(Document document, string[] unknownMedications)
        {
            if ((unknownMedications != null) && (unknownMedications.Length > 0))
            {
                // This creates its own Times Roman base font with the Cp1250 code page instead of
                // receiving one as a parameter. It is used only for the heading; the names are
                // added as plain Phrases with the default font.
                BaseFont bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, "Cp1250", BaseFont.EMBEDDED);
                var p = new Paragraph("Neznana zdravila / zdravila, ki niso na seznamu WADA:", new Font(bf, 12));
                p.Font.SetStyle(Font.BOLD);
                p.SpacingAfter = 0;
                document.Add(p);
                foreach (string name in unknownMedications)
                {
                    document.Add(new Phrase(name));
                    document.Add(Chunk.NEWLINE);
                }
                document.Add(Chunk.NEWLINE);
            }
        }

        /// <summary>
        /// Returns the largest Stopnja among the entries, using LINQ Max over the selected values.
        /// podatki must not be null, because Select is called on it directly.
        /// </summary>
        private static StopnjaKontraindikacije GetStopnjaTveganja(KontraindikacijaPodatki[] podatki)
        {
            return podatki.Select(p => p.Stopnja).Max();
        }
    }
}
