/*
 * Copies a tree node and all its descendants into a target collection, adding each node before
 * recursing into its children.
 */
using System.Windows.Forms;

namespace Comp
{
    public static class ClassTree
    {
        public static void CopyNode(TreeNode node, TreeNodeCollection dest)
        {
            TreeNode newNode = new TreeNode();
            newNode.Name = node.Name;
            newNode.Text = node.Text;
            // The Tag object is shared, not copied, so both trees point at the same data.
            newNode.Tag = node.Tag;
            newNode.ImageKey = node.ImageKey;
            newNode.SelectedImageKey = node.SelectedImageKey;
            newNode.BackColor = node.BackColor;
            dest.Add(newNode);
            foreach (TreeNode child in node.Nodes)
            {
                CopyNode(child, newNode.Nodes);
            }
        }
    }
}
