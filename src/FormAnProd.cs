/*
 * Shows a small fixed-size dialog where the user picks a start and end date, loads the records for
 * that period through RecsLoadByProducts, and either exports them to a file or sends them to a
 * printed or previewed report. The database and configuration objects come in through the
 * constructor and are kept for the life of the form. Each toolbar click reloads the records from
 * the picker values at that moment, so nothing is cached between actions.
 */
namespace Comp
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Lorsarix;

  public class FormAnProd : Form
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
      /// <summary>
      /// Used at load time to choose the date format and at print time to pick the report template.
      /// It is also passed to the keyboard helper and to the print class.
      /// </summary>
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
          ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAnProd));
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
          this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolSave, this.toolStripSeparator1, this.toolView, this.toolPrint });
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
          this.AutoScaleDimensions = new SizeF(6f, 13f);
          this.AutoScaleMode = AutoScaleMode.Font;
          this.ClientSize = new Size(375, 137);
          this.Controls.Add(this.toolStrip1);
          this.Controls.Add(this.groupBox1);
          this.FormBorderStyle = FormBorderStyle.FixedSingle;
          this.Icon = (Icon)resources.GetObject("$this.Icon");
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "FormAnProd";
          this.ShowInTaskbar = false;
          this.StartPosition = FormStartPosition.CenterScreen;
          this.Text = "Списания на изделия";
          this.Load += new EventHandler(this.FormAnProd_Load);
          this.groupBox1.ResumeLayout(false);
          this.groupBox1.PerformLayout();
          this.toolStrip1.ResumeLayout(false);
          this.toolStrip1.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();
      }

      public FormAnProd(ClassDB objDB, ClassConfig objConfig)
      {
          // InitializeComponent has to run first, because the localized captions below overwrite
          // properties of controls it creates.
          this.InitializeComponent();
          this.Text = ClassLoc.Str("ConsumptionForProducts");
          this.toolSave.Text = ClassLoc.St("Экспорт в файл|Export to File") + "...";
          this.toolView.Text = ClassLoc.Str("Preview");
          this.toolPrint.Text = ClassLoc.Str("Print") + "...";
          this.groupBox1.Text = ClassLoc.Str("SearchPeriod");
          this.label1.Text = ClassLoc.Str("BeginningDate") + ":";
          this.label2.Text = ClassLoc.Str("EndDate") + ":";
          this.DB = objDB;
          this.Config = objConfig;
          ClassKeyPressed.ControlForm(this.Config, this);
      }

      private void FormAnProd_Load(object sender, EventArgs e)
      {
          // Short format is applied only when this setting is on; otherwise the pickers keep the
          // format they were given in InitializeComponent.
          if (this.Config.DateMonthDigit)
          {
              this.dtBegin.Format = DateTimePickerFormat.Short;
              this.dtEnd.Format = DateTimePickerFormat.Short;
          }
      }

      private void toolView_Click(object sender, EventArgs e)
      {
          // PrintSp returns false both when the report template fails to load and when Print
          // returns false, and this one warning is shown for either case.
          if (!this.PrintSp(true))
          {
              MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Preview"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
      }

      private void toolPrint_Click(object sender, EventArgs e)
      {
          if (!this.PrintSp(false))
          {
              MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
      }

      private void toolSave_Click(object sender, EventArgs e)
      {
          List<string> lstExportProperty = new List<string>();
          List<ClassRecPrim> lstSp = new List<ClassRecPrim>();
          this.DB.RecsLoadByProducts(this.dtBegin.Value, this.dtEnd.Value, lstSp);
          // The column names are plain strings, so the compiler will not catch it if they stop
          // matching the members of ClassRecPrim.
          lstExportProperty.Add("SN");
          lstExportProperty.Add("ProductName");
          lstExportProperty.Add("CountOut");
          lstExportProperty.Add("SummaOut");
          // Cast is needed because a List<ClassRecPrim> cannot be passed where a list of object is
          // expected. The completion message appears only when Save returns true; a false result
          // ends the handler with no message.
          if (ClassExport.Save(lstSp.Cast<object>().ToList(), lstExportProperty))
          {
              MessageBox.Show(ClassLoc.Str("ExportIsCompleted"), ClassLoc.Str("ExportToFile"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
      }

      private bool PrintSp(bool OnlyPreview)
      {
          string strPeriodPrint = ClassLoc.Str("PeriodFrom") + " " + this.dtBegin.Value.ToShortDateString() + " " +
              ClassLoc.Str("PeriodTo") + " " + this.dtEnd.Value.ToShortDateString();

          // The template is loaded before any records, so a null template returns false without
          // querying the database.
          Report report = ClassPrint.LoadReport(this.Config.ReportConsumptionProducts);
          if (report == null)
          {
              return false;
          }

          List<ClassRecPrim> lstSp = new List<ClassRecPrim>();
          this.DB.RecsLoadByProducts(this.dtBegin.Value, this.dtEnd.Value, lstSp);
          ClassPrintSp printSp = new ClassPrintSp(this.Config);

          return printSp.Print(OnlyPreview, report, strPeriodPrint, lstSp);
      }
  }
}
