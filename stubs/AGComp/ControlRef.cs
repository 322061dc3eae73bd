// A stand-in for the AGComp picker control (ControlRef): a read-only text with the chosen
// object's name, a "..." button that asks the form to pick one and a clear button.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AGComp
{
	public class ControlRef : UserControl
	{
		public delegate void DelegateRefClick();
		public delegate void DelegateDelClick();
		public event DelegateRefClick EventRefClick;
		public event DelegateDelClick EventDelClick;

		private TextBox txtObj;
		private Button btnRef;
		private Button btnDel;
		private string _ObjText = "";
		private string _EmptyText = "";

		public ControlRef()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.txtObj = new TextBox();
			this.btnRef = new Button();
			this.btnDel = new Button();
			this.SuspendLayout();
			// 
			// txtObj
			// 
			this.txtObj.Dock = DockStyle.Fill;
			this.txtObj.Name = "txtObj";
			this.txtObj.ReadOnly = true;
			this.txtObj.TabStop = false;
			// 
			// btnRef
			// 
			this.btnRef.Dock = DockStyle.Right;
			this.btnRef.Name = "btnRef";
			this.btnRef.Size = new Size(22, 22);
			this.btnRef.Text = "...";
			this.btnRef.Click += new EventHandler(this.btnRef_Click);
			// 
			// btnDel
			// 
			this.btnDel.Dock = DockStyle.Right;
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new Size(22, 22);
			this.btnDel.Text = "X";
			this.btnDel.Click += new EventHandler(this.btnDel_Click);
			// 
			// ControlRef
			// 
			this.Controls.Add(this.txtObj);
			this.Controls.Add(this.btnRef);
			this.Controls.Add(this.btnDel);
			this.Name = "ControlRef";
			this.Size = new Size(200, 22);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public object Obj { get; set; }

		public string ObjText
		{
			get { return _ObjText; }
			set { _ObjText = value; ShowText(); }
		}

		// Shown while ObjText is empty, e.g. after the clear button.
		public string EmptyText
		{
			get { return _EmptyText; }
			set { _EmptyText = value; ShowText(); }
		}

		public bool EnabledBtn
		{
			set { btnRef.Enabled = value; }
		}

		public bool EnabledDel
		{
			set { btnDel.Enabled = value; }
		}

		private void ShowText()
		{
			txtObj.Text = String.IsNullOrEmpty(_ObjText) ? _EmptyText : _ObjText;
		}

		private void btnRef_Click(object sender, EventArgs e)
		{
			if (EventRefClick != null)
				EventRefClick();
		}

		// The callers' handlers only drop their own selection, so the text is cleared here.
		private void btnDel_Click(object sender, EventArgs e)
		{
			ObjText = "";
			if (EventDelClick != null)
				EventDelClick();
		}
	}
}
