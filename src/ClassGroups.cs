/*
 * Keeps the category tree as Windows Forms tree nodes under one root node, with each category's
 * ClassGroup stored in its node's Tag. GetList walks the tree depth-first, parent before children,
 * and returns the groups in that order. On the way it fills each group's ParentName from its
 * parent node. Count is only stored here; this class never updates it.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace Comp
{
    public class ClassGroups
    {
        private TreeNode _Node;             // основной узел
        private int _Count;                 // Кол-во групп

        public TreeNode Node
        {
            get { return this._Node; }
            set { this._Node = value; }
        }
        /// <summary>
        /// Кол-во загруженных групп
        /// </summary>
        public int Count
        {
            get { return this._Count; }
            set { this._Count = value; }
        }
        public ClassGroups()
        {
            _Node = new TreeNode();
            // The root gets the name and image key z and no Tag, so groups directly under it keep
            // whatever ParentName they already had.
            _Node.Name = "z";
            _Node.Text = ClassLoc.Str("CategoriesOfComponents");
            _Node.ImageKey = "z";
            _Node.SelectedImageKey = "z";            
            _Count = 0;
        }

        public List<ClassGroup> GetList()           // Сканирование дерева и возврат списка групп
        {
            List<ClassGroup> listGroups = new List<ClassGroup>();
            Scan(listGroups, _Node.Nodes);
            return listGroups;
        }

        private void Scan(List<ClassGroup> listGroups, TreeNodeCollection Nodes)
        {
            foreach (TreeNode node in Nodes)
            {
                // Nodes without a Tag are not listed, but their children still are, since the
                // recursion below runs for every node.
                if( node.Tag != null)
                {
                    ClassGroup group = (ClassGroup)node.Tag;
                    if (node.Parent.Tag != null)
                        group.ParentName = ((ClassGroup)node.Parent.Tag).Name;
                    listGroups.Add(group);
                }
                Scan(listGroups, node.Nodes);
            }
        }
    }
}
