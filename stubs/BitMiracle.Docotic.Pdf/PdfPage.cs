// Stand-in for the Docotic.Pdf library (BitMiracle.Docotic.Pdf.PdfPage), which is not served:
// page geometry read with iTextSharp and one drawing canvas per page.
using iTextSharp.text.pdf;

namespace BitMiracle.Docotic.Pdf
{
    public class PdfPage
    {
        private readonly PdfDocument m_document;
        private readonly iTextSharp.text.Rectangle m_cropBox;
        private PdfCanvas m_canvas;

        internal PdfPage(PdfDocument document, PdfReader reader, int pageNumber)
        {
            m_document = document;
            m_cropBox = reader.GetCropBox(pageNumber);
            iTextSharp.text.Rectangle mediaBox = reader.GetPageSize(pageNumber);
            Width = mediaBox.Width;
            Height = mediaBox.Height;
            int rotation = ((reader.GetPageRotation(pageNumber) % 360) + 360) % 360;
            Rotation = (PdfRotation)(rotation / 90);
        }

        public PdfRectangle CropBox
        {
            get { return new PdfRectangle(m_cropBox.Left, m_cropBox.Bottom, m_cropBox.Width, m_cropBox.Height); }
        }

        public PdfRotation Rotation { get; }

        public double Width { get; }

        public double Height { get; }

        // Canvas coordinates start at the top-left corner of the crop box, y growing down.
        public PdfCanvas Canvas
        {
            get
            {
                if (m_canvas == null)
                    m_canvas = new PdfCanvas(m_document.AddFont(PdfBuiltInFont.Helvetica), m_cropBox.Left, m_cropBox.Top);
                return m_canvas;
            }
        }

        internal bool HasCanvas { get { return m_canvas != null; } }
    }
}
