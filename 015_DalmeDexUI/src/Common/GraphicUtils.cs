using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DalmeDex.UI.Common
{
    public static class GraphicUtils
    {
        /// <summary>
        /// Width of the whole desktop (all screens). WPF's SystemParameters gives it on Windows;
        /// elsewhere (no WPF under Mono) Windows Forms' SystemInformation does.
        /// </summary>
        public static int VirtualScreenWidth
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT ? WpfVirtualScreenWidth() : SystemInformation.VirtualScreen.Width;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int WpfVirtualScreenWidth()
        {
            return (int)System.Windows.SystemParameters.VirtualScreenWidth;
        }

        /// <summary>
        /// Draws a one-pixel line on the control's surface (it is gone at the control's next
        /// repaint).
        /// </summary>
        public static void DrawLine(Control control, int x1, int y1, int x2, int y2, Color color)
        {
            using (Graphics g = control.CreateGraphics())
            using (Pen pen = new Pen(color))
            {
                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// A copy of the image drawn with the given opacity (0 transparent .. 1 opaque).
        /// </summary>
        public static Image ChangeOpacity(Image image, float opacity)
        {
            Bitmap bmp = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = opacity;
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    g.DrawImage(image, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            return bmp;
        }
    }
}
