// Stand-in for the Docotic.Pdf library (BitMiracle.Docotic.Pdf.PdfCanvas, PdfBrush), which is not
// served: text measuring with iTextSharp's built-in fonts, and text drawing collected per page and
// written on Save. Coordinates start top-left, y growing down; rotation is counter-clockwise.
using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;

namespace BitMiracle.Docotic.Pdf
{
    public class PdfBrush
    {
        private int m_opacity = 100;

        public PdfColor Color { get; set; } = new PdfRgbColor(0, 0, 0);

        // Percent, 0 to 100.
        public int Opacity
        {
            get { return m_opacity; }
            set
            {
                if (value < 0 || value > 100)
                    throw new ArgumentOutOfRangeException("value", value, "Opacity must be from 0 to 100.");
                m_opacity = value;
            }
        }
    }

    public class PdfCanvas
    {
        // Affine matrices as [a b c d e f], applied to row vectors: x' = a*x + c*y + e, y' = b*x + d*y + f.
        private double[] m_transform = { 1, 0, 0, 1, 0, 0 };
        private readonly double[] m_toPdf;
        private readonly List<Action<PdfContentByte>> m_operations = new List<Action<PdfContentByte>>();

        internal PdfCanvas(PdfFont defaultFont, double cropLeft, double cropTop)
        {
            Font = defaultFont;
            m_toPdf = new double[] { 1, 0, 0, -1, cropLeft, cropTop };
        }

        public PdfFont Font { get; set; }

        public double FontSize { get; set; } = 12;

        public PdfBrush Brush { get; } = new PdfBrush();

        public void TranslateTransform(double offsetX, double offsetY)
        {
            m_transform = Multiply(new double[] { 1, 0, 0, 1, offsetX, offsetY }, m_transform);
        }

        public void RotateTransform(double angle)
        {
            double rad = angle * Math.PI / 180;
            double cos = Math.Cos(rad), sin = Math.Sin(rad);
            m_transform = Multiply(new double[] { cos, -sin, sin, cos, 0, 0 }, m_transform);
        }

        public double GetTextWidth(string text)
        {
            return Font.BaseFont.GetWidthPoint(text, (float)FontSize);
        }

        public PdfSize MeasureText(string text)
        {
            float size = (float)FontSize;
            double height = Font.BaseFont.GetFontDescriptor(BaseFont.ASCENT, size) - Font.BaseFont.GetFontDescriptor(BaseFont.DESCENT, size);
            return new PdfSize(GetTextWidth(text), height);
        }

        public void DrawString(string text, PdfRectangle bounds, PdfTextAlign align, PdfVerticalAlign verticalAlign)
        {
            BaseFont font = Font.BaseFont;
            float size = (float)FontSize;
            double ascent = font.GetFontDescriptor(BaseFont.ASCENT, size);
            double descent = font.GetFontDescriptor(BaseFont.DESCENT, size);
            // Centred horizontally, and the glyph box centred vertically in the bounds.
            double x = bounds.X + (bounds.Width - GetTextWidth(text)) / 2;
            double baseline = bounds.Y + bounds.Height / 2 + (ascent + descent) / 2;
            // Glyphs grow up, canvas y grows down: flip the text space at the baseline.
            double[] m = Multiply(Multiply(new double[] { 1, 0, 0, -1, x, baseline }, m_transform), m_toPdf);
            PdfColor color = Brush.Color;
            float opacity = Brush.Opacity / 100f;

            m_operations.Add(cb =>
            {
                cb.SaveState();
                PdfGState state = new PdfGState();
                state.FillOpacity = opacity;
                cb.SetGState(state);
                color.ApplyFill(cb);
                cb.BeginText();
                cb.SetFontAndSize(font, size);
                cb.SetTextMatrix((float)m[0], (float)m[1], (float)m[2], (float)m[3], (float)m[4], (float)m[5]);
                cb.ShowText(text);
                cb.EndText();
                cb.RestoreState();
            });
        }

        internal void WriteTo(PdfContentByte cb)
        {
            foreach (Action<PdfContentByte> operation in m_operations)
                operation(cb);
        }

        private static double[] Multiply(double[] first, double[] then)
        {
            return new double[]
            {
                first[0] * then[0] + first[1] * then[2],
                first[0] * then[1] + first[1] * then[3],
                first[2] * then[0] + first[3] * then[2],
                first[2] * then[1] + first[3] * then[3],
                first[4] * then[0] + first[5] * then[2] + then[4],
                first[4] * then[1] + first[5] * then[3] + then[5],
            };
        }
    }
}
