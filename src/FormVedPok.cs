/*
 * Builds a list of components to buy and hands it to a report preview, a printer, a CSV export or
 * the calling form. Four radio buttons choose where the demand comes from: one product times a lot
 * size, one production order, restocking stocked parts to their minimum, or covering the plan of
 * every planned product plus minimum stock. Each Calc method sets the criteria text and appends
 * ClassComponentEx entries carrying need, stock, price and provider. Stock is netted in
 * ScanFullBOM or an equivalent loop, and CheckProvider then applies the supplier filter. Product
 * and production order modes need a choice through objRef before the toolbar unlocks, while the
 * other two modes unlock the report buttons at once. The select button stores the result in
 * SelectedComps and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

namespace Comp
{
   public class FormVedPok : Form
    {
        private IContainer components;

        private ToolStrip   toolStrip1;
        private ToolStripButton toolView;
        private GroupBox gbObject;
        private Label lblObject;
        private GroupBox gbComps;
        private RadioButton rbOnly;
        private RadioButton rbAll;
        private GroupBox groupBox3;
        private ComboBox cbProviders;
        private Label lblCount;
        private NumericUpDown numCount;
        private GroupBox groupBox4;
        private RadioButton rbKit;
        private RadioButton rbProduct;
        private ToolStripButton toolPrint;
        private ToolStripButton toolExport;
        private RadioButton rbMinQty;
        private ToolStripSeparator toolStripSeparator1;
        private CheckBox cbOrderCode;
        private RadioButton rbPlan;
        /// <summary>
        /// Chooser field for the product or production order. Its RefClick event opens the list
        /// dialog for the current mode, and its TreeClick event opens the product structure dialog.
        /// </summary>
        private AGComp.ControlRefT objRef;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolSelect;

        /// <summary>
        /// Set once in the constructor. Every calculation reads components, stock, prices and
        /// providers through it.
        /// </summary>
        private ClassDB DB;
        private ClassConfig Config;

        /// <summary>
        /// Set by the objRef handlers and read by CalcProduct and CalcKit without a null check. In
        /// those modes the toolbar buttons are enabled only after a selection succeeds. Switching
        /// criteria clears the shown text but keeps the old object here.
        /// </summary>
        private ClassProduct objProduct;
        private ClassKit objKit;

        /// <summary>
        /// Stays null until toolSelect_Click builds it, so SelectedComps is null if the dialog
        /// closes any other way.
        /// </summary>
        List<ClassComponentEx> _Comps;
        public List<ClassComponentEx> SelectedComps { get { return _Comps; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the constructor replaces the Russian captions set here with localized
        /// text. numCount accepts whole numbers from 1 to 1000 and starts at 1, which CalcProduct
        /// relies on when it casts the value to int.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVedPok));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolView = new System.Windows.Forms.ToolStripButton();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSelect = new System.Windows.Forms.ToolStripButton();
            this.gbObject = new System.Windows.Forms.GroupBox();
            this.objRef = new AGComp.ControlRefT();
            this.numCount = new System.Windows.Forms.NumericUpDown();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblObject = new System.Windows.Forms.Label();
            this.gbComps = new System.Windows.Forms.GroupBox();
            this.rbOnly = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbOrderCode = new System.Windows.Forms.CheckBox();
            this.cbProviders = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbPlan = new System.Windows.Forms.RadioButton();
            this.rbMinQty = new System.Windows.Forms.RadioButton();
            this.rbKit = new System.Windows.Forms.RadioButton();
            this.rbProduct = new System.Windows.Forms.RadioButton();
            this.toolStrip1.SuspendLayout();
            this.gbObject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).BeginInit();
            this.gbComps.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolExport,
            this.toolStripSeparator1,
            this.toolView,
            this.toolPrint,
            this.toolStripSeparator2,
            this.toolSelect});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(330, 39);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolExport
            // 
            this.toolExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolExport.Image = global::Comp.Properties.Resources.Document_Disk;
            this.toolExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExport.Name = "toolExport";
            this.toolExport.Size = new System.Drawing.Size(36, 36);
            this.toolExport.Text = "Export to file...";
            this.toolExport.Click += new EventHandler(this.toolExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolView
            // 
            this.toolView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolView.Image = global::Comp.Properties.Resources.Document_2_Search;
            this.toolView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolView.Name = "toolView";
            this.toolView.Size = new System.Drawing.Size(36, 36);
            this.toolView.Text = "Viewing a Report";
            this.toolView.Click += new EventHandler(this.toolView_Click);
            // 
            // toolPrint
            // 
            this.toolPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPrint.Image = global::Comp.Properties.Resources.Document_Print;
            this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new System.Drawing.Size(36, 36);
            this.toolPrint.Text = "Print...";
            this.toolPrint.Click += new EventHandler(this.toolPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolSelect
            // 
            this.toolSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSelect.Image = global::Comp.Properties.Resources.Document_2_Check;
            this.toolSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSelect.Name = "toolSelect";
            this.toolSelect.Size = new System.Drawing.Size(36, 36);
            this.toolSelect.Text = "Select supplier";
            this.toolSelect.Click += new EventHandler(this.toolSelect_Click);
            // 
            // gbObject
            // 
            this.gbObject.Controls.Add(this.objRef);
            this.gbObject.Controls.Add(this.numCount);
            this.gbObject.Controls.Add(this.lblCount);
            this.gbObject.Controls.Add(this.lblObject);
            this.gbObject.Location = new System.Drawing.Point(13, 167);
            this.gbObject.Name = "gbObject";
            this.gbObject.Size = new System.Drawing.Size(305, 100);
            this.gbObject.TabIndex = 9;
            this.gbObject.TabStop = false;
            this.gbObject.Text = "Product";
            // 
            // objRef
            // 
            this.objRef.EmptyText = "...";
            this.objRef.Location = new System.Drawing.Point(15, 38);
            this.objRef.MaximumSize = new System.Drawing.Size(350, 22);
            this.objRef.MinimumSize = new System.Drawing.Size(120, 22);
            this.objRef.Name = "objRef";
            this.objRef.Obj = null;
            this.objRef.ObjText = "...";
            this.objRef.Size = new System.Drawing.Size(279, 22);
            this.objRef.TabIndex = 4;
            this.objRef.EventRefClick += new AGComp.ControlRefT.DelegateRefClick(this.objRef_EventRefClick);
            this.objRef.EventTreeClick += new AGComp.ControlRefT.DelegateTreeClick(this.objRef_EventTreeClick);
            // 
            // numCount
            // 
            this.numCount.Location = new System.Drawing.Point(165, 68);
            this.numCount.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCount.Name = "numCount";
            this.numCount.Size = new System.Drawing.Size(51, 20);
            this.numCount.TabIndex = 3;
            this.numCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 70);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(87, 13);
            this.lblCount.TabIndex = 2;
            this.lblCount.Text = "Размер партии:";
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Location = new System.Drawing.Point(12, 22);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(105, 13);
            this.lblObject.TabIndex = 0;
            this.lblObject.Text = "Выберите изделие:";
            // 
            // gbComps
            // 
            this.gbComps.Controls.Add(this.rbOnly);
            this.gbComps.Controls.Add(this.rbAll);
            this.gbComps.Location = new System.Drawing.Point(13, 273);
            this.gbComps.Name = "gbComps";
            this.gbComps.Size = new System.Drawing.Size(304, 73);
            this.gbComps.TabIndex = 10;
            this.gbComps.TabStop = false;
            this.gbComps.Text = "Компоненты";
            // 
            // rbOnly
            // 
            this.rbOnly.AutoSize = true;
            this.rbOnly.Location = new System.Drawing.Point(16, 45);
            this.rbOnly.Name = "rbOnly";
            this.rbOnly.Size = new System.Drawing.Size(278, 17);
            this.rbOnly.TabIndex = 1;
            this.rbOnly.Text = "Только отсутствующие / недостающие на складе";
            this.rbOnly.UseVisualStyleBackColor = true;
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(16, 22);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(176, 17);
            this.rbAll.TabIndex = 0;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "Все неоходимые компоненты";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbOrderCode);
            this.groupBox3.Controls.Add(this.cbProviders);
            this.groupBox3.Location = new System.Drawing.Point(13, 352);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(304, 74);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Поставщики";
            // 
            // cbOrderCode
            // 
            this.cbOrderCode.AutoSize = true;
            this.cbOrderCode.Location = new System.Drawing.Point(13, 46);
            this.cbOrderCode.Name = "cbOrderCode";
            this.cbOrderCode.Size = new System.Drawing.Size(233, 17);
            this.cbOrderCode.TabIndex = 1;
            this.cbOrderCode.Text = "Только компоненты с кодом для заказа";
            this.cbOrderCode.UseVisualStyleBackColor = true;
            // 
            // cbProviders
            // 
            this.cbProviders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProviders.FormattingEnabled = true;
            this.cbProviders.Location = new System.Drawing.Point(13, 19);
            this.cbProviders.Name = "cbProviders";
            this.cbProviders.Size = new System.Drawing.Size(245, 21);
            this.cbProviders.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbPlan);
            this.groupBox4.Controls.Add(this.rbMinQty);
            this.groupBox4.Controls.Add(this.rbKit);
            this.groupBox4.Controls.Add(this.rbProduct);
            this.groupBox4.Location = new System.Drawing.Point(12, 45);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(305, 116);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Критерий отчета";
            // 
            // rbPlan
            // 
            this.rbPlan.AutoSize = true;
            this.rbPlan.Location = new System.Drawing.Point(17, 88);
            this.rbPlan.Name = "rbPlan";
            this.rbPlan.Size = new System.Drawing.Size(220, 17);
            this.rbPlan.TabIndex = 4;
            this.rbPlan.Text = "Пополнение до плановой потребности";
            this.rbPlan.UseVisualStyleBackColor = true;
            // 
            // rbMinQty
            // 
            this.rbMinQty.AutoSize = true;
            this.rbMinQty.Location = new System.Drawing.Point(17, 65);
            this.rbMinQty.Name = "rbMinQty";
            this.rbMinQty.Size = new System.Drawing.Size(219, 17);
            this.rbMinQty.TabIndex = 3;
            this.rbMinQty.Text = "Пополнение до минимального запаса";
            this.rbMinQty.UseVisualStyleBackColor = true;
            this.rbMinQty.CheckedChanged += new System.EventHandler(this.rbAny_CheckedChanged);
            // 
            // rbKit
            // 
            this.rbKit.AutoSize = true;
            this.rbKit.Location = new System.Drawing.Point(17, 42);
            this.rbKit.Name = "rbKit";
            this.rbKit.Size = new System.Drawing.Size(157, 17);
            this.rbKit.TabIndex = 2;
            this.rbKit.Text = "Производственный заказ";
            this.rbKit.UseVisualStyleBackColor = true;
            this.rbKit.CheckedChanged += new System.EventHandler(this.rbAny_CheckedChanged);
            // 
            // rbProduct
            // 
            this.rbProduct.AutoSize = true;
            this.rbProduct.Checked = true;
            this.rbProduct.Location = new System.Drawing.Point(17, 19);
            this.rbProduct.Name = "rbProduct";
            this.rbProduct.Size = new System.Drawing.Size(69, 17);
            this.rbProduct.TabIndex = 1;
            this.rbProduct.TabStop = true;
            this.rbProduct.Text = "Изделие";
            this.rbProduct.UseVisualStyleBackColor = true;
            this.rbProduct.CheckedChanged += new System.EventHandler(this.rbAny_CheckedChanged);
            // 
            // FormVedPok
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 436);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbComps);
            this.Controls.Add(this.gbObject);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVedPok";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ведомость покупных";
            this.Load += new System.EventHandler(this.FormVedPok_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbObject.ResumeLayout(false);
            this.gbObject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).EndInit();
            this.gbComps.ResumeLayout(false);
            this.gbComps.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Localizes every caption: ClassLoc.Str takes a key, while ClassLoc.St takes a text pair
        /// separated by a pipe. Load later reads DB.Providers from the DB stored here.
        /// </summary>
        public FormVedPok(ClassDB objDB, ClassConfig objConfig)
        {
            InitializeComponent();
            this.Text = ClassLoc.Str("PurchaseOrder");
            toolView.Text   = ClassLoc.Str("Preview");
            toolPrint.Text  = ClassLoc.Str("Print") + "...";
            toolExport.Text = ClassLoc.Str("ExportToFile") + "...";
            toolSelect.Text = ClassLoc.Str("Select");

            groupBox4.Text = ClassLoc.Str("ReportCriteria");
            gbObject.Text = ClassLoc.Str("Product");
            gbComps.Text = ClassLoc.Str("Components");
            lblObject.Text = ClassLoc.Str("SelectProduct");
            lblCount.Text = ClassLoc.Str("NumberProductsSet") + ":";
            rbProduct.Text = ClassLoc.Str("Product");
            rbKit.Text     = ClassLoc.St("Производственный заказ|Production Order");
            rbMinQty.Text  = ClassLoc.St("Пополнение до минимального запаса|Restocking till a minimum quantity");
            rbPlan.Text    = ClassLoc.St("Пополнение до плановой потребности|Resupply to the planned quantity");
            rbAll.Text     = ClassLoc.Str("AllComponents");
            rbOnly.Text    = ClassLoc.Str("AbsentComponents");
            
            groupBox3.Text = ClassLoc.St("Поставщик|Distributor");
            cbOrderCode.Text = ClassLoc.St("Только компоненты с кодом для заказа|Only components with Order Code");

            DB = objDB;
            Config = objConfig;
            // назначаем клавиатурную карту на сопровождаемую панель
            ClassKeyPressed.ControlForm(Config, this);
        }

        private void FormVedPok_Load(object sender, EventArgs e)
        {

            Application.DoEvents();
            // All four buttons start disabled even though product mode is checked, because product
            // mode has nothing to calculate until objRef supplies a product.
            toolView.Enabled = false;
            toolPrint.Enabled = false;
            toolExport.Enabled = false;
            toolSelect.Enabled = false;
            objRef.EnabledDel = false;

            // Index 0 means all suppliers, and index i above 0 maps to DB.Providers[i - 1].
            // FindPrice and CheckProvider both depend on this offset, so the combo items must stay
            // in DB.Providers order.
            cbProviders.Items.Add(ClassLoc.Str("All"));
            for (int i = 0; i < DB.Providers.Count; i++)
            {
                cbProviders.Items.Add(DB.Providers[i].Name);
            }
            cbProviders.SelectedIndex = 0;
        }

        /// <summary>
        /// Wired only to rbProduct, rbKit and rbMinQty. Choosing rbPlan still runs it, because the
        /// button losing its check raises CheckedChanged as well, so one switch can raise it twice.
        /// </summary>
        private void rbAny_CheckedChanged(object sender, EventArgs e)
        {
            if (rbProduct.Checked)
            {
                gbObject.Text = ClassLoc.Str("Product");
                lblObject.Text = ClassLoc.Str("SelectProduct") + ":";
                objRef.EnabledTree = true;
                lblCount.Enabled = true;
                numCount.Enabled = true;
            }

            if (rbKit.Checked)
            {
                gbObject.Text = ClassLoc.St("Производственный заказ|Production Order");
                lblObject.Text = ClassLoc.St("Выберите производственный заказ|Select Production Order") + ":";
                objRef.EnabledTree = false;
                lblCount.Enabled = false;
                numCount.Enabled = false;
            }

            // Restocking and plan modes take no product or order, so the object and components
            // groups are disabled and the report buttons are ready at once.
            if (rbMinQty.Checked || rbPlan.Checked)
            {
                gbObject.Enabled = false;
                gbComps.Enabled = false;
                toolView.Enabled = true;
                toolPrint.Enabled = true;
                toolExport.Enabled = true;
            } else
            {
                gbObject.Enabled = true;
                gbComps.Enabled = true;
                toolView.Enabled = false;
                toolPrint.Enabled = false;
                toolExport.Enabled = false;
            }

            // Every switch clears the shown choice and resets the lot size to 1. Select is enabled
            // only by the objRef handlers, which cannot be reached while gbObject is disabled in
            // restocking or plan mode.
            toolSelect.Enabled = false;
            objRef.ObjText = "...";
            numCount.Value = 1;
        }

        // загрузить атрибуты компонента
        private void LoadAttributes(ClassComponentEx Comp)
        {
            // Reloads the full record by ID into a scratch ClassComponent and copies only body,
            // manufacturer, part number, multiple and minimum quantity. Num, Price and the stock
            // fields of the passed object are left untouched. CalcPlan needs the copied MinQty,
            // since its own entries start with only ID, name and quantity.
            ClassComponent objComp = new ClassComponent();
            objComp.ID = Comp.ID;
            DB.ComponentLoad(objComp);
            Comp.Body.ID = objComp.Body.ID;
            Comp.Body.Name = objComp.Body.Name;
            Comp.ManufactName = objComp.ManufactName;
            Comp.PartNumber = objComp.PartNumber;
            Comp.Multiple = objComp.Multiple;
            Comp.MinQty = objComp.MinQty;
        }


        private void FindPrice(ClassComponentEx Comp)
        {
            // Zero stands for all suppliers and is passed straight to RecLoadForPrice.
            int ProviderID = 0;

            if (cbProviders.SelectedIndex > 0)
            {
                ProviderID = DB.Providers[cbProviders.SelectedIndex - 1].ID;
            }

            // загружаем последнюю цену
            ClassRec Rec = new ClassRec();
            // If no record is found, Price and ProviderName keep their earlier values, so a part
            // priced from stock keeps that price. If one is found it replaces that price, e.g. a
            // stock maximum of 12 becomes a recorded 10.
            if (DB.RecLoadForPrice(Comp.ID, ProviderID, Rec))
            {
                // устанавливаем цену в компонента
                Comp.Price = Rec.Price;
                Comp.ProviderName = Rec.Comp.ProviderName;
            }
        }


        /// <summary>
        /// Mutates each entry of Comps in place and appends the survivors to Components in input
        /// order, so the caller gets the same objects. Stock is summed over every stock row of the
        /// component and the highest stock price is kept. RequiredQty keeps the gross need; with
        /// rbOnly, Num becomes the shortfall, e.g. need 10 and stock 4 gives Num 6, while need 3
        /// with stock 5 drops the part.
        /// </summary>
        private void ScanFullBOM(List<ClassComponentEx> Comps, List<ClassComponentEx> Components)
        {
            for (var i = 0; i < Comps.Count; i++)
            {
                // атрибуты компонента
                LoadAttributes(Comps[i]);

                // учет остатков на складе
                ClassFilter objFilter = new ClassFilter();
                objFilter.IsComp = true;
                objFilter.CompID = Comps[i].ID;
                BindingList<ClassComponentEx> objStocks = new BindingList<ClassComponentEx>();
                DB.StocksLoadByFilter(objFilter, objStocks);
                int StockQty = 0;
                for (int k = 0; k < objStocks.Count; k++)
                {
                    StockQty += objStocks[k].Num;
                    if (objStocks[k].Price > Comps[i].Price)
                    {
                        // фиксируем макс цену для компонента
                        Comps[i].Price = objStocks[k].Price;
                    }
                }
                Comps[i].StockQty = StockQty;
                Comps[i].RequiredQty = Comps[i].Num;

                if (rbOnly.Checked)
                {
                    // оставляем только отсутствующие
                    if (Comps[i].Num <= StockQty)
                        continue;
                    else
                        Comps[i].Num -= StockQty;
                }
                // затем цены
                FindPrice(Comps[i]);
                // отбор по поставщику
                if (CheckProvider(Comps[i]))
                {
                    Components.Add(Comps[i]);
                }
            }
        }

        private void CalcProduct(ref string sCriteria, List<ClassComponentEx> Components)
        {
            // The criteria line names the product, the lot size and the components option in
            // force, and it is returned to the caller through the ref parameter.
            sCriteria = ClassLoc.Str("Product") + ": " + objProduct.Name + " (" + ClassLoc.Str("LotSize") + ": " + numCount.Value.ToString() + " " + ClassLoc.Str("PCS") + " / ";
            if (rbOnly.Checked)
            {
                sCriteria = sCriteria + ClassLoc.Str("AbsentComponents");
            } else
            {
                sCriteria = sCriteria + ClassLoc.Str("AllComponents");
            }
            sCriteria = sCriteria + ")";

            // получаем иерархию
            List<ClassComponentEx> Comps = objProduct.GetESI_Comps();

            // устанавливаем потребность
            foreach (var it in Comps)
            {
                // Turns per-unit quantities into lot quantities, e.g. 2 per product with lot size
                // 5 gives 10. The cast loses nothing because numCount holds whole numbers.
                it.Num *= (int)numCount.Value;
            }
            ScanFullBOM(Comps, Components);
        }

        /// <summary>
        /// Same as CalcProduct but without a lot size: the quantities from objKit.GetComps go to
        /// ScanFullBOM unchanged.
        /// </summary>
        private void CalcKit(ref string sCriteria, List<ClassComponentEx> Components)
        {
            sCriteria = ClassLoc.St("Производственный заказ|Production Order") + ": " + objKit.Name + " (";
            if (rbOnly.Checked)
            {
                sCriteria = sCriteria + ClassLoc.Str("AbsentComponents");
            }
            else
            {
                sCriteria = sCriteria + ClassLoc.Str("AllComponents");
            }
            sCriteria = sCriteria + ")";

            // получаем иерархию
            List<ClassComponentEx> Comps = objKit.GetComps();
            ScanFullBOM(Comps, Components);
        }

        private void CalcMinQty(ref string sCriteria, List<ClassComponentEx> Components)
        {
            sCriteria = ClassLoc.St("Пополнение до минимального запаса|Restocking till a minimum quantity");
            
            // получаем компоненты с остатками на складах
            BindingList<ClassComponentEx> Comps = new BindingList<ClassComponentEx>();
            // Returns stock rows, possibly several per component.
            DB.StocksLoadAllComps(Comps);
            // суммируем по компонентам и обновляем остатки
            int id = 0;
            BindingList<ClassComponentEx> sComps = new BindingList<ClassComponentEx>();
            // Merges only adjacent rows with the same ID, so it depends on the rows of one
            // component arriving together. The first row of a component becomes the merged entry,
            // and its Num grows to the total stock and its Price to the highest, e.g. rows of 3 at
            // 10 and 4 at 12 give Num 7 and Price 12.
            for (int i = 0; i< Comps.Count; i++)
            {
                ClassComponentEx obj = Comps[i];
                // новый компонент
                if (obj.ID != id)
                {
                    sComps.Add(obj);
                    id = obj.ID;
                }
                else
                {   // обновим количество
                    sComps[sComps.Count - 1].Num += obj.Num;
                    if (obj.Price > sComps[sComps.Count - 1].Price)
                    {   // обновим цену
                        sComps[sComps.Count - 1].Price = obj.Price;
                    }
                }
                // Refreshed after each row, so StockQty ends equal to the summed stock before Num
                // is reused as the order quantity below.
                sComps[sComps.Count - 1].StockQty = sComps[sComps.Count - 1].Num;
            }

            // проверяем остатки на складах
            for (int j = 0; j< sComps.Count; j++)
            {
                ClassComponentEx sobj = sComps[j];
                // Only parts whose summed stock is below the minimum are ordered. The order
                // quantity is the shortfall, e.g. MinQty 20 with stock 12 gives Num 8. A part with
                // no stock rows comes with stock 0, so it is ordered up to its minimum.
                if (sobj.MinQty > sobj.Num)
                {   
                    // устанавливаем потребность
                    sobj.RequiredQty = sobj.MinQty;
                    sobj.Num = sobj.RequiredQty - sobj.StockQty;
                    // затем цены
                    FindPrice(sobj);
                    // отбор по поставщику
                    if (CheckProvider(sobj))
                    {
                        Components.Add(sobj);
                    }
                }
            }
        }


        /// <summary>
        /// Adds up planned demand across all products, then nets it against stock like a bill of
        /// materials, with minimum stock added on top.
        /// </summary>
        private void CalcPlan(ref string sCriteria, List<ClassComponentEx> Components)
        {
            sCriteria = ClassLoc.St("Пополнение до плановой потребности|Resupply to the planned quantity");

            List<ClassComponentEx> Comps = new List<ClassComponentEx>();

            // получаем изделия с планом
            List<ClassProduct> objProducts = DB.Products.GetList();
            // Demand is merged by component ID with a linear search, e.g. product A planned 3
            // using 2 of a part and product B planned 1 using 5 of it give Num 11.
            for (int i = 0; i < objProducts.Count; i++)
            {
                // незапланированные пропускаем
                if (objProducts[i].Plan == 0)
                    continue;
                // иначе извлекаем состав
                BindingList<ClassBOM> ESI_Comps = new BindingList<ClassBOM>();
                // Loads the product's component rows. Each row's Num is multiplied by the
                // product's plan, so it acts as a quantity per unit.
                DB.ComplectLoadByProduct(objProducts[i].ID, false, false, true, ESI_Comps);
                for (int k = 0; k < ESI_Comps.Count; k++)
                {
                    // ищем пока, нет ли такого компонента
                    bool found = false;
                    for (int j = 0; j < Comps.Count; j++)
                    {
                        if (ESI_Comps[k].Comp.ID == Comps[j].ID)
                        {   // компонент найден, обновляем потребность
                            found = true;
                            Comps[j].Num += ESI_Comps[k].Num * objProducts[i].Plan;
                            break;
                        }
                    }
                    // создаем новый компонент и вносим потребность
                    if (!found)
                    {
                        // New entries hold only ID, name and planned need; LoadAttributes fills in
                        // the rest after the sort by name.
                        ClassComponentEx objCompEx = new ClassComponentEx();
                        objCompEx.ID = ESI_Comps[k].Comp.ID;
                        objCompEx.Name = ESI_Comps[k].Comp.Name;
                        objCompEx.Num = ESI_Comps[k].Num * objProducts[i].Plan;
                        Comps.Add(objCompEx);
                    }
                }
            }
            // сортируем
            Comps = Comps.OrderBy(x =>x.Name).ToList();
       
            // анализируем результат по остаткам и поставщику
            for (var i = 0; i < Comps.Count; i++)
            {
                // атрибуты компонента
                LoadAttributes(Comps[i]);

                // учет остатков на складе
                ClassFilter objFilter = new ClassFilter();
                objFilter.IsComp = true;
                objFilter.CompID = Comps[i].ID;
                BindingList<ClassComponentEx> objStocks = new BindingList<ClassComponentEx>();
                // Stock is summed and the highest stock price kept, exactly as in ScanFullBOM.
                DB.StocksLoadByFilter(objFilter, objStocks);
                int StockQty = 0;
                for (int k = 0; k < objStocks.Count; k++)
                {
                    StockQty += objStocks[k].Num;
                    if (objStocks[k].Price > Comps[i].Price)
                    {
                        // фиксируем макс цену для компонента
                        Comps[i].Price = objStocks[k].Price;
                    }
                }
                Comps[i].StockQty = StockQty;
                // RequiredQty records the planned need alone, and Num then gains the minimum
                // stock, e.g. need 11 with MinQty 4 gives Num 15. With stock 9, the order below
                // becomes 6.
                Comps[i].RequiredQty = Comps[i].Num;
                // прибавляем минимальный запас
                Comps[i].Num += Comps[i].MinQty;

                // Parts fully covered by stock are dropped, and the rest are cut to the missing
                // amount; the components group is off in plan mode, so this holds whichever
                // option it shows.
                if (rbOnly.Checked || rbPlan.Checked)
                {
                    // оставляем только отсутствующие
                    if (Comps[i].Num <= StockQty)
                        continue;
                    else
                        Comps[i].Num -= StockQty;
                }
                // затем цены
                FindPrice(Comps[i]);
                // отбор по поставщику
                if (CheckProvider(Comps[i]))
                {
                    Components.Add(Comps[i]);
                }
            }
        }

        // проверка на выбор поставщика
        private bool CheckProvider(ClassComponentEx comp)
        {
            // отбор по коду для заказа
            if (cbOrderCode.Checked)
            {
                // отбор по поставщику с кодами для заказа
                if (cbProviders.SelectedIndex > 0)
                {
                    // The selected index minus one is the position in DB.Providers, matching how
                    // Load filled the combo box.
                    int ProviderID = DB.Providers[cbProviders.SelectedIndex - 1].ID;
                    // With order codes required and one supplier chosen, the part must carry an
                    // order code for that supplier.
                    if (!comp.DBOrderCodes.Exists(x => x.Provider.ID == ProviderID))
                        return false;
                } else 
                {   // если выбраны все поставщики, но есть требования иметь Код для заказа, то отбрасываем компоненты без этих кодов
                    if (comp.DBOrderCodes.Count == 0)
                        return false;
                }
            }  else
            {   // без кодов для заказа, выбор конкретного поставщика
                // Without the order code option, choosing a supplier keeps only parts whose
                // ProviderName is not empty. That name comes from FindPrice, which every Calc path
                // runs just before this check, so those two calls must stay in that order.
                if (cbProviders.SelectedIndex > 0)
                {
                    if (comp.ProviderName == "")
                        return false;
                }
            }

            // With all suppliers and no order code requirement, every part is kept.
            return true;
        }


        // обработчики предварительного просмотра, печати и экспорта

        private void toolView_Click(object sender, EventArgs e)
        {
            // Print returns false when the report template cannot be loaded or when
            // ClassPrintVe.Print reports failure, and both cases show the same printer warning.
            if (!Print(true))
            {
                MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Preview"), MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
            }
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            if (!Print(false))
            {
                MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Print"), MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
            }
        }

        private void toolExport_Click(object sender, EventArgs e)
        {
            // All four radio buttons sit in one group box, so only one Calc method runs and fills
            // Criteria and Components.
            string Criteria = "";
            List<ClassComponentEx> Components = new List<ClassComponentEx>();
            // обработка по выбору
            if (rbProduct.Checked)
            {
                 CalcProduct(ref Criteria, Components);
            }

            if (rbKit.Checked)
            {
                CalcKit(ref Criteria, Components);
            }

            if (rbMinQty.Checked)
            {
                CalcMinQty(ref Criteria, Components);
            }

            if (rbPlan.Checked)
            {
                CalcPlan(ref Criteria, Components);
            }

            // The CSV writer gets the separator setting from Config along with the criteria text
            // and the list.
            if (!ClassCSV.ExportVeP(Config.SymbolCSV, Criteria, Components))
            {
                MessageBox.Show(ClassLoc.Str("FailedSave"), ClassLoc.Str("Export"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private bool Print(bool OnlyPreview)
        {
            // создаем отчет
            Lorsarix.Report rep = ClassPrint.LoadReport(Config.ReportPurchaseOrder);
            // The template is loaded first, so a missing report skips the database work.
            if (rep == null) return false;

            string Criteria = "";
            List<ClassComponentEx> Components = new List<ClassComponentEx>();
            // обработка по выбору
            if (rbProduct.Checked)
            {
                CalcProduct(ref Criteria, Components);
            }

            if (rbKit.Checked)
            {
                CalcKit(ref Criteria, Components);
            }

            if (rbMinQty.Checked)
            {
                CalcMinQty(ref Criteria, Components);
            }

            if (rbPlan.Checked)
            {
                CalcPlan(ref Criteria, Components);
            }

            // выводим отчет
            ClassPrintVe objPrintVe = new ClassPrintVe(Config);
            return objPrintVe.Print(OnlyPreview, rep, Criteria, Components);
        }


        // 
        // ВЫБОР ИЗДЕЛИЯ / ПИ
        //

        private void objRef_EventRefClick()
        {
            // Cancel returns before the buttons are enabled, so they unlock only after a real
            // choice. The kit branch also rejects an OK that has no selected kit.
            if (rbProduct.Checked)
            {
                FormProducts objForm = new FormProducts(DB);
                DialogResult result = objForm.ShowDialog(this);
                if (result != DialogResult.OK)
                    return;
                objProduct = objForm.SelectedProduct;
                objRef.ObjText = objProduct.Name;
            }

            if (rbKit.Checked)
            {
                FormKits objForm = new FormKits(DB, Config);
                DialogResult result = objForm.ShowDialog(this);
                if ((result != DialogResult.OK) || (objForm.SelectedKit == null))
                    return;
                objKit = objForm.SelectedKit;
                objRef.ObjText = objKit.Name;
            }

            toolView.Enabled = true;
            toolPrint.Enabled = true;
            toolExport.Enabled = true;
            toolSelect.Enabled = true;
        }

        private void objRef_EventTreeClick()
        {
            // A second way to choose a product, from the structure tree; rbAny_CheckedChanged
            // enables the tree only in product mode.
            FormProductStruct objForm = new FormProductStruct(DB, Config);
            DialogResult result = objForm.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                objProduct = objForm.SelectedProduct;
                objRef.ObjText = objProduct.Name;
                toolView.Enabled = true;
                toolPrint.Enabled = true;
                toolExport.Enabled = true;
                toolSelect.Enabled = true;
            }
        }

        // выбор компонентов
        private void toolSelect_Click(object sender, EventArgs e)
        {
            string Criteria = "";
            // A new list replaces any earlier result. The criteria text is computed but not used
            // here.
            _Comps = new List<ClassComponentEx>();
            // обработка по выбору
            if (rbProduct.Checked)
            {
                CalcProduct(ref Criteria, _Comps);
            }

            if (rbKit.Checked)
            {
                CalcKit(ref Criteria, _Comps);
            }

            if (rbMinQty.Checked)
            {
                CalcMinQty(ref Criteria, _Comps);
            }

            if (rbPlan.Checked)
            {
                CalcPlan(ref Criteria, _Comps);
            }

            // Setting DialogResult ends the modal loop, and the caller reads SelectedComps after
            // OK.
            DialogResult = DialogResult.OK;
            Close();
        }

    }
}
