/*
 * A tool strip renderer that draws items tagged with a ServerEmailPair as two lines: the email in
 * dark gray at (35, 0), then the server in the item's fore color at (35, 15). All other items use
 * the default text rendering.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalmeDex.UI.Dialogs
{
    class AccountRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            base.OnRenderItemCheck(e);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // The exact type comparison sends subclasses of ServerEmailPair to the default
            // rendering as well.
            if (e.Item.Tag == null || e.Item.Tag.GetType() != typeof(ServerEmailPair))
            {
                base.OnRenderItemText(e);
                return;
            }
            ServerEmailPair account = (ServerEmailPair)e.Item.Tag;

            using (Brush emailBrush = new SolidBrush(Color.FromArgb(67, 67, 67)))
            {
                e.Graphics.DrawString(account.Email, e.Item.Font, emailBrush, 35, 0);
            }

            using (Brush serverBrush = new SolidBrush(e.Item.ForeColor))
            {
                e.Graphics.DrawString(account.Server, e.Item.Font, serverBrush, 35, 15);
            }
        }
    }
}
