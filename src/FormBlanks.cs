/*
 * Lists the report kinds, each with the template file path held in the shared configuration
 * FormMain.Conf, and lets the user replace the template for the selected report or preview it.
 * Load fills the list and selects the first row, which raises the selection handler. That handler
 * enables the two toolbar buttons only for a selected row whose path does not begin with '<'. The
 * file button writes the picked path into the Conf property that matches the row's key, and the
 * grid cell changes only when Conf.Save returns true. The preview button loads the template from
 * the grid's path and shows it in a print preview dialog sized by page orientation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Comp
{
	/// <summary>
	/// Blanks used reports.
	/// </summary>
	public class FormBlanks : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container that owns imageList1, which is created with it, so Dispose releases the image
		/// list together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statusInfo;
		private System.Windows.Forms.ToolStripStatusLabel statusData;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolView;
		private System.Windows.Forms.ToolStripButton toolFile;
		private System.Windows.Forms.ListView view;
		private System.Windows.Forms.ImageList imageList1;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, not on the
			// finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer-tools.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBlanks));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusData = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolFile = new System.Windows.Forms.ToolStripButton();
			this.toolView = new System.Windows.Forms.ToolStripButton();
			this.view = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.statusInfo,
									this.statusData});
			this.statusStrip1.Location = new System.Drawing.Point(0, 242);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(584, 22);
			this.statusStrip1.TabIndex = 9;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// statusInfo
			// 
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Size = new System.Drawing.Size(87, 17);
			this.statusInfo.Text = "Всего отчетов:";
			// 
			// statusData
			// 
			this.statusData.Name = "statusData";
			this.statusData.Size = new System.Drawing.Size(13, 17);
			this.statusData.Text = "0";
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolFile,
									this.toolView});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(584, 39);
			this.toolStrip1.TabIndex = 10;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolFile
			// 
			this.toolFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolFile.Image = ((System.Drawing.Image)(resources.GetObject("toolFile.Image")));
			this.toolFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolFile.Name = "toolFile";
			this.toolFile.Size = new System.Drawing.Size(36, 36);
			this.toolFile.Text = "Выбрать файл отчета...";
			this.toolFile.Click += new System.EventHandler(this.toolFile_Click);
			// 
			// toolView
			// 
			this.toolView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolView.Image = ((System.Drawing.Image)(Comp.Properties.Resources.Document_2_Search));
			this.toolView.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolView.Name = "toolView";
			this.toolView.Size = new System.Drawing.Size(36, 36);
			this.toolView.Text = "Просмотр шаблона...";
			this.toolView.Click += new System.EventHandler(this.toolView_Click);
			// 
			// view
			// 
			this.view.Dock = System.Windows.Forms.DockStyle.Fill;
			this.view.FullRowSelect = true;
			this.view.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.view.HideSelection = false;
			this.view.Location = new System.Drawing.Point(0, 39);
			this.view.MultiSelect = false;
			this.view.Name = "view";
			this.view.ShowGroups = false;
			this.view.ShowItemToolTips = true;
			this.view.Size = new System.Drawing.Size(584, 203);
			this.view.SmallImageList = this.imageList1;
			this.view.TabIndex = 13;
			this.view.UseCompatibleStateImageBehavior = false;
			this.view.View = System.Windows.Forms.View.Details;
			this.view.SelectedIndexChanged += new System.EventHandler(this.view_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "page");
			// 
			// FormBlanks
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 264);
			this.Controls.Add(this.view);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBlanks";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Шаблоны отчетов";
			this.Load += new System.EventHandler(this.FormBlanks_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public FormBlanks()
		{
			// The controls must exist before their designer texts are replaced; each replacement
			// comes from ClassLoc.St with a pair of phrases joined by '|', and the ellipsis or
			// colon is appended outside the call.
			InitializeComponent();

			this.Text = ClassLoc.St("Шаблоны отчетов|Report Templates");
			this.toolFile.Text = ClassLoc.St("Выбрать файл отчета|Select Report File") + "...";
			this.toolView.Text = ClassLoc.St("Просмотр шаблона|Preview Template") + "...";
			this.statusInfo.Text = ClassLoc.St("Всего отчетов|Total Reports") + ":";

			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(FormMain.Conf, this);
		}
		/// <summary>
		/// Form load.
		/// </summary>
		private void FormBlanks_Load(object sender, System.EventArgs e)
		{
			// Both buttons start disabled; the selection made at the end of this method re-enables
			// them through view_SelectedIndexChanged.
			toolFile.Enabled = false;
			toolView.Enabled = false;
			view.Items.Clear();

			view.Columns.Add(ClassLoc.St("Наименование отчета|Report Name"), 250);
			view.Columns.Add(ClassLoc.St("Файл шаблона отчета|Report Template File"), 310);

			// The first argument is the row's Name key, which toolFile_Click compares to choose
			// the Conf property to update, so a new report needs the same key in both places; the
			// subitem shows the current path, and "page" is the imageList1 key set in
			// InitializeComponent.
			view.Items.Add("InvoiceIn", ClassLoc.St("Приходная накладная|Incoming Invoice"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportInvIn);
			view.Items.Add("InvoiceOut", ClassLoc.St("Расходная накладная|Outgoing Invoice"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportInvOut);
			view.Items.Add("InvoiceRestocking", ClassLoc.St("Накладная на возврат|Restocking Invoice"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportInvRestocking);
			view.Items.Add("BOM", ClassLoc.St("Спецификация|Bill of Materials"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportBOM);
			view.Items.Add("StockSheet", ClassLoc.St("Ведомость наличия|Stock Sheet"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportStockSheet);
			view.Items.Add("PurchaseOrder", ClassLoc.St("Ведомость покупных|Purchase Order"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportPurchaseOrder);
			view.Items.Add("MovementReport", ClassLoc.St("Оборотная ведомость|Movement Report"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportMovementReport);
			view.Items.Add("EventLog", ClassLoc.St("Журнал операций|Event Log"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportEventLog);
			view.Items.Add("PriceDynamics", ClassLoc.St("Справка о динамике цен|Price Dynamics Report"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportPriceDynamics);
			view.Items.Add("ReceiptsSuppliers", ClassLoc.St("Справка о поступлениях от поставщиков|Receipts from Suppliers Report"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportReceiptsSuppliers);
			view.Items.Add("ConsumptionProducts", ClassLoc.St("Справка о списаниях на изделия|Consumption for Products Report"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportConsumptionProducts);
			view.Items.Add("UsedComponents", ClassLoc.St("Справка о применяемых компонентах|Used Components Report"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportUsedComponents);
			view.Items.Add("ApplicabilityComponent", ClassLoc.St("Справка о применяемости компонента|Applicability of Component Report"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportApplicabilityComponent);
			view.Items.Add("RangeSupplies", ClassLoc.St("Справка о номенклатуре поставок|Range of Supplies Report"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportRangeSupplies);
			view.Items.Add("ComponentsCatalog", ClassLoc.St("Справочник компонентов|ComponentsCatalog"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportComponentsCatalog);
			view.Items.Add("ProductCosting", ClassLoc.St("Калькуляция изделия|Product Costing Report"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportProductCosting);
			view.Items.Add("KitCosting", ClassLoc.St("Калькуляция комплекта|Kit Costing Report"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportKitCosting);
			view.Items.Add("TaskList", ClassLoc.St("Перечень задач|Task List"), "page");
			view.Items[view.Items.Count - 1].SubItems.Add(FormMain.Conf.ReportTaskList);
			
			// Selecting the first row raises SelectedIndexChanged, so the button state matches the
			// first report as soon as the form opens.
			view.Items[0].Selected = true;

			// The count of rows added above, 18, is shown in the status bar.
			statusData.Text = view.Items.Count.ToString();
		}
		/// <summary>
		/// Select report.
		/// </summary>
		private void view_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Resetting first matters because the event also fires when a row is deselected; then
			// SelectedItems is empty and the buttons stay off.
			toolFile.Enabled = false;
			toolView.Enabled = false;

			// Both conditions must hold: a row is selected and the first character of its path
			// column is not '<'.
			if (view.SelectedItems.Count != 0 && view.SelectedItems[0].SubItems[1].Text.Substring(0,1) != "<")
			{
				toolFile.Enabled = true;
				toolView.Enabled = true;
			}
		}
		/// <summary>
		/// Select report file.
		/// </summary>
		private void toolFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			// FilterIndex 1 makes the XML entry the default filter, while the second entry still
			// allows any file.
			ofd.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
			ofd.FilterIndex = 1;
			ofd.Multiselect = false;
			ofd.Title = ClassLoc.St("Выберите файл с шаблоном отчета|Select report template file");

			// On Cancel neither the configuration nor the grid changes.
			if (ofd.ShowDialog() != DialogResult.Cancel && ofd.FileName != null)
			{
				// The rows' Name keys are distinct, so at most one of these independent
				// comparisons assigns the chosen path.
				if (view.SelectedItems[0].Name == "InvoiceIn") FormMain.Conf.ReportInvIn = ofd.FileName;
				if (view.SelectedItems[0].Name == "InvoiceOut") FormMain.Conf.ReportInvOut = ofd.FileName;
				if (view.SelectedItems[0].Name == "InvoiceRestocking") FormMain.Conf.ReportInvRestocking = ofd.FileName;
				if (view.SelectedItems[0].Name == "BOM") FormMain.Conf.ReportBOM = ofd.FileName;
				if (view.SelectedItems[0].Name == "StockSheet") FormMain.Conf.ReportStockSheet = ofd.FileName;
				if (view.SelectedItems[0].Name == "PurchaseOrder") FormMain.Conf.ReportPurchaseOrder = ofd.FileName;
				if (view.SelectedItems[0].Name == "MovementReport") FormMain.Conf.ReportMovementReport = ofd.FileName;
				if (view.SelectedItems[0].Name == "EventLog") FormMain.Conf.ReportEventLog = ofd.FileName;
				if (view.SelectedItems[0].Name == "PriceDynamics") FormMain.Conf.ReportPriceDynamics = ofd.FileName;
				if (view.SelectedItems[0].Name == "ReceiptsSuppliers") FormMain.Conf.ReportReceiptsSuppliers = ofd.FileName;
				if (view.SelectedItems[0].Name == "ConsumptionProducts") FormMain.Conf.ReportConsumptionProducts = ofd.FileName;
				if (view.SelectedItems[0].Name == "UsedComponents") FormMain.Conf.ReportUsedComponents = ofd.FileName;
				if (view.SelectedItems[0].Name == "ApplicabilityComponent") FormMain.Conf.ReportApplicabilityComponent = ofd.FileName;
				if (view.SelectedItems[0].Name == "RangeSupplies") FormMain.Conf.ReportRangeSupplies = ofd.FileName;
				if (view.SelectedItems[0].Name == "ComponentsCatalog") FormMain.Conf.ReportComponentsCatalog = ofd.FileName;
				if (view.SelectedItems[0].Name == "ProductCosting") FormMain.Conf.ReportProductCosting = ofd.FileName;
				if (view.SelectedItems[0].Name == "KitCosting") FormMain.Conf.ReportKitCosting = ofd.FileName;
				if (view.SelectedItems[0].Name == "TaskList") FormMain.Conf.ReportTaskList = ofd.FileName;

				// The Conf property has already changed in memory; the grid cell is updated only
				// when Save returns true, so after a failed save the cell keeps the old path.
				if (FormMain.Conf.Save()) view.SelectedItems[0].SubItems[1].Text = ofd.FileName;
			}
		}
		/// <summary>
		/// View report.
		/// </summary>
		private void toolView_Click(object sender, System.EventArgs e)
		{
			// The path comes from the grid's second column, not straight from Conf; a null result
			// from Load leads to the warning below.
			Lorsarix.Report rep = Lorsarix.Report.Load(view.SelectedItems[0].SubItems[1].Text);

			if (rep == null)
				MessageBox.Show(this, ClassLoc.St("Файл с шаблоном отчета недоступен или поврежден|The file with the report template was unavailable or damaged") + Environment.NewLine + ClassLoc.St("Проверьте настройки и путь к файлу|Check the settings and the file path"), ClassLoc.Str("Preview"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else 
			{
				// The loaded report is attached to a ClassDocument, whose Document property is
				// then given to the preview dialog.
				Lorsarix.ClassDocument doc = new Lorsarix.ClassDocument();
				doc.Rep = rep;

				using (PrintPreviewDialog dlg = new PrintPreviewDialog())
				{
					dlg.UseAntiAlias = true;
					dlg.Document = doc.Document;

					// Landscape pages get a 950 by 660... wider 950 by 670 window at 80 percent
					// zoom; portrait pages get 860 by 660 at 100 percent.
					if (rep.Page.Orientation == Lorsarix.ClassPage.ePage.Landscape)
					{
						dlg.Width = 950;
						dlg.Height = 670;
						dlg.PrintPreviewControl.Zoom = 0.80;
					}
					else
					{
						dlg.Width = 860;
						dlg.Height = 660;
						dlg.PrintPreviewControl.Zoom = 1.00;
					}
				
					try
					{
						// The dialog opens only when the printer settings are valid; any exception
						// raised while showing it is caught and ignored, so the form stays open
						// with no message.
						if (dlg.Document.PrinterSettings.IsValid) dlg.ShowDialog();
					}
					catch {}
				}
				// The print document is disposed after the using block has already disposed the
				// dialog.
				doc.Document.Dispose();
			}
		}
	}
}
