/*
 * Edits a ClassAlt record passed in by the caller. The caller keeps the reference and reads the
 * result after a DialogResult of OK. The picker handlers write each chosen component, product or
 * position into the record at once, so those changes remain even if the dialog closes without
 * Save, which only copies the All Qty flag and priority. Save stays disabled until both the base
 * and the alternative component have a nonzero ID. A zero ID on product or position is shown as
 * the "All" text.
 */
namespace Comp
{
    using AGComp;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormAltAdd : Form
    {
        internal Button btnSave;
        private CheckBox cbAllQty;
        private IContainer components = null;
        private GroupBox groupBox1;
        private Label lblAltComp;
        private Label lblComp;
        private Label lblPosition;
        private Label lblPriority;
        private Label lblProduct;
        private NumericUpDown numPriority;
        private ControlRef objRefAltComp;
        private ControlRef objRefBaseComp;
        private ControlRef objRefPosition;
        private ControlRef objRefProduct;
        /// <summary>
        /// Record that every handler reads and writes. Load dereferences its BaseComp, AltComp,
        /// Product and PosBOM, so all four must be non-null when the form loads.
        /// </summary>
        private ClassAlt _Alt;

        public FormAltAdd(ClassAlt objAlt)
        {
            this.InitializeComponent();
            // Each St call receives both captions as one pipe-separated string. These lines
            // replace the designer text, so they must run after InitializeComponent.
            this.Text = ClassLoc.St("Аналог компонента|Alternative Item");
            this.lblComp.Text = ClassLoc.St("Компонент|Base Component") + ":";
            this.lblAltComp.Text = ClassLoc.St("Аналог компонента|Alternative Item") + ":";
            this.lblProduct.Text = ClassLoc.St("Изделие|Product") + ":";
            this.lblPosition.Text = ClassLoc.St("Позиция|RefDes") + ":";
            this.cbAllQty.Text = ClassLoc.St("Все кол-во|All Qty");
            this.lblPriority.Text = ClassLoc.St("Приоритет|Priority") + ":";
            this.btnSave.Text = ClassLoc.Str("Save");
            this._Alt = objAlt;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this._Alt.AllQty = this.cbAllQty.Checked;
            // The spinner sets no decimal places, so the cast loses nothing; its range is 1 to the
            // default maximum of 100.
            this._Alt.Priority = (int) this.numPriority.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormAltAdd_Load(object sender, EventArgs e)
        {
            // A zero ID marks an unselected component. Save is turned off if either the base or
            // the alternative one is unset, and only the picker handlers turn it back on.
            if (this._Alt.BaseComp.ID != 0)
            {
                this.objRefBaseComp.ObjText = this._Alt.BaseComp.Name;
            }
            else
            {
                this.btnSave.Enabled = false;
            }
            // Components can be replaced through the picker but have no delete handler, so their
            // delete buttons stay off.
            this.objRefBaseComp.EnabledDel = false;
            if (this._Alt.AltComp.ID != 0)
            {
                this.objRefAltComp.ObjText = this._Alt.AltComp.Name;
            }
            else
            {
                this.btnSave.Enabled = false;
            }
            this.objRefAltComp.EnabledDel = false;
            this.objRefProduct.EmptyText = ClassLoc.St("<Все>|<All>");
            // Product and position are optional: ID 0 shows the "All" text and turns off the
            // delete button, since there is nothing to clear.
            if (this._Alt.Product.ID != 0)
            {
                this.objRefProduct.ObjText = this._Alt.ProductName;
            }
            else
            {
                this.objRefProduct.ObjText = this.objRefProduct.EmptyText;
                this.objRefProduct.EnabledDel = false;
            }
            this.objRefPosition.EmptyText = ClassLoc.St("<Все>|<All>");
            if (this._Alt.PosBOM.ID != 0)
            {
                this.objRefPosition.ObjText = this._Alt.PosName;
            }
            else
            {
                this.objRefPosition.ObjText = this.objRefPosition.EmptyText;
                this.objRefPosition.EnabledDel = false;
            }
            this.cbAllQty.Checked = this._Alt.AllQty;
            // NumericUpDown throws if the value lies outside 1 to 100, so the record's Priority
            // must already be in that range.
            this.numPriority.Value = this._Alt.Priority;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAltAdd));
            this.groupBox1 = new GroupBox();
            this.lblPriority = new Label();
            this.numPriority = new NumericUpDown();
            this.objRefBaseComp = new ControlRef();
            this.objRefAltComp = new ControlRef();
            this.objRefProduct = new ControlRef();
            this.lblProduct = new Label();
            this.lblAltComp = new Label();
            this.lblComp = new Label();
            this.btnSave = new Button();
            this.objRefPosition = new ControlRef();
            this.lblPosition = new Label();
            this.cbAllQty = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.numPriority.BeginInit();
            this.SuspendLayout();
            this.groupBox1.Controls.Add(this.cbAllQty);
            this.groupBox1.Controls.Add(this.objRefPosition);
            this.groupBox1.Controls.Add(this.lblPosition);
            this.groupBox1.Controls.Add(this.lblPriority);
            this.groupBox1.Controls.Add(this.numPriority);
            this.groupBox1.Controls.Add(this.objRefBaseComp);
            this.groupBox1.Controls.Add(this.objRefAltComp);
            this.groupBox1.Controls.Add(this.objRefProduct);
            this.groupBox1.Controls.Add(this.lblProduct);
            this.groupBox1.Controls.Add(this.lblAltComp);
            this.groupBox1.Controls.Add(this.lblComp);
            this.groupBox1.Location = new Point(7, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(394, 160);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new Point(13, 128);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new Size(64, 13);
            this.lblPriority.TabIndex = 32;
            this.lblPriority.Text = "Приоритет:";
            this.numPriority.Location = new Point(129, 126);
            this.numPriority.Minimum = 1;
            this.numPriority.Name = "numPriority";
            this.numPriority.Size = new Size(52, 20);
            this.numPriority.TabIndex = 31;
            this.numPriority.TextAlign = HorizontalAlignment.Right;
            this.numPriority.Value = 1;
            this.objRefBaseComp.EmptyText = "...";
            this.objRefBaseComp.Location = new Point(129, 17);
            this.objRefBaseComp.MaximumSize = new Size(320, 22);
            this.objRefBaseComp.MinimumSize = new Size(100, 22);
            this.objRefBaseComp.Name = "objRefBaseComp";
            this.objRefBaseComp.Obj = null;
            this.objRefBaseComp.ObjText = "...";
            this.objRefBaseComp.Size = new Size(250, 22);
            this.objRefBaseComp.TabIndex = 21;
            this.objRefBaseComp.EventRefClick += new ControlRef.DelegateRefClick(this.objRefBaseComp_EventRefClick);
            this.objRefAltComp.EmptyText = "...";
            this.objRefAltComp.Location = new Point(129, 44);
            this.objRefAltComp.MaximumSize = new Size(320, 22);
            this.objRefAltComp.MinimumSize = new Size(100, 22);
            this.objRefAltComp.Name = "objRefAltComp";
            this.objRefAltComp.Obj = null;
            this.objRefAltComp.ObjText = "...";
            this.objRefAltComp.Size = new Size(250, 22);
            this.objRefAltComp.TabIndex = 20;
            this.objRefAltComp.EventRefClick += new ControlRef.DelegateRefClick(this.objRefAltComp_EventRefClick);
            this.objRefProduct.EmptyText = "...";
            this.objRefProduct.Location = new Point(129, 70);
            this.objRefProduct.MaximumSize = new Size(320, 22);
            this.objRefProduct.MinimumSize = new Size(100, 22);
            this.objRefProduct.Name = "objRefProduct";
            this.objRefProduct.Obj = null;
            this.objRefProduct.ObjText = "...";
            this.objRefProduct.Size = new Size(250, 22);
            this.objRefProduct.TabIndex = 1;
            this.objRefProduct.EventRefClick += new ControlRef.DelegateRefClick(this.objRefProduct_EventRefClick);
            this.objRefProduct.EventDelClick += new ControlRef.DelegateDelClick(this.objRefProduct_EventDelClick);
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new Point(13, 74);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new Size(54, 13);
            this.lblProduct.TabIndex = 8;
            this.lblProduct.Text = "Изделие:";
            this.lblAltComp.AutoSize = true;
            this.lblAltComp.Location = new Point(13, 47);
            this.lblAltComp.Name = "lblAltComp";
            this.lblAltComp.Size = new Size(110, 13);
            this.lblAltComp.TabIndex = 7;
            this.lblAltComp.Text = "Аналог компонента:";
            this.lblComp.AutoSize = true;
            this.lblComp.Location = new Point(13, 21);
            this.lblComp.Name = "lblComp";
            this.lblComp.Size = new Size(66, 13);
            this.lblComp.TabIndex = 6;
            this.lblComp.Text = "Компонент:";
            this.btnSave.Image = (Image) resources.GetObject("btnSave.Image");
            this.btnSave.Location = new Point(303, 171);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(98, 30);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.TextAlign = ContentAlignment.MiddleRight;
            this.btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.objRefPosition.EmptyText = "...";
            this.objRefPosition.Location = new Point(129, 98);
            this.objRefPosition.MaximumSize = new Size(320, 22);
            this.objRefPosition.MinimumSize = new Size(100, 22);
            this.objRefPosition.Name = "objRefPosition";
            this.objRefPosition.Obj = null;
            this.objRefPosition.ObjText = "...";
            this.objRefPosition.Size = new Size(250, 22);
            this.objRefPosition.TabIndex = 33;
            this.objRefPosition.EventRefClick += new ControlRef.DelegateRefClick(this.objRefPosition_EventRefClick);
            this.objRefPosition.EventDelClick += new ControlRef.DelegateDelClick(this.objRefPosition_EventDelClick);
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new Point(13, 102);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new Size(54, 13);
            this.lblPosition.TabIndex = 34;
            this.lblPosition.Text = "Позиция:";
            this.cbAllQty.AutoSize = true;
            this.cbAllQty.Location = new Point(240, 127);
            this.cbAllQty.Name = "cbAllQty";
            this.cbAllQty.Size = new Size(81, 17);
            this.cbAllQty.TabIndex = 35;
            this.cbAllQty.Text = "Все кол-во";
            this.cbAllQty.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(410, 208);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAltAdd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Добавить аналог компонента";
            this.Load += new EventHandler(this.FormAltAdd_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.numPriority.EndInit();
            this.ResumeLayout(false);
        }

        private void objRefAltComp_EventRefClick()
        {
            using (FormComponents frm = new FormComponents(FormMain.DBase, FormMain.Conf))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this._Alt.AltComp = frm.SelectedComponent;
                    this.objRefAltComp.ObjText = this._Alt.AltComp.Name;
                    // Choosing the second component of the pair is what enables Save; choosing the
                    // first alone leaves it off.
                    if (this._Alt.BaseComp.ID != 0)
                    {
                        this.btnSave.Enabled = true;
                    }
                }
            }
        }

        private void objRefBaseComp_EventRefClick()
        {
            using (FormComponents frm = new FormComponents(FormMain.DBase, FormMain.Conf))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this._Alt.BaseComp = frm.SelectedComponent;
                    this.objRefBaseComp.ObjText = this._Alt.BaseComp.Name;
                    // Mirror of the alternative picker: Save turns on once both components have
                    // nonzero IDs.
                    if (this._Alt.AltComp.ID != 0)
                    {
                        this.btnSave.Enabled = true;
                    }
                }
            }
        }

        private void objRefPosition_EventDelClick()
        {
            // Clearing only zeroes the ID on the existing PosBOM object, which is how Load
            // recognises that all positions apply.
            this._Alt.PosBOM.ID = 0;
            this.objRefPosition.EnabledDel = false;
        }

        private void objRefPosition_EventRefClick()
        {
            using (FormBOM fbom = new FormBOM(FormMain.DBase, FormMain.Conf))
            {
                if (fbom.ShowDialog(this) == DialogResult.OK)
                {
                    this._Alt.PosBOM = fbom.SelectedComplect;
                    this.objRefPosition.ObjText = this._Alt.PosName;
                    this.objRefPosition.EnabledDel = true;
                }
            }
        }

        private void objRefProduct_EventDelClick()
        {
            // Same convention as the position: ID 0 means the alternative applies to every
            // product.
            this._Alt.Product.ID = 0;
            this.objRefProduct.EnabledDel = false;
        }

        private void objRefProduct_EventRefClick()
        {
            using (FormProducts products = new FormProducts(FormMain.DBase))
            {
                if (products.ShowDialog(this) == DialogResult.OK)
                {
                    this._Alt.Product = products.SelectedProduct;
                    this.objRefProduct.ObjText = this._Alt.Product.Name;
                    this.objRefProduct.EnabledDel = true;
                }
            }
        }
    }
}
