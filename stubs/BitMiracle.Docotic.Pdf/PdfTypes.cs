// Stand-in for the Docotic.Pdf library (BitMiracle.Docotic.Pdf), which is not served: the value
// types, enums, fonts, colours and permissions that the product uses.
using System;
using iTextSharp.text.pdf;

namespace BitMiracle.Docotic.Pdf
{
    public enum PdfBuiltInFont { Helvetica, TimesRoman }

    public enum PdfTextAlign { Center }

    public enum PdfVerticalAlign { Middle }

    // Clockwise page rotation in steps of 90 degrees.
    public enum PdfRotation { Rotate0 = 0, Rotate90 = 1, Rotate180 = 2, Rotate270 = 3 }

    public enum PdfEncryptionAlgorithm { None, RC4V128 }

    public struct PdfRectangle
    {
        public PdfRectangle(double x, double y, double width, double height)
        {
            X = x; Y = y; Width = width; Height = height;
        }

        public double X { get; }
        public double Y { get; }
        public double Width { get; }
        public double Height { get; }

        public override string ToString()
        {
            return string.Format("{{X={0}, Y={1}, Width={2}, Height={3}}}", X, Y, Width, Height);
        }
    }

    public struct PdfSize
    {
        public PdfSize(double width, double height)
        {
            Width = width; Height = height;
        }

        public double Width { get; }
        public double Height { get; }
    }

    public abstract class PdfColor
    {
        internal abstract void ApplyFill(PdfContentByte cb);
    }

    public class PdfRgbColor : PdfColor
    {
        private readonly int m_r, m_g, m_b;

        public PdfRgbColor(int red, int green, int blue)
        {
            m_r = red; m_g = green; m_b = blue;
        }

        internal override void ApplyFill(PdfContentByte cb)
        {
            cb.SetRgbColorFill(m_r, m_g, m_b);
        }
    }

    public class PdfFont
    {
        internal PdfFont(PdfBuiltInFont font)
        {
            BaseFont = iTextSharp.text.pdf.BaseFont.CreateFont(
                font == PdfBuiltInFont.TimesRoman ? iTextSharp.text.pdf.BaseFont.TIMES_ROMAN : iTextSharp.text.pdf.BaseFont.HELVETICA,
                iTextSharp.text.pdf.BaseFont.CP1252, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
        }

        internal iTextSharp.text.pdf.BaseFont BaseFont { get; }
    }

    // Each flag maps to one bit of the PDF permission mask (PDF Reference, standard security handler).
    public class PdfPermissions
    {
        public bool PrintDocument { get; set; } = true;
        public bool ModifyContents { get; set; } = true;
        public bool CopyContents { get; set; } = true;
        public bool ModifyAnnotations { get; set; } = true;
        public bool FillFormFields { get; set; } = true;
        public bool ExtractContents { get; set; } = true;
        public bool AssembleDocument { get; set; } = true;
        public bool PrintFaithfulCopy { get; set; } = true;

        internal int ToMask()
        {
            int mask = 0;
            if (PrintDocument) mask |= 4;
            if (ModifyContents) mask |= 8;
            if (CopyContents) mask |= 16;
            if (ModifyAnnotations) mask |= 32;
            if (FillFormFields) mask |= 256;
            if (ExtractContents) mask |= 512;
            if (AssembleDocument) mask |= 1024;
            if (PrintFaithfulCopy) mask |= 2048;
            return mask;
        }
    }
}
