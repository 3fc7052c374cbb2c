using System.Drawing;
using System.Windows.Forms;

namespace DalmeDex.UI.Controls
{
    /// <summary>
    /// A panel drawn with a one-pixel border in BorderColor.
    /// </summary>
    public class CustomBorder : Panel
    {
        public Color BorderColor { get; set; } = Color.FromArgb(171, 173, 179);

        public CustomBorder()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
        }
    }
}
