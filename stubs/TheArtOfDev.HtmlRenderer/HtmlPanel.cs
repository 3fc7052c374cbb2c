// Stand-in for HtmlRenderer.WinForms' HtmlPanel, which NuGet does not serve here: the members the
// product calls (015 ItemDetailsForm, BrowserDialog, WDMessageBox.ShowHTML). Text holds HTML; the
// panel shows its text content (block tags and <br> break lines, entities decoded), wrapped to
// the panel's width and scrollable.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace TheArtOfDev.HtmlRenderer.WinForms
{
    public class HtmlPanel : ScrollableControl
    {
        private static readonly Regex s_LineBreaks = new Regex(@"<\s*(br|/p|/div|/li|/h[1-6]|/tr)\s*/?\s*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex s_Hidden = new Regex(@"<\s*(style|script|head)[^>]*>.*?<\s*/\s*\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);
        private static readonly Regex s_Tags = new Regex(@"<[^>]*>", RegexOptions.Compiled);
        private static readonly Regex s_Spaces = new Regex(@"[ \t\r\n]+", RegexOptions.Compiled);

        private string m_PlainText = string.Empty;

        public HtmlPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            AutoScroll = true;
        }

        /// <summary>
        /// CSS applied before the document's own; kept for the callers, not interpreted.
        /// </summary>
        public string BaseStylesheet { get; set; }

        /// <summary>
        /// The HTML shown.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                m_PlainText = ToPlainText(value);
                UpdateScrollSize();
                Invalidate();
            }
        }

        /// <summary>
        /// The text content of the HTML as it is drawn.
        /// </summary>
        public string PlainText
        {
            get { return m_PlainText; }
        }

        public static string ToPlainText(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }
            string text = s_Hidden.Replace(html, string.Empty);
            text = s_Spaces.Replace(text, " ");
            text = s_LineBreaks.Replace(text, "\n");
            text = s_Tags.Replace(text, string.Empty);
            text = HttpUtility.HtmlDecode(text);
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = lines[i].Trim();
            }
            return string.Join("\n", lines).Trim();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush back = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            Rectangle bounds = new Rectangle(AutoScrollPosition.X + 4, AutoScrollPosition.Y + 4, TextWidth(), Math.Max(AutoScrollMinSize.Height, ClientSize.Height));
            TextRenderer.DrawText(e.Graphics, m_PlainText, Font, bounds, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }

        private int TextWidth()
        {
            return Math.Max(20, ClientSize.Width - 8 - SystemInformation.VerticalScrollBarWidth);
        }

        private void UpdateScrollSize()
        {
            Size size = TextRenderer.MeasureText(m_PlainText, Font, new Size(TextWidth(), 100000), TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            AutoScrollMinSize = new Size(0, size.Height + 8);
        }
    }
}
