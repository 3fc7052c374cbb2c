/*
 * Writes a fixed one-page PDF text to a file named by the caller, creates the directory first and
 * returns the combined path.
 */
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace GarbeVik.Stubs {
  [ExcludeFromCodeCoverage]
  public class PdfGenerator : IPdfGenerator {
    private readonly string smallPdfData = "%PDF-1.1\\n\r\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\\n\r\n2 0 obj<</Type/Pages/Kids [3 0 R]/Count 1/MediaBox [0 0 300 144]>>endobj\\n\r\n3 0 obj<</Type/Page/Parent 2 0 R/Resources<</Font<</F1<</Type/Font/Subtype/Type1/BaseFont/Times-Roman>> >> >>/Contents 4 0 R>>endobj\\n\r\n4 0 obj<</Length 55>>\\n\r\nstream\\n\r\nBT /F1 18 Tf 0 0 Td (Hello World) Tj ET\\n\r\nendstream\\n\r\nendobj\\n\r\nxref\\n\r\n0 5\\n\r\n0000000000 65535 f\\n\r\n0000000018 00000 n\\n\r\n0000000077 00000 n\\n\r\n0000000178 00000 n\\n\r\n0000000457 00000 n\\n\r\ntrailer\\n\r\n  <<  /Root 1 0 R\\n\r\n      /Size 5\\n\r\n  >>\\n\r\nstartxref\\n\r\n348\\n\r\n%%EOF\\n";

    public string Generate(string directory, string filename) {
      string pdfPath = Path.Combine(directory, filename);
      // CreateDirectory does nothing when the directory exists and creates any missing parent
      // folders, so the write below never fails for a missing folder.
      Directory.CreateDirectory(directory);
      // WriteAllText overwrites any existing file of the same name.
      File.WriteAllText(pdfPath, smallPdfData);
      return pdfPath;
    }
  }
}
