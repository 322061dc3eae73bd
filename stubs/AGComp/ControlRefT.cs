// A stand-in for the AGComp picker control with a tree button (ControlRefT): ControlRef plus a
// button that asks the form to pick from a tree (FormVedPok).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AGComp
{
	public class ControlRefT : ControlRef
	{
		public delegate void DelegateTreeClick();
		public event DelegateTreeClick EventTreeClick;

		private Button btnTree;

		public ControlRefT()
		{
			this.btnTree = new Button();
			this.btnTree.Dock = DockStyle.Right;
			this.btnTree.Name = "btnTree";
			this.btnTree.Size = new Size(22, 22);
			this.btnTree.Text = "T";
			this.btnTree.Click += new EventHandler(this.btnTree_Click);
			this.Controls.Add(this.btnTree);
			// between the "..." and the clear button
			this.Controls.SetChildIndex(this.btnTree, 2);
			this.Name = "ControlRefT";
		}

		public bool EnabledTree
		{
			set { btnTree.Enabled = value; }
		}

		private void btnTree_Click(object sender, EventArgs e)
		{
			if (EventTreeClick != null)
				EventTreeClick();
		}
	}
}
