/*
 * Offers the same period-picking dialog as the products form, but its records come from
 * RecsLoadByProviders, and it adds a chart button next to export, preview and print. Every action
 * reads the two pickers at click time and loads a fresh list, so the chart, export and report can
 * differ if the data changes between clicks. The chart path copies each vendor name and incoming
 * sum into a diagram entry, orders the entries from the largest sum down, and shows them in a
 * modal FormDiagram owned by this form.
 */
namespace Comp
{
  using static FormDiagram;
  using Lorsarix;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  public class FormAnProv : Form
  {
      private ClassDB DB;
      private GroupBox groupBox1;
      private DateTimePicker dtEnd;
      private DateTimePicker dtBegin;
      private Label label2;
      private Label label1;
      private ToolStrip toolStrip1;
      private ToolStripButton toolView;
      private ToolStripButton toolPrint;
      private ToolStripButton toolSave;
      private ToolStripSeparator toolStripSeparator1;
      private ToolStripButton toolChart;
      private ClassConfig Config;
      private IContainer components;

      protected override void Dispose(bool disposing)
      {
          if (disposing && components != null)
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
          ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAnProv));
          this.groupBox1 = new GroupBox();
          this.dtEnd = new DateTimePicker();
          this.dtBegin = new DateTimePicker();
          this.label2 = new Label();
          this.label1 = new Label();
          this.toolStrip1 = new ToolStrip();
          this.toolSave = new ToolStripButton();
          this.toolStripSeparator1 = new ToolStripSeparator();
          this.toolView = new ToolStripButton();
          this.toolPrint = new ToolStripButton();
          this.toolChart = new ToolStripButton();
          this.groupBox1.SuspendLayout();
          this.toolStrip1.SuspendLayout();
          this.SuspendLayout();
          this.groupBox1.Controls.Add(this.dtEnd);
          this.groupBox1.Controls.Add(this.dtBegin);
          this.groupBox1.Controls.Add(this.label2);
          this.groupBox1.Controls.Add(this.label1);
          this.groupBox1.Location = new Point(12, 42);
          this.groupBox1.Name = "groupBox1";
          this.groupBox1.Size = new Size(350, 83);
          this.groupBox1.TabIndex = 0;
          this.groupBox1.TabStop = false;
          this.groupBox1.Text = "Период поиска";
          this.dtEnd.Location = new Point(135, 51);
          this.dtEnd.Name = "dtEnd";
          this.dtEnd.Size = new Size(196, 20);
          this.dtEnd.TabIndex = 1;
          this.dtBegin.Location = new Point(135, 25);
          this.dtBegin.Name = "dtBegin";
          this.dtBegin.Size = new Size(196, 20);
          this.dtBegin.TabIndex = 0;
          this.label2.AutoSize = true;
          this.label2.Location = new Point(19, 53);
          this.label2.Name = "label2";
          this.label2.Size = new Size(110, 13);
          this.label2.TabIndex = 4;
          this.label2.Text = "Окончание периода:";
          this.label1.AutoSize = true;
          this.label1.Location = new Point(19, 27);
          this.label1.Name = "label1";
          this.label1.Size = new Size(92, 13);
          this.label1.TabIndex = 3;
          this.label1.Text = "Начало периода:";
          this.toolStrip1.ImageScalingSize = new Size(32, 32);
          this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolSave, this.toolStripSeparator1, this.toolView, this.toolPrint, this.toolChart });
          this.toolStrip1.Location = new Point(0, 0);
          this.toolStrip1.Name = "toolStrip1";
          this.toolStrip1.Size = new Size(375, 39);
          this.toolStrip1.TabIndex = 10;
          this.toolStrip1.Text = "toolStrip1";
          this.toolSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
          this.toolSave.Image = Comp.Properties.Resources.Document_Disk;
          this.toolSave.ImageTransparentColor = Color.Magenta;
          this.toolSave.Name = "toolSave";
          this.toolSave.Size = new Size(36, 36);
          this.toolSave.Text = "Экспорт в файл...";
          this.toolSave.Click += new EventHandler(this.toolSave_Click);
          this.toolStripSeparator1.Name = "toolStripSeparator1";
          this.toolStripSeparator1.Size = new Size(6, 39);
          this.toolView.DisplayStyle = ToolStripItemDisplayStyle.Image;
          this.toolView.Image = Comp.Properties.Resources.Document_2_Search;
          this.toolView.ImageTransparentColor = Color.Magenta;
          this.toolView.Name = "toolView";
          this.toolView.Size = new Size(36, 36);
          this.toolView.Text = "Просмотр";
          this.toolView.Click += new EventHandler(this.toolView_Click);
          this.toolPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
          this.toolPrint.Image = Comp.Properties.Resources.Document_Print;
          this.toolPrint.ImageTransparentColor = Color.Magenta;
          this.toolPrint.Name = "toolPrint";
          this.toolPrint.Size = new Size(36, 36);
          this.toolPrint.Text = "Print...";
          this.toolPrint.Click += new EventHandler(this.toolPrint_Click);
          this.toolChart.DisplayStyle = ToolStripItemDisplayStyle.Image;
          this.toolChart.Image = (Image) resources.GetObject("toolChart.Image");
          this.toolChart.ImageTransparentColor = Color.Magenta;
          this.toolChart.Name = "toolChart";
          this.toolChart.Size = new Size(36, 36);
          this.toolChart.Text = "Диаграмма...";
          this.toolChart.Click += new EventHandler(this.toolChart_Click);
          this.AutoScaleDimensions = new SizeF(6f, 13f);
          this.AutoScaleMode = AutoScaleMode.Font;
          this.ClientSize = new Size(375, 137);
          this.Controls.Add(this.toolStrip1);
          this.Controls.Add(this.groupBox1);
          this.FormBorderStyle = FormBorderStyle.FixedSingle;
          this.Icon = (Icon) resources.GetObject("$this.Icon");
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "FormAnProv";
          this.ShowInTaskbar = false;
          this.StartPosition = FormStartPosition.CenterScreen;
          this.Text = "Поступления от поставщиков";
          this.Load += new EventHandler(this.FormAnProv_Load);
          this.groupBox1.ResumeLayout(false);
          this.groupBox1.PerformLayout();
          this.toolStrip1.ResumeLayout(false);
          this.toolStrip1.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();
      }

      public FormAnProv(ClassDB objDB, ClassConfig objConfig)
      {
          this.InitializeComponent();
          this.Text = ClassLoc.Str("ReceiptsFromSuppliers");
          this.toolSave.Text = ClassLoc.St("Экспорт в файл|Export to File") + "...";
          this.toolView.Text = ClassLoc.Str("Preview");
          this.toolPrint.Text = ClassLoc.Str("Print") + "...";
          this.toolChart.Text = ClassLoc.St("Диаграмма|Chart") + "...";
          this.groupBox1.Text = ClassLoc.Str("SearchPeriod");
          this.label1.Text = ClassLoc.Str("BeginningDate") + ":";
          this.label2.Text = ClassLoc.Str("EndDate") + ":";
          this.DB = objDB;
          this.Config = objConfig;
          ClassKeyPressed.ControlForm(this.Config, this);
      }

      private void FormAnProv_Load(object sender, EventArgs e)
      {
          if (this.Config.DateMonthDigit)
          {
              this.dtBegin.Format = DateTimePickerFormat.Short;
              this.dtEnd.Format = DateTimePickerFormat.Short;
          }
      }

      private void toolView_Click(object sender, EventArgs e)
      {
          if (!this.PrintPo(true))
          {
              MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Preview"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
      }

      private void toolPrint_Click(object sender, EventArgs e)
      {
          if (!this.PrintPo(false))
          {
              MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
      }

      private void toolSave_Click(object sender, EventArgs e)
      {
          List<string> lstExportProperty = new List<string>();
          List<ClassRecPrim> lstPo = new List<ClassRecPrim>();
          this.DB.RecsLoadByProviders(this.dtBegin.Value, this.dtEnd.Value, lstPo);
          // Unlike the products export, this one includes both Count and CountIn. The names are
          // plain strings, so the compiler will not catch it if they stop matching the members of
          // ClassRecPrim.
          lstExportProperty.Add("SN");
          lstExportProperty.Add("VendorName");
          lstExportProperty.Add("Count");
          lstExportProperty.Add("CountIn");
          lstExportProperty.Add("SummaIn");
          if (ClassExport.Save(lstPo.Cast<object>().ToList(), lstExportProperty))
          {
              MessageBox.Show(ClassLoc.Str("ExportIsCompleted"), ClassLoc.Str("ExportToFile"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
      }

      private bool PrintPo(bool OnlyPreview)
      {
          string strPeriodPrint = ClassLoc.Str("PeriodFrom") + " " + this.dtBegin.Value.ToShortDateString() + " " +
              ClassLoc.Str("PeriodTo") + " " + this.dtEnd.Value.ToShortDateString();

          // A null template returns false before the database is queried; toolView_Click and
          // toolPrint_Click treat this the same as a failed print.
          Report report = ClassPrint.LoadReport(this.Config.ReportReceiptsSuppliers);
          if (report == null)
          {
              return false;
          }

          List<ClassRecPrim> lstPo = new List<ClassRecPrim>();
          this.DB.RecsLoadByProviders(this.dtBegin.Value, this.dtEnd.Value, lstPo);
          ClassPrintPo printPo = new ClassPrintPo(this.Config);

          return printPo.Print(OnlyPreview, report, strPeriodPrint, lstPo);
      }

      private void toolChart_Click(object sender, EventArgs e)
      {
          List<ClassRecPrim> lstPo = new List<ClassRecPrim>();
          this.DB.RecsLoadByProviders(this.dtBegin.Value, this.dtEnd.Value, lstPo);
          List<ClassDiagramData> lstData = new List<ClassDiagramData>();
          // Creates one diagram entry per loaded record; an empty period gives an empty list,
          // which is still passed to the chart form.
          for (int i = 0; i < lstPo.Count; i++)
          {
              ClassDiagramData rec = new ClassDiagramData();
              rec.Name = lstPo[i].VendorName;
              rec.Summa = lstPo[i].SummaIn;
              lstData.Add(rec);
          }
          // Comparing y to x sorts in descending order: sums 5, 20 and 10 come out as 20, 10, 5.
          // List.Sort is not stable, so vendors with equal sums may appear in any order.
          lstData.Sort((x, y) => y.Summa.CompareTo(x.Summa));

          FormDiagram frm = new FormDiagram(lstData);
          // The chart opens as a modal dialog with this form as its owner, so the period dialog
          // stays blocked until the chart is closed.
          frm.ShowDialog(this);
      }
  }
}
