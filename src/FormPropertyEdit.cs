/*
 * Shows any object in a categorized PropertyGrid that edits the object itself, so changes stay in
 * it even on cancel; Save only closes with OK, and the caller decides whether to persist or
 * reload.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Редактирование объекта справочника (категории, поставщика, секции склада) в PropertyGrid
	/// с подписями из атрибутов класса. Объект меняется на месте; OK - сохранить.
	/// </summary>
	public class FormPropertyEdit : Form
	{
		private PropertyGrid propertyGrid;
		private Panel panelBottom;
		internal Button btnSave;

		public FormPropertyEdit(object obj, string caption)
		{
			InitializeComponent();
			Text = caption;
			btnSave.Text = ClassLoc.Str("Save");
			propertyGrid.SelectedObject = obj;
			ClassUI.AdjustForm(this);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Save is the AcceptButton, so Enter closes with OK; closing any other way leaves a non-OK
		/// result.
		/// </summary>
		private void InitializeComponent()
		{
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGrid.Size = new System.Drawing.Size(384, 321);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.ToolbarVisible = false;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.btnSave);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 321);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(384, 40);
			this.panelBottom.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(279, 5);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(98, 30);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// FormPropertyEdit
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 361);
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.panelBottom);
			this.MinimizeBox = false;
			this.Name = "FormPropertyEdit";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
