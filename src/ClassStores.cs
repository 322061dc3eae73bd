/*
 * Keeps the stores as a WinForms tree. The root node is named "s" and holds a ClassStore with ID
 * 0; each child node is named "s" plus the store ID, and its Tag is the store itself. Edit sets a
 * node's text, icon and color from its store, and Add uses Edit before attaching the node and
 * incrementing Count.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Comp
{
    public class ClassStores
    {
        private TreeNode _Node;
        public TreeNode Node
        {
            get { return _Node; }
            set { _Node = value; }
        }

        private int _Count;
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }

        public ClassStores()
        {
            CreateParent();
        }

        public ClassStores(ClassStores src)
        {
            CreateParent();
            // Copies only the children of the source root under a fresh root. Count stays 0 after
            // a copy, and each copied node shares the same ClassStore object as its source.
            foreach (TreeNode node in src.Node.Nodes)
            {
                ClassTree.CopyNode(node, _Node.Nodes);
            }
        }

        private void CreateParent()
        {
            // create root
            ClassStore obj = new ClassStore();
            obj.ID = 0;
            obj.Name = ClassLoc.Str("Store");
            _Node = new TreeNode();
            _Node.Name = "s";
            Edit(_Node, obj);

            _Count = 0;
        }

        public TreeNode Add(TreeNode parentNode, ClassStore obj)
        {
            TreeNode node = new TreeNode();
            node.Name = "s" + obj.ID.ToString();
            Edit(node, obj);

            parentNode.Nodes.Add(node);
            _Count++;

            return node;
        }

        public void Edit(TreeNode node, ClassStore obj)
        {
            node.Text = obj.Name;
            if (ClassConfig.glStoreEx && obj.Description != "") node.Text += " - [" + obj.Description + "]";
            node.Tag = obj;
            node.ImageKey = "s";
            node.SelectedImageKey = "s";
           
            node.BackColor = Color.Empty;
            if (obj.Full)
            {
                node.BackColor = Color.LightPink;
            }
            // Block is checked after Full, so a store that is both full and blocked shows gray,
            // not pink.
            if (obj.Block)
            {
                node.BackColor = Color.LightGray;
            }
        }
    }
}
