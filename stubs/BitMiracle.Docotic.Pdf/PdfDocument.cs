// Stand-in for the Docotic.Pdf library (BitMiracle.Docotic.Pdf.PdfDocument), which is not served:
// opens a PDF with iTextSharp, collects what the page canvases draw, and on Save writes it through
// a PdfStamper with the chosen encryption and permissions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using iTextSharp.text.pdf;

namespace BitMiracle.Docotic.Pdf
{
    public class PdfDocument : IDisposable
    {
        private readonly byte[] m_source;
        private PdfReader m_reader;
        private readonly Dictionary<PdfBuiltInFont, PdfFont> m_fonts = new Dictionary<PdfBuiltInFont, PdfFont>();

        public PdfDocument(Stream stream)
        {
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                m_source = copy.ToArray();
            }
            m_reader = new PdfReader(m_source);
            List<PdfPage> pages = new List<PdfPage>();
            for (int i = 1; i <= m_reader.NumberOfPages; i++)
                pages.Add(new PdfPage(this, m_reader, i));
            Pages = new ReadOnlyCollection<PdfPage>(pages);
        }

        public int PageCount { get { return Pages.Count; } }

        public ReadOnlyCollection<PdfPage> Pages { get; }

        public string OwnerPassword { get; set; } = string.Empty;

        public PdfEncryptionAlgorithm Encryption { get; set; } = PdfEncryptionAlgorithm.None;

        public PdfPermissions Permissions { get; } = new PdfPermissions();

        public PdfFont AddFont(PdfBuiltInFont font)
        {
            PdfFont result;
            if (!m_fonts.TryGetValue(font, out result))
            {
                result = new PdfFont(font);
                m_fonts.Add(font, result);
            }
            return result;
        }

        public void Save(Stream stream)
        {
            PdfReader reader = new PdfReader(m_source);
            PdfStamper stamper = new PdfStamper(reader, stream);
            stamper.Writer.CloseStream = false;
            if (Encryption == PdfEncryptionAlgorithm.RC4V128)
            {
                byte[] owner = string.IsNullOrEmpty(OwnerPassword) ? null : Encoding.UTF8.GetBytes(OwnerPassword);
                stamper.SetEncryption(null, owner, Permissions.ToMask(), PdfWriter.STANDARD_ENCRYPTION_128);
            }
            for (int i = 0; i < Pages.Count; i++)
            {
                if (Pages[i].HasCanvas)
                    Pages[i].Canvas.WriteTo(stamper.GetOverContent(i + 1));
            }
            stamper.Close();
            reader.Close();
        }

        public void Dispose()
        {
            if (m_reader != null)
            {
                m_reader.Close();
                m_reader = null;
            }
        }
    }
}
