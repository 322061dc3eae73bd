/*
 * Holds products as a WinForms tree under a root node named "z" that has no Tag, and turns that
 * tree into a flat list. GetList walks the nodes depth-first, parents before children, and sets
 * each product's Parent from the node above it. FullQty works on such a list to multiply
 * quantities along a chain of parents.
 */
using System.Collections.Generic;

using System.Windows.Forms;

namespace Comp
{
    public class ClassStructures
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

        public ClassStructures()
        {
            _Node = new TreeNode();
            _Node.Name = "z";
            _Node.Text = ClassLoc.Str("Products");
            _Node.ImageKey = "z";
            _Node.SelectedImageKey = "z";
            _Count = 0;
        }

        public List<ClassProduct> GetList()
        {
            List<ClassProduct> listProducts = new List<ClassProduct>();

            Scan(listProducts, _Node.Nodes);
            return listProducts;
        }

        private void Scan(List<ClassProduct> listProducts, TreeNodeCollection Nodes)
        {
            foreach (TreeNode node in Nodes)
            {
                if (node.Tag != null)
                {
                    ClassProduct product = (ClassProduct)node.Tag;
                    // Top-level nodes sit under the untagged root, so their products keep whatever
                    // Parent they already had.
                    if (node.Parent.Tag != null)
                    {
                        product.Parent = ((ClassProduct)node.Parent.Tag).ID;
                    }
                    listProducts.Add(product);
                }
                Scan(listProducts, node.Nodes);
            }
        }

        public static int FullQty(List<ClassStructure> Struct, ClassStructure structItem)
        {
            int id = structItem.Product.ID;
            int parent = structItem.ParentID;
            bool matched = false;
            int result = 1;
            // Scans from the end toward the start, so ancestors must come before their descendants
            // in the list. The first match needs both the same product and the same parent; later
            // matches only need the product to be the previous match's parent. With A, then B
            // under A with Qty 2, then C under B with Qty 3, C gives 3 * 2 * A's Qty.
            for (int i = Struct.Count - 1; i >= 0; i--)
            {
                if (Struct[i].Product.ID == id && (Struct[i].ParentID == parent || matched))
                {
                    result = result * Struct[i].Qty;
                    id = Struct[i].ParentID;
                    parent = -1;
                    matched = true;
                }
            }
            return result;
        }
    }
}
