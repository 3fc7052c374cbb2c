/*
 * Shows a server's folder hierarchy as a tree with check boxes. LoadFolders replaces every node
 * with one root for the server and recursively adds each folder below it, all checked and
 * expanded. CheckedFolders then walks the tree from that root and returns the full paths of the
 * checked folder nodes. LoadFolders must run first, because CheckedFolders reads the first root
 * node.
 */
using WELSAVO.Interfaces;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DalmeDex.UI.Sync
{
    public partial class ServerFoldersTreeView : TreeView
    {
        public ServerFoldersTreeView()
        {
            InitializeComponent();
        }

        public void LoadFolders(IVDR vdr, List<IServerFolder> folders)
        {
            this.Nodes.Clear();
            TreeNode root = new TreeNode();
            root.Text = vdr.Name;
            root.Checked=true;
            root.Tag = vdr;
            this.Nodes.Add(root);
            AddFolders(root, folders);
            root.ExpandAll();
            this.SelectedNode = root;

            this.Enabled = true;
        }

        private void AddFolders(TreeNode folderNode, List<IServerFolder> subfolders)
        {
            foreach (IServerFolder item in subfolders)
            {
                 TreeNode node = new TreeNode();
                 node.Text = item.Name;
                 node.Tag = item;
                node.ImageIndex = 0;
                 node.Checked = true;
                 folderNode.Nodes.Add(node);
                AddFolders(node, item.Children);
            }
        }

        public List<string> CheckedFolders()
        {
            List<string> checkedFolders = new List<string>();
            CollectCheckedFolders(this.Nodes[0], ref checkedFolders);
            return checkedFolders;
        }

        private void CollectCheckedFolders(TreeNode node, ref List<string> list)
        {
            // The root's Tag holds the server object, not a folder, so its path is never collected
            // even when it is checked.
            if (node.Checked && node.Tag is IServerFolder)
            {
                list.Add(((IServerFolder)node.Tag).FullPath);
            }
            foreach (TreeNode childNode in node.Nodes)
            {
                CollectCheckedFolders(childNode, ref list);
            }
        }
    }
}
