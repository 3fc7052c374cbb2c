using System;
using System.IO;
using System.Linq;
using System.Text;
using DalmeDex.PDF.Processor;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;
using PigDocument = UglyToad.PdfPig.PdfDocument;

namespace DalmeDexPDFProcessor.Tests
{
    public class CPDFProcessorTests
    {
        // Bits of the permission mask that a reader honours: print, modify, copy, annotate, forms,
        // extract, assemble, faithful print.
        private const int PermissionBits = 4 | 8 | 16 | 32 | 256 | 512 | 1024 | 2048;

        // Two A4 pages with a line of text each; the second page is shown rotated by 90 degrees.
        private static byte[] MakePdf()
        {
            var plain = new MemoryStream();
            var doc = new Document(PageSize.A4);
            PdfWriter.GetInstance(doc, plain);
            doc.Open();
            doc.Add(new Paragraph("Hello page one"));
            doc.NewPage();
            doc.Add(new Paragraph("Hello page two"));
            doc.Close();

            var reader = new PdfReader(plain.ToArray());
            reader.GetPageN(2).Put(PdfName.Rotate, new PdfNumber(90));
            var rotated = new MemoryStream();
            new PdfStamper(reader, rotated).Close();
            return rotated.ToArray();
        }

        private static byte[] Process(string watermarkText, string topPos, string midPos, string btmPos, int permissions, bool horizontal = false)
        {
            return new CPDFProcessor().AddWatermarkAndPermissions(MakePdf(), watermarkText, horizontal,
                topPos, "", "10", "RED", "0.5", "0", "TOPLINE {UserEmail}", "{datetime}", null, null,
                btmPos, "", "", "blue", "bad", "0", "BOTTOMLINE", null, null, null,
                midPos, "", "20", "GRAY", "0.3", "0", "MIDLINE {UserName}", null,
                permissions, "viewer@example.com", "http://127.0.0.1/doc");
        }

        private static void AssertWholeEncryptedPdf(byte[] result, int expectedPermissions)
        {
            // The file ends with its end-of-file marker and the line break after it.
            Assert.EndsWith("%%EOF\n", Encoding.ASCII.GetString(result, result.Length - 10, 10));
            var reader = new PdfReader(result);
            Assert.True(reader.IsEncrypted());
            Assert.Equal(expectedPermissions, reader.Permissions & PermissionBits);
            Assert.Equal(2, reader.NumberOfPages);
            reader.Close();
        }

        private static string Text(UglyToad.PdfPig.Content.Page page)
        {
            return string.Concat(page.Letters.Select(l => l.Value));
        }

        private static double BaselineOf(UglyToad.PdfPig.Content.Page page, string word)
        {
            int index = Text(page).IndexOf(word, StringComparison.Ordinal);
            Assert.True(index >= 0, word + " not on page");
            return page.Letters[index].StartBaseLine.Y;
        }

        [Fact]
        public void WatermarkAndProtect_PlacesBandsAndSetsPermissions()
        {
            byte[] result = Process("user@example.com", "top", "Middle", "BOTTOM", 4 | 16);

            // Print (4) also grants faithful print (2048) through the 2052 mask.
            AssertWholeEncryptedPdf(result, 4 | 16 | 2048);
            using (PigDocument pdf = PigDocument.Open(result))
            {
                var page = pdf.GetPage(1);
                string text = Text(page);
                Assert.Contains("Hello page one", text);
                Assert.Contains("TOPLINE user@example.com", text);
                Assert.Contains("MIDLINE user@ example.com", text);
                Assert.Contains(" UTC", text);
                Assert.DoesNotContain("{", text);
                double height = page.Height;
                // Top band 40 pt below the upper edge, bottom band 40 pt above the lower edge.
                Assert.InRange(BaselineOf(page, "TOPLINE"), height - 60, height - 40);
                Assert.InRange(BaselineOf(page, "BOTTOMLINE"), 40, 60);
                // The middle band runs diagonally: its letters climb from left to right.
                double midY = BaselineOf(page, "MIDLINE");
                Assert.InRange(midY, 60, height - 60);
                int mid = Text(page).IndexOf("MIDLINE", StringComparison.Ordinal);
                Assert.True(page.Letters[mid + 6].StartBaseLine.Y > page.Letters[mid].StartBaseLine.Y);

                Assert.Contains("MIDLINE", Text(pdf.GetPage(2)));
            }
        }

        [Fact]
        public void NoBandPosition_DrawsWatermarkTextDiagonallyOnly()
        {
            byte[] result = Process("user@example.com", "", "", "", 4);

            AssertWholeEncryptedPdf(result, 4 | 2048);
            using (PigDocument pdf = PigDocument.Open(result))
            {
                var page = pdf.GetPage(1);
                string text = Text(page);
                Assert.DoesNotContain("LINE", text);
                int at = text.IndexOf("user@ example.com", StringComparison.Ordinal);
                Assert.True(at >= 0);
                Assert.True(page.Letters[at + 6].StartBaseLine.Y > page.Letters[at].StartBaseLine.Y);
            }
        }

        [Fact]
        public void NoBandPosition_Horizontal_DrawsWatermarkTextLevelOnThePage()
        {
            byte[] result = Process("user@example.com", "", "", "", 4, horizontal: true);

            using (PigDocument pdf = PigDocument.Open(result))
            {
                var page = pdf.GetPage(1);
                int at = Text(page).IndexOf("user@ example.com", StringComparison.Ordinal);
                Assert.True(at >= 0);
                var letters = page.Letters.Skip(at).Take("user@ example.com".Length).ToList();
                Assert.All(letters, l => Assert.Equal(letters[0].StartBaseLine.Y, l.StartBaseLine.Y, 3));
                // Centred across the page.
                Assert.Equal(page.Width / 2, (letters[0].StartBaseLine.X + letters.Last().EndBaseLine.X) / 2, 0);
            }
        }

        [Fact]
        public void NoWatermarkText_SetsPermissionsOnly()
        {
            byte[] result = Process("", "TOP", "MIDDLE", "BOTTOM", 4 | 16);

            AssertWholeEncryptedPdf(result, 4 | 16);
            using (PigDocument pdf = PigDocument.Open(result))
            {
                Assert.Equal("Hello page one", Text(pdf.GetPage(1)));
                Assert.Equal("Hello page two", Text(pdf.GetPage(2)));
            }
        }
    }
}
