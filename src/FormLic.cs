/*
 * Shows the state of the application license, read from the static ClassLic, as a read-only text
 * block, with the license name in the status bar. The toolbar buttons open the purchase web page
 * in the browser, show the activation dialog, or display the license agreement text file from the
 * program folder in a separate window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Comp
{
	public class FormLic : Form
	{
		private IContainer components;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusData;
		private ToolStrip toolStrip1;
		private ToolStripButton toolInfo;
		private ToolStripButton toolActivate;
		private ToolStripButton toolBuy;
		private TextBox txtInfo;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the toolbar, the read-only multiline text box and the status bar, and wires the
		/// load and click handlers. The constructor replaces its Russian texts with localized ones.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLic));
			this.statusStrip1 = new StatusStrip();
			this.statusInfo = new ToolStripStatusLabel();
			this.statusData = new ToolStripStatusLabel();
			this.toolStrip1 = new ToolStrip();
			this.toolBuy = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolActivate = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolInfo = new ToolStripButton();
			this.txtInfo = new TextBox();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			base.SuspendLayout();
			this.statusStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.statusInfo,
					this.statusData
				});
			this.statusStrip1.Location = new System.Drawing.Point(0, 222);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(324, 22);
			this.statusStrip1.TabIndex = 9;
			this.statusStrip1.Text = "statusStrip1";
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Size = new System.Drawing.Size(116, 17);
			this.statusInfo.Text = "Активная лицензия:";
			this.statusData.Name = "statusData";
			this.statusData.Size = new System.Drawing.Size(32, 17);
			this.statusData.Text = "PRO";
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.toolBuy,
					this.toolStripSeparator1,
					this.toolActivate,
					this.toolStripSeparator2,
					this.toolInfo
				});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(324, 39);
			this.toolStrip1.TabIndex = 10;
			this.toolStrip1.Text = "toolStrip1";
			this.toolBuy.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolBuy.Image = (Image)resources.GetObject("toolBuy.Image");
			this.toolBuy.ImageTransparentColor = Color.Magenta;
			this.toolBuy.Name = "toolBuy";
			this.toolBuy.Size = new System.Drawing.Size(36, 36);
			this.toolBuy.Text = "Купить лицензию...";
			this.toolBuy.Click += this.toolBuy_Click;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
			this.toolActivate.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolActivate.Image = (Image)resources.GetObject("toolActivate.Image");
			this.toolActivate.ImageTransparentColor = Color.Magenta;
			this.toolActivate.Name = "toolActivate";
			this.toolActivate.Size = new System.Drawing.Size(36, 36);
			this.toolActivate.Text = "Активировать...";
			this.toolActivate.Click += this.toolActivate_Click;
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
			this.toolInfo.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolInfo.Image = (Image)resources.GetObject("toolInfo.Image");
			this.toolInfo.ImageTransparentColor = Color.Magenta;
			this.toolInfo.Name = "toolInfo";
			this.toolInfo.Size = new System.Drawing.Size(36, 36);
			this.toolInfo.Text = "Лицензионное соглашение...";
			this.toolInfo.Click += this.toolInfo_Click;
			this.txtInfo.Dock = DockStyle.Fill;
			this.txtInfo.Location = new System.Drawing.Point(0, 39);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.ScrollBars = ScrollBars.Vertical;
			this.txtInfo.Size = new System.Drawing.Size(324, 183);
			this.txtInfo.TabIndex = 11;
			this.txtInfo.TabStop = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(324, 244);
			base.Controls.Add(this.txtInfo);
			base.Controls.Add(this.toolStrip1);
			base.Controls.Add(this.statusStrip1);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormLic";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Информация о лицензии";
			base.Load += this.FormLic_Load;
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Takes no configuration of its own and uses the static FormMain.Conf for key handling.
		/// </summary>
		public FormLic()
		{
			this.InitializeComponent();
			this.Text = ClassLoc.Str("LicenseInfo");
			this.toolBuy.Text = ClassLoc.St("Купить лицензию|Buy a license") + "...";
			this.toolActivate.Text = ClassLoc.St("Активировать|Activate") + "...";
			this.toolInfo.Text = ClassLoc.St("Лицензионое соглашение|License Agreement") + "...";
			this.statusInfo.Text = ClassLoc.Str("ActiveLicense") + ":";
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(FormMain.Conf, this);
		}

		/// <summary>
		/// Assembles the report one line per field from ClassLic.License and ClassLic.State. The
		/// file line reads "not found" for LicFileNo, "corrupted" for LicFileErr, and the file name
		/// for any other state. A Date of DateTime.MinValue is shown as "not activated". The PC
		/// count is followed by one line per entry.
		/// </summary>
		private void FormLic_Load(object sender, EventArgs e)
		{
			string info = "";
			info = info + ClassLoc.St("Лицензионный файл|License file") + ": ";
			if (ClassLic.State == ClassLic.eState.LicFileNo)
			{
				info += ClassLoc.St("не найден|not found");
			}
			else if (ClassLic.State != ClassLic.eState.LicFileErr)
			{
				info += "Lic.xml";
			}
			else
			{
				info += ClassLoc.St("поврежден|corrupted");
			}
			info += Environment.NewLine;
			info = info + ClassLoc.St("Тип лицензии|License type") + ": " + ClassLic.License.Type;
			info += Environment.NewLine;
			info = info + ClassLoc.St("Владелец лицензии|License holder") + ": " + ClassLic.License.Holder;
			info += Environment.NewLine;
			info = info + ClassLoc.St("E-mail|Email") + ": " + ClassLic.License.Email;
			info += Environment.NewLine;
			info = info + ClassLoc.St("Дата активации|Activation date") + ": ";
			if (ClassLic.License.Date != DateTime.MinValue)
			{
				info += ClassLic.License.Date.ToShortDateString();
			}
			else
			{
				info += ClassLoc.St("не активировано|not activated");
			}
			info += Environment.NewLine;
			info = info + ClassLoc.St("Активировано для ПК|Activated for PC") + ": " + ClassLic.License.PC.Count.ToString();
			for (int i = 0; i < ClassLic.License.PC.Count; i++)
			{
				info += Environment.NewLine;
				info += ClassLic.License.PC[i];
			}
			info += Environment.NewLine;
			info = info + ClassLoc.St("Ключ|Key") + ": " + ClassLic.License.Key;
			info += Environment.NewLine;
			info = info + ClassLoc.St("Статус лицензии|License status") + ": ";
			// Any state without a case here, including the file states, is shown as license not
			// found.
			switch (ClassLic.State)
			{
			case ClassLic.eState.FaultCode:
				info += ClassLoc.St("не активирована|not activated");
				break;
			case ClassLic.eState.CancelKey:
				info += ClassLoc.St("аннулирована|canceled");
				break;
			case ClassLic.eState.FaultKey:
				info += ClassLoc.St("не действует|not applicable");
				break;
			case ClassLic.eState.OK:
				info += ClassLoc.St("действует|actual");
				break;
			default:
				info += ClassLoc.St("не найдена|not found");
				break;
			}
			this.txtInfo.Text = info;
			this.statusData.Text = ClassLic.LicName;
		}

		/// <summary>
		/// The host name depends on whether the UI language is en. The address is handed to the
		/// shell, which opens it in the default browser.
		/// </summary>
		private void toolBuy_Click(object sender, EventArgs e)
		{
			string url = "http://";
			if (!(ClassLoc.Lang == "en"))
			{
				url += "www.lorsarix.com";
			}
			else
			{
				url += "lorsarix.com";
			}
			Process.Start(url);
		}

		/// <summary>
		/// Opens the activation dialog modally with this form as owner.
		/// </summary>
		private void toolActivate_Click(object sender, EventArgs e)
		{
			FormActivate aForm = new FormActivate();
			aForm.ShowDialog(this);
		}

		/// <summary>
		/// Reads LicenseAgreement.txt from the program folder using a code page chosen by UI
		/// language: Windows-1252 for en and Windows-1251 for ru. Other languages leave the
		/// encoding name empty. Any error while opening or reading is swallowed and leaves the text
		/// empty, and the viewer window still opens.
		/// </summary>
		private void toolInfo_Click(object sender, EventArgs e)
		{
			string path = Application.StartupPath + "\\LicenseAgreement.txt";
			if (!File.Exists(path))
			{
				MessageBox.Show(this, ClassLoc.St("Файл 'LicenseAgreement.txt' не найден|File 'LicenseAgreement.txt' not found"), ClassLoc.St("Лицензионное соглашение|License Agreement"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				string encode = "";
				if (ClassLoc.Lang == "en")
				{
					encode = "Windows-1252";
				}
				if (ClassLoc.Lang == "ru")
				{
					encode = "Windows-1251";
				}
				string info = "";
				try
				{
					FileStream fs = new FileStream(path, FileMode.Open);
					StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(encode));
					info = sr.ReadToEnd();
					sr.Close();
					fs.Close();
				}
				catch
				{
				}
				FormLicInfo licenseInfo = new FormLicInfo(info);
				licenseInfo.ShowDialog(this);
			}
		}
	}
}
