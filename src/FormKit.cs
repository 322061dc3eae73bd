/*
 * Dialog that edits a production order: its name, date, customer and note. The constructor takes
 * an existing order or creates an empty one, the Load handler copies its values into the controls,
 * and the save button writes the name, date and note back to the same object, sets DialogResult to
 * OK and closes. The caller reads the result from Kit; this form does not write to the database.
 * Customer changes are applied to the object as soon as they are picked or cleared, not on save.
 */
namespace Comp
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    public class FormKit : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Label lblData;
        private Label lblName;
        internal Button btnSave;
        private TextBox txtName;
        private DateTimePicker dtData;
        private TextBox txtNote;
        private Label lblNote;
        private AGComp.ControlRef objRefCustomer;
        private Label lblCustomer;
        /// <summary>
        /// _Kit is never null after construction. When the caller passes an order in, edits change
        /// that same object.
        /// </summary>
        private ClassKit _Kit;
        public ClassKit Kit
        {
            get { return _Kit; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormKit));
            this.groupBox1 = new GroupBox();
            this.objRefCustomer = new AGComp.ControlRef();
            this.lblCustomer = new Label();
            this.txtNote = new TextBox();
            this.lblNote = new Label();
            this.dtData = new DateTimePicker();
            this.txtName = new TextBox();
            this.lblName = new Label();
            this.lblData = new Label();
            this.btnSave = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.groupBox1.Controls.Add(this.objRefCustomer);
            this.groupBox1.Controls.Add(this.lblCustomer);
            this.groupBox1.Controls.Add(this.txtNote);
            this.groupBox1.Controls.Add(this.lblNote);
            this.groupBox1.Controls.Add(this.dtData);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblData);
            this.groupBox1.Location = new System.Drawing.Point(7, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(354, 134);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.objRefCustomer.EmptyText = "...";
            this.objRefCustomer.Location = new System.Drawing.Point(108, 72);
            this.objRefCustomer.MaximumSize = new System.Drawing.Size(320, 22);
            this.objRefCustomer.MinimumSize = new System.Drawing.Size(100, 22);
            this.objRefCustomer.Name = "objRefCustomer";
            this.objRefCustomer.Obj = null;
            this.objRefCustomer.ObjText = "...";
            this.objRefCustomer.Size = new System.Drawing.Size(226, 22);
            this.objRefCustomer.TabIndex = 31;
            this.objRefCustomer.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.objRefCustomer_EventRefClick);
            this.objRefCustomer.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.objRefCustomer_EventDelClick);
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Location = new System.Drawing.Point(11, 75);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(58, 13);
            this.lblCustomer.TabIndex = 32;
            this.lblCustomer.Text = "Заказчик:";
            this.txtNote.Location = new System.Drawing.Point(108, 100);
            this.txtNote.MaxLength = 100;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(226, 20);
            this.txtNote.TabIndex = 28;
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(11, 103);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(73, 13);
            this.lblNote.TabIndex = 29;
            this.lblNote.Text = "Примечание:";
            this.dtData.Format = DateTimePickerFormat.Short;
            this.dtData.Location = new System.Drawing.Point(108, 45);
            this.dtData.Name = "dtData";
            this.dtData.Size = new System.Drawing.Size(109, 20);
            this.dtData.TabIndex = 26;
            this.txtName.Location = new System.Drawing.Point(108, 19);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(226, 20);
            this.txtName.TabIndex = 0;
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(11, 22);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(77, 13);
            this.lblName.TabIndex = 7;
            this.lblName.Text = "Обозначение:";
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(11, 49);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(36, 13);
            this.lblData.TabIndex = 6;
            this.lblData.Text = "Дата:";
            this.btnSave.Image = (Image)resources.GetObject("btnSave.Image");
            this.btnSave.Location = new System.Drawing.Point(263, 145);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(98, 30);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 183);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Производственный заказ";
            this.Load += new EventHandler(this.FormKit_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        public FormKit(ClassKit newKit)
        {
            this.InitializeComponent();
            Text = ClassLoc.St("Производственный заказ|Production Order");
            lblName.Text = ClassLoc.St("Обозначение|Order Name")+":";
            lblData.Text = ClassLoc.St("Дата|Date")+":";
            lblCustomer.Text = ClassLoc.St("Заказчик|Customer")+":";
            lblNote.Text = ClassLoc.St("Примечание|Note")+":";
            btnSave.Text = ClassLoc.Str("Save");
            if (newKit == null)
            {
                _Kit = new ClassKit();
            }
            else
            {
                _Kit = newKit;
            }
        }

        private void FormKit_Load(object sender, EventArgs e)
        {
            txtName.Text = _Kit.Name;
            dtData.Value = _Kit.Data;
            // A customer ID of 0 means no customer, and the control then keeps its designer text.
            if (_Kit.Customer.ID != 0)
            {
                objRefCustomer.ObjText = _Kit.CustomerName;
            }
            txtNote.Text = _Kit.Description;
        }

        private void objRefCustomer_EventRefClick()
        {
            using (FormProvider frm = new FormProvider(FormMain.DBase))
            {
                DialogResult res = frm.ShowDialog(this);
                if(res == DialogResult.OK)
                {
                    // A null selection is ignored even with an OK result, so the previous customer
                    // is kept.
                    if(frm.SelectedProvider != null)
                    {
                        _Kit.Customer = frm.SelectedProvider;
                        objRefCustomer.ObjText = _Kit.CustomerName;
                    }
                }
            }
        }
        private void objRefCustomer_EventDelClick()
        {
            // Only the ID is reset, to 0, which is the same test FormKit_Load uses to detect no
            // customer.
            _Kit.Customer.ID = 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            _Kit.Name = txtName.Text;
            _Kit.Data = dtData.Value;
            _Kit.Description = txtNote.Text;
            // OK tells a caller using ShowDialog that the fields were saved; closing any other way
            // leaves the result at Cancel without copying the name, date or note.
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
