/*
 * Gives a grid a pop-up menu that lists its columns, puts a check on each visible one, and shows
 * or hides a column when its item is clicked.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Comp
{
    public class ClassTabMenu
    {
        private ContextMenuStrip contextMenuGrid;
        private DataGridView grid;

        public ClassTabMenu(DataGridView pGrid)
        {
            grid = pGrid;
            contextMenuGrid = new ContextMenuStrip();
            contextMenuGrid.Opening += new CancelEventHandler(contextMenuGrid_Opening);
            contextMenuGrid.ItemClicked += new ToolStripItemClickedEventHandler(contextMenuGrid_ItemClicked);
        }

        private void contextMenuGrid_Opening(object sender, CancelEventArgs e)
        {
            // The list is rebuilt each time the menu opens so it matches the grid's current
            // columns. Each item's Name is its column's Name, which the click handler uses to find
            // the column.
            contextMenuGrid.Items.Clear();
            foreach (DataGridViewColumn col in grid.Columns)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = col.Name;
                item.Text = col.HeaderText;
                item.Checked = col.Visible;
                contextMenuGrid.Items.Add(item);
            }
        }

        private void contextMenuGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            grid.Columns[e.ClickedItem.Name].Visible = !grid.Columns[e.ClickedItem.Name].Visible;
        }

        public void Show()
        {
            contextMenuGrid.Visible = true;
            contextMenuGrid.Show(grid, 0, 0);
        }
    }
}
