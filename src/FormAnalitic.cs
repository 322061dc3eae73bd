/*
 * Builds a range-of-supplies report for one vendor over a date range. Picking a vendor through a
 * child dialog enables export, preview and print. Each of those actions reloads records from the
 * database into the shared Recs list, merging rows with the same component name and price. Preview
 * and print pass the rows to a report template through ClassPrintNo, while export writes selected
 * properties of each row through ClassExport.
 */
namespace Comp
{
    using AGComp;
    using Lorsarix;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class FormAnalitic : Form
    {
        private IContainer components = null;
        private ClassConfig Config;
        private ClassDB DB;
        private DateTimePicker dtBegin;
        private DateTimePicker dtEnd;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label labelObject;
        private ControlRef objRef;
        private ClassProvider Provider;
        /// <summary>
        /// Merged, numbered rows, rebuilt by LoadData before each export, preview or print.
        /// </summary>
        private List<ClassRec> Recs;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrint;
        private ToolStripButton toolSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolView;

        public FormAnalitic(ClassDB objDB, ClassConfig objConfig)
        {
            this.InitializeComponent();
            this.Text = ClassLoc.Str("RangeOfSupplies");
            this.toolSave.Text = ClassLoc.St("Экспорт в файл|Export to File") + "...";
            this.toolView.Text = ClassLoc.Str("Preview");
            this.toolPrint.Text = ClassLoc.Str("Print") + "...";
            this.groupBox1.Text = ClassLoc.Str("SearchCriteria");
            this.label1.Text = ClassLoc.Str("BeginningDate") + ":";
            this.label2.Text = ClassLoc.Str("EndDate") + ":";
            this.labelObject.Text = ClassLoc.Str("Vendor") + ":";
            this.DB = objDB;
            this.Config = objConfig;
            this.Recs = new List<ClassRec>();
            ClassKeyPressed.ControlForm(this.Config, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormAnalitic_Load(object sender, EventArgs e)
        {
            this.toolSave.Enabled = false;
            this.toolView.Enabled = false;
            this.toolPrint.Enabled = false;
            // The pickers keep the default long date format unless the configuration asks for
            // numeric dates.
            if (this.Config.DateMonthDigit)
            {
                this.dtBegin.Format = DateTimePickerFormat.Short;
                this.dtEnd.Format = DateTimePickerFormat.Short;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAnalitic));
            this.toolStrip1 = new ToolStrip();
            this.toolSave = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolView = new ToolStripButton();
            this.toolPrint = new ToolStripButton();
            this.groupBox1 = new GroupBox();
            this.objRef = new ControlRef();
            this.dtEnd = new DateTimePicker();
            this.dtBegin = new DateTimePicker();
            this.label2 = new Label();
            this.label1 = new Label();
            this.labelObject = new Label();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolSave, this.toolStripSeparator1, this.toolView, this.toolPrint });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(377, 39);
            this.toolStrip1.TabIndex = 12;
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
            this.groupBox1.Controls.Add(this.objRef);
            this.groupBox1.Controls.Add(this.dtEnd);
            this.groupBox1.Controls.Add(this.dtBegin);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.labelObject);
            this.groupBox1.Location = new Point(12, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(352, 133);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Критерии поиска";
            this.objRef.EmptyText = "...";
            this.objRef.Location = new Point(22, 94);
            this.objRef.MaximumSize = new Size(320, 22);
            this.objRef.MinimumSize = new Size(100, 22);
            this.objRef.Name = "objRef";
            this.objRef.Obj = null;
            this.objRef.ObjText = "...";
            this.objRef.Size = new Size(312, 22);
            this.objRef.TabIndex = 5;
            this.objRef.EventRefClick += new ControlRef.DelegateRefClick(this.objRef_EventRefClick);
            this.objRef.EventDelClick += new ControlRef.DelegateDelClick(this.objRef_EventDelClick);
            this.dtEnd.Location = new Point(140, 49);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new Size(194, 20);
            this.dtEnd.TabIndex = 1;
            this.dtBegin.Location = new Point(140, 22);
            this.dtBegin.Name = "dtBegin";
            this.dtBegin.Size = new Size(194, 20);
            this.dtBegin.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(19, 51);
            this.label2.Name = "label2";
            this.label2.Size = new Size(110, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Окончание периода:";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(19, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(92, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Начало периода:";
            this.labelObject.AutoSize = true;
            this.labelObject.Location = new Point(19, 78);
            this.labelObject.Name = "labelObject";
            this.labelObject.Size = new Size(68, 13);
            this.labelObject.TabIndex = 0;
            this.labelObject.Text = "Поставщик:";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(377, 187);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAnalitic";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Аналитика";
            this.Load += new EventHandler(this.FormAnalitic_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Merges rows with equal component name and price by adding their Num into the first such
        /// row, then numbers them from 1. Example: (A, 10, 2), (A, 10, 3), (B, 10, 1) become (A,
        /// 10, 5) with SN 1 and (B, 10, 1) with SN 2. The first row's object is modified in place,
        /// and the scan is quadratic in the row count.
        /// </summary>
        private void LoadData()
        {
            this.Recs.Clear();
            List<ClassRec> list = new List<ClassRec>();
            // Requires Provider to be set; the buttons that lead here are enabled only after a
            // vendor is chosen.
            this.DB.RecsLoadByProvider(this.Provider.ID, this.dtBegin.Value, this.dtEnd.Value, list);
            for (int i = 0; i < list.Count; i++)
            {
                bool found = false;
                // Recs never holds two rows with the same key, so at most one match is found even
                // though this loop does not stop early.
                for (int j = 0; j < this.Recs.Count; j++)
                {
                    if ((list[i].Comp.Name == this.Recs[j].Comp.Name) && (list[i].Price == this.Recs[j].Price))
                    {
                        this.Recs[j].Num += list[i].Num;
                        found = true;
                    }
                }
                if (!found)
                {
                    this.Recs.Add(list[i]);
                }
            }
            // SN is assigned after merging, so the numbers stay consecutive with no gaps.
            for (int k = 0; k < this.Recs.Count; k++)
            {
                this.Recs[k].SN = k + 1;
            }
        }

        private void objRef_EventDelClick()
        {
            // Removing the vendor turns off every output action; Provider itself keeps its last
            // value.
            this.toolSave.Enabled = false;
            this.toolView.Enabled = false;
            this.toolPrint.Enabled = false;
        }

        private void objRef_EventRefClick()
        {
            FormProvider frm = new FormProvider(this.DB);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                this.Provider = frm.SelectedProvider;
                this.objRef.ObjText = this.Provider.Name;
                this.toolSave.Enabled = true;
                this.toolView.Enabled = true;
                this.toolPrint.Enabled = true;
            }
        }

        /// <summary>
        /// Returns false when the report template can't be loaded, which callers show as an
        /// unavailable printer; otherwise returns the result of ClassPrintNo.Print.
        /// </summary>
        private bool Print(bool OnlyPreview)
        {
            Report objReport = ClassPrint.LoadReport(FormMain.Conf.ReportRangeSupplies);
            // Checked before LoadData, so no database query runs when there is no template.
            if (objReport == null)
            {
                return false;
            }
            // Dates use the current culture's short format whatever format the pickers show.
            string strDates = ClassLoc.Str("PeriodFrom") + " " + this.dtBegin.Value.ToShortDateString() + " " + ClassLoc.Str("PeriodTo") + " " + this.dtEnd.Value.ToShortDateString();
            this.LoadData();
            ClassPrintNo printNo = new ClassPrintNo(this.Config);
            return printNo.Print(OnlyPreview, objReport, strDates, this.Provider.Name, this.Recs);
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            if (!this.Print(false))
            {
                MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void toolSave_Click(object sender, EventArgs e)
        {
            this.LoadData();
            List<string> properties = new List<string>();
            properties.Add("SN");
            properties.Add("CompName");
            properties.Add("Num");
            properties.Add("sPrice");
            properties.Add("sSumma");
            // Save takes a list of object, hence the Cast; a false result shows no message.
            if (ClassExport.Save(this.Recs.Cast<object>().ToList(), properties))
            {
                MessageBox.Show(ClassLoc.Str("ExportIsCompleted"), ClassLoc.Str("ExportToFile"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void toolView_Click(object sender, EventArgs e)
        {
            if (!this.Print(true))
            {
                MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Preview"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
