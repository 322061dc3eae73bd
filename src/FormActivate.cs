/*
 * A dialog that shows this PC's activation code in a read-only box and checks a pasted license key
 * through ClassLic.Activate. Only an accepted key sets DialogResult.OK and closes the window;
 * Cancel or Escape close it with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Активация лицензии: показывает код активации этого ПК и принимает ключ лицензии.
	/// Ключ, который не подходит, не принимается (ClassLic.Activate).
	/// </summary>
	public class FormActivate : Form
	{
		private IContainer components;
		private Label labelCode;
		private TextBox txtCode;
		private Label labelKey;
		private TextBox txtKey;
		private Button btnOK;
		private Button btnCancel;

		public FormActivate()
		{
			InitializeComponent();
			// The texts set in InitializeComponent are replaced here with localized ones, so this
			// step must run after it.
			this.Text = ClassLoc.Str("ApplyLicenseKey");
			labelCode.Text = ClassLoc.St("Код активации|Activation code") + ":";
			labelKey.Text = ClassLoc.St("Ключ лицензии|License key") + ":";
			btnOK.Text = ClassLoc.St("Активировать|Activate");
			btnCancel.Text = ClassLoc.St("Отмена|Cancel");
			txtCode.Text = ClassLic.ActivationCode;
		}

		/// <summary>
		/// Событие на кнопку "Активировать": окно закрывается только после принятого ключа
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (ClassLic.Activate(txtKey.Text))
			{
				MessageBox.Show(this, ClassLoc.Str("OperationComplete"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Setting DialogResult tells the caller of ShowDialog that the key was accepted,
				// and Close ends the modal loop.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				MessageBox.Show(this, ClassLoc.St("Ключ не подходит к лицензии этого ПК|The key does not fit the license of this PC"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelCode = new Label();
			this.txtCode = new TextBox();
			this.labelKey = new Label();
			this.txtKey = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			//
			// labelCode
			//
			this.labelCode.AutoSize = true;
			this.labelCode.Location = new Point(12, 15);
			this.labelCode.Name = "labelCode";
			this.labelCode.Size = new Size(92, 13);
			this.labelCode.TabIndex = 0;
			this.labelCode.Text = "Код активации:";
			//
			// txtCode
			//
			this.txtCode.Location = new Point(110, 12);
			this.txtCode.Name = "txtCode";
			this.txtCode.ReadOnly = true;
			this.txtCode.Size = new Size(202, 20);
			this.txtCode.TabIndex = 1;
			this.txtCode.TabStop = false;
			//
			// labelKey
			//
			this.labelKey.AutoSize = true;
			this.labelKey.Location = new Point(12, 42);
			this.labelKey.Name = "labelKey";
			this.labelKey.Size = new Size(84, 13);
			this.labelKey.TabIndex = 2;
			this.labelKey.Text = "Ключ лицензии:";
			//
			// txtKey
			//
			this.txtKey.Location = new Point(12, 60);
			this.txtKey.Multiline = true;
			this.txtKey.Name = "txtKey";
			this.txtKey.ScrollBars = ScrollBars.Vertical;
			this.txtKey.Size = new Size(300, 80);
			this.txtKey.TabIndex = 3;
			//
			// btnOK
			//
			this.btnOK.Location = new Point(136, 150);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(85, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "Активировать";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			//
			// btnCancel
			//
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(227, 150);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(85, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Отмена";
			//
			// FormActivate
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(324, 185);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.labelKey);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.labelCode);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormActivate";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Применить ключ лицензии";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
