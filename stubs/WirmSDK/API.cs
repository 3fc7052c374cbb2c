// Stand-in for WirmSDK (the product's outside protection SDK, not to be had): only the member the
// PDF launcher (009) calls. It decides from the file itself, the way the product marks the PDFs it
// protects (019 CPDFProcessor encrypts them with a random owner password): a protected file is a
// PDF whose trailer (or cross-reference stream dictionary) refers to an encryption dictionary,
// "/Encrypt n g R" or an inline "/Encrypt <<...>>". Any other file is not protected, nor is one
// it can't read (missing, locked): that goes on to the ordinary viewer, which reports it.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace WirmSDK
{
    public static class API
    {
        private const string PDF_HEADER = "%PDF-";

        // The header may follow up to 1024 bytes of leading garbage (PDF 1.7, annex H).
        private const int HEADER_SEARCH_LENGTH = 1024;

        private static readonly Regex EncryptEntry = new Regex(@"/Encrypt\s*(\d+\s+\d+\s+R|<<)", RegexOptions.CultureInvariant);

        public static bool IsProtected(string filePath)
        {
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(filePath);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }

            // Latin-1 keeps one character a byte, so the PDF syntax reads as text.
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(bytes);

            int header = text.IndexOf(PDF_HEADER, StringComparison.Ordinal);
            if (header < 0 || header > HEADER_SEARCH_LENGTH)
                return false;

            return EncryptEntry.IsMatch(text);
        }
    }
}
