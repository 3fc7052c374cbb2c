using System.Drawing;
using System.Windows.Forms;
using DalmeDex.UI.Properties;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Controls.Common
{
    /// <summary>
    /// A tree node that draws itself (the tree is owner-drawn): its text, greyed when disabled,
    /// with the selection font and a highlight when selected.
    /// </summary>
    public class DrawableTreeNode : TreeNode
    {
        public DrawableTreeNode(string text, bool enabled)
            : base(text)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; protected set; }

        public virtual void Draw(DrawTreeNodeEventArgs args, Font font, Font fontOnSelection)
        {
            Rectangle bounds = args.Bounds;
            if (bounds.IsEmpty)
            {
                return;
            }
            bool selected = (args.State & TreeNodeStates.Selected) != 0;
            Font textFont = selected && fontOnSelection != null ? fontOnSelection : font;
            Color back = selected && Enabled ? SystemColors.Highlight : TreeView.BackColor;
            Color fore = !Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : TreeView.ForeColor;

            using (Brush brush = new SolidBrush(TreeView.BackColor))
            {
                args.Graphics.FillRectangle(brush, new Rectangle(0, bounds.Top, TreeView.ClientSize.Width, bounds.Height));
            }
            // Expand glyph: a '+' or '-' before nodes that have children.
            int left = bounds.Left;
            if (Nodes.Count > 0)
            {
                TextRenderer.DrawText(args.Graphics, IsExpanded ? "-" : "+", font, new Point(left - 14, bounds.Top), TreeView.ForeColor);
            }
            Size size = TextRenderer.MeasureText(Text, textFont);
            using (Brush brush = new SolidBrush(back))
            {
                args.Graphics.FillRectangle(brush, new Rectangle(left, bounds.Top, size.Width, bounds.Height));
            }
            TextRenderer.DrawText(args.Graphics, Text, textFont, new Point(left, bounds.Top + 1), fore);
        }
    }

    /// <summary>
    /// A workspace; selectable when the user may view it and it is not synced already.
    /// </summary>
    public class RoomNode : DrawableTreeNode
    {
        public RoomNode(string name, bool selectable, IVDR room, bool isPersonal, bool isSynced)
            : base(name, selectable)
        {
            Room = room;
            IsPersonal = isPersonal;
            IsSynced = isSynced;
        }

        public IVDR Room { get; private set; }

        public bool IsPersonal { get; private set; }

        public bool IsSynced { get; private set; }
    }

    /// <summary>
    /// A folder of a workspace (FolderID is the server's folder id).
    /// </summary>
    public class FolderNode : RoomNode
    {
        public FolderNode(string name, bool selectable, IVDR room, long folderId)
            : base(name, selectable, room, false, false)
        {
            FolderID = folderId;
        }

        public long FolderID { get; private set; }
    }

    /// <summary>
    /// Placeholder child shown while a workspace's folders load.
    /// </summary>
    public class LoadingNode : DrawableTreeNode
    {
        public LoadingNode()
            : base(Resources.LoadingFoldersText, false)
        {
        }
    }

    public class EmptyWorkspaceNode : DrawableTreeNode
    {
        public EmptyWorkspaceNode()
            : base(Resources.EmptyWorkspaceText, false)
        {
        }
    }

    /// <summary>
    /// The only child of a synced workspace: its folders are in the sync folder already.
    /// </summary>
    public class SyncedWorkspaceChildNode : DrawableTreeNode
    {
        public SyncedWorkspaceChildNode()
            : base(Resources.SyncedWorkspaceChildText, false)
        {
        }
    }
}
