namespace Comp
{
	partial class FormOutputs
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolDel;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statusInfo;
		private System.Windows.Forms.ToolStripStatusLabel statusSumma;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripDropDownButton toolAdd;
		private System.Windows.Forms.ToolStripMenuItem toolAddComp;
		private System.Windows.Forms.ToolStripMenuItem toolAddProduct;
		private System.Windows.Forms.ToolStripMenuItem toolAddKit;
		private System.Windows.Forms.ContextMenuStrip contextMenuTable;
		private System.Windows.Forms.ToolStripMenuItem toolContextDel;
		private System.Windows.Forms.ToolStripMenuItem toolAddBatch;
		private System.Windows.Forms.Panel panel1;
		private AGComp.ControlRef refDoc;
		private System.Windows.Forms.Label lblDoc;
		private System.Windows.Forms.PictureBox picInfo;
		private System.Windows.Forms.DataGridView grid;
		private System.Windows.Forms.ToolStripButton toolNew;
		private System.Windows.Forms.ToolStripButton toolOpen;
		private System.Windows.Forms.ToolStripButton toolSave;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOutputs));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolNew = new System.Windows.Forms.ToolStripButton();
			this.toolOpen = new System.Windows.Forms.ToolStripButton();
			this.toolSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolAdd = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolAddComp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolAddProduct = new System.Windows.Forms.ToolStripMenuItem();
			this.toolAddBatch = new System.Windows.Forms.ToolStripMenuItem();
			this.toolAddKit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusSumma = new System.Windows.Forms.ToolStripStatusLabel();
			this.contextMenuTable = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolContextDel = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.refDoc = new AGComp.ControlRef();
			this.lblDoc = new System.Windows.Forms.Label();
			this.picInfo = new System.Windows.Forms.PictureBox();
			this.grid = new System.Windows.Forms.DataGridView();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.contextMenuTable.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolNew,
			this.toolOpen,
			this.toolSave,
			this.toolStripSeparator1,
			this.toolAdd,
			this.toolDel});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(834, 39);
			this.toolStrip1.TabIndex = 5;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolNew
			// 
			this.toolNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolNew.Image = ((System.Drawing.Image)(resources.GetObject("toolNew.Image")));
			this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolNew.Name = "toolNew";
			this.toolNew.Size = new System.Drawing.Size(36, 36);
			this.toolNew.Text = "Новая накладная...";
			this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
			// 
			// toolOpen
			// 
			this.toolOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolOpen.Image")));
			this.toolOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolOpen.Name = "toolOpen";
			this.toolOpen.Size = new System.Drawing.Size(36, 36);
			this.toolOpen.Text = "Добавить к существующей накладной...";
			this.toolOpen.Click += new System.EventHandler(this.toolOpen_Click);
			// 
			// toolSave
			// 
			this.toolSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolSave.Image = ((System.Drawing.Image)(resources.GetObject("toolSave.Image")));
			this.toolSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolSave.Name = "toolSave";
			this.toolSave.Size = new System.Drawing.Size(36, 36);
			this.toolSave.Text = "Сохранить накладную";
			this.toolSave.Click += new System.EventHandler(this.toolSave_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAddComp,
			this.toolAddProduct,
			this.toolAddBatch,
			this.toolAddKit});
			this.toolAdd.Image = global::Comp.Properties.Resources.Document_2_Add;
			this.toolAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Size = new System.Drawing.Size(45, 36);
			this.toolAdd.Text = "Добавить";
			// 
			// toolAddComp
			// 
			this.toolAddComp.Name = "toolAddComp";
			this.toolAddComp.Size = new System.Drawing.Size(274, 22);
			this.toolAddComp.Text = "Добавить компонент...";
			this.toolAddComp.Click += new System.EventHandler(this.toolAddComp_Click);
			// 
			// toolAddProduct
			// 
			this.toolAddProduct.Name = "toolAddProduct";
			this.toolAddProduct.Size = new System.Drawing.Size(274, 22);
			this.toolAddProduct.Text = "Добавить на изделие...";
			this.toolAddProduct.Click += new System.EventHandler(this.toolAddProduct_Click);
			// 
			// toolAddBatch
			// 
			this.toolAddBatch.Name = "toolAddBatch";
			this.toolAddBatch.Size = new System.Drawing.Size(274, 22);
			this.toolAddBatch.Text = "Добавить на партию...";
			this.toolAddBatch.Click += new System.EventHandler(this.toolAddBatch_Click);
			// 
			// toolAddKit
			// 
			this.toolAddKit.Name = "toolAddKit";
			this.toolAddKit.Size = new System.Drawing.Size(274, 22);
			this.toolAddKit.Text = "Добавить производственный заказ...";
			this.toolAddKit.Click += new System.EventHandler(this.toolAddKit_Click);
			// 
			// toolDel
			// 
			this.toolDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolDel.Image = ((System.Drawing.Image)(resources.GetObject("toolDel.Image")));
			this.toolDel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolDel.Name = "toolDel";
			this.toolDel.Size = new System.Drawing.Size(36, 36);
			this.toolDel.Text = "Удалить запись";
			this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusInfo,
			this.statusSumma});
			this.statusStrip1.Location = new System.Drawing.Point(0, 319);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(834, 22);
			this.statusStrip1.TabIndex = 11;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// statusInfo
			// 
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Size = new System.Drawing.Size(98, 17);
			this.statusInfo.Text = "Итого на сумму:";
			// 
			// statusSumma
			// 
			this.statusSumma.Name = "statusSumma";
			this.statusSumma.Size = new System.Drawing.Size(28, 17);
			this.statusSumma.Text = "0.00";
			// 
			// contextMenuTable
			// 
			this.contextMenuTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolContextDel});
			this.contextMenuTable.Name = "contextMenuTable";
			this.contextMenuTable.ShowImageMargin = false;
			this.contextMenuTable.Size = new System.Drawing.Size(134, 26);
			// 
			// toolContextDel
			// 
			this.toolContextDel.Name = "toolContextDel";
			this.toolContextDel.Size = new System.Drawing.Size(133, 22);
			this.toolContextDel.Text = "Удалить запись";
			this.toolContextDel.Click += new System.EventHandler(this.toolDel_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.refDoc);
			this.panel1.Controls.Add(this.lblDoc);
			this.panel1.Controls.Add(this.picInfo);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panel1.Location = new System.Drawing.Point(0, 39);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(834, 32);
			this.panel1.TabIndex = 14;
			// 
			// refDoc
			// 
			this.refDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.refDoc.EmptyText = "...";
			this.refDoc.ForeColor = System.Drawing.SystemColors.ControlText;
			this.refDoc.Location = new System.Drawing.Point(99, 3);
			this.refDoc.MaximumSize = new System.Drawing.Size(330, 22);
			this.refDoc.MinimumSize = new System.Drawing.Size(100, 22);
			this.refDoc.Name = "refDoc";
			this.refDoc.Obj = null;
			this.refDoc.ObjText = "...";
			this.refDoc.Size = new System.Drawing.Size(330, 22);
			this.refDoc.TabIndex = 40;
			// 
			// lblDoc
			// 
			this.lblDoc.AutoSize = true;
			this.lblDoc.Location = new System.Drawing.Point(27, 7);
			this.lblDoc.Name = "lblDoc";
			this.lblDoc.Size = new System.Drawing.Size(66, 13);
			this.lblDoc.TabIndex = 39;
			this.lblDoc.Text = "Накладная:";
			// 
			// picInfo
			// 
			this.picInfo.Image = ((System.Drawing.Image)(resources.GetObject("picInfo.Image")));
			this.picInfo.Location = new System.Drawing.Point(6, 6);
			this.picInfo.Name = "picInfo";
			this.picInfo.Size = new System.Drawing.Size(16, 16);
			this.picInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picInfo.TabIndex = 37;
			this.picInfo.TabStop = false;
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.ContextMenuStrip = this.contextMenuTable;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 71);
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.Size = new System.Drawing.Size(834, 248);
			this.grid.TabIndex = 15;
			this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
			this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
			// 
			// FormOutputs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(834, 341);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOutputs";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Выбытие со склада";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOutputs_FormClosing);
			this.Load += new System.EventHandler(this.FormOutputs_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.contextMenuTable.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
