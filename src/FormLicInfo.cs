/*
 * Read-only dialog that shows the text given to its constructor in a scrolling box; its one button
 * closes it with either Enter or Escape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Текст лицензионного соглашения (только чтение)
	/// </summary>
	public class FormLicInfo : Form
	{
		private IContainer components;
		private TextBox txtInfo;
		private Button btnClose;

		public FormLicInfo(string text)
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the localized texts replace the designer's
			// Russian defaults.
			this.Text = ClassLoc.St("Лицензионное соглашение|License Agreement");
			btnClose.Text = ClassLoc.Str("Close");
			txtInfo.Text = text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtInfo = new TextBox();
			this.btnClose = new Button();
			this.SuspendLayout();
			//
			// txtInfo
			//
			this.txtInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.txtInfo.Location = new Point(0, 0);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.ScrollBars = ScrollBars.Vertical;
			this.txtInfo.Size = new Size(484, 425);
			this.txtInfo.TabIndex = 0;
			this.txtInfo.TabStop = false;
			//
			// btnClose
			//
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(397, 431);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Закрыть";
			//
			// FormLicInfo
			//
			this.AcceptButton = this.btnClose;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(484, 461);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtInfo);
			this.MinimizeBox = false;
			this.Name = "FormLicInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Лицензионное соглашение";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
