/*
 * Dialog that records a stock inventory date for an optional storage section and an optional
 * component, passing both IDs and the chosen date to FormMain.DBase.StockInventoryUpdate. The
 * constructor takes the starting section and component, the Load handler shows them or the
 * localized "All" text, and each reference control lets the user pick a new object in a modal
 * selection form or clear the current one. On save the user must confirm first, a cleared
 * selection is sent as ID 0, and the form then closes whether or not the update succeeded.
 */
namespace Comp
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    public class FormInventory : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox gbObject;
        private Label lblData;
        internal Button btnSave;
        private AGComp.ControlRef objRefComp;
        private DateTimePicker dtData;
        private AGComp.ControlRef objRefStore;
        private Label lblStore;
        private Label lblComp;
        /// <summary>
        /// _Store and _Comp hold the current selection; null means nothing is chosen and is sent as
        /// ID 0 on save.
        /// </summary>
        private ClassStore _Store;
        private ClassComponent _Comp;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInventory));
            this.gbObject = new GroupBox();
            this.objRefStore = new AGComp.ControlRef();
            this.lblStore = new Label();
            this.lblComp = new Label();
            this.objRefComp = new AGComp.ControlRef();
            this.dtData = new DateTimePicker();
            this.lblData = new Label();
            this.btnSave = new Button();
            this.gbObject.SuspendLayout();
            this.SuspendLayout();
            this.gbObject.Controls.Add(this.objRefStore);
            this.gbObject.Controls.Add(this.lblStore);
            this.gbObject.Controls.Add(this.lblComp);
            this.gbObject.Controls.Add(this.objRefComp);
            this.gbObject.Location = new System.Drawing.Point(7, 47);
            this.gbObject.Name = "gbObject";
            this.gbObject.Size = new System.Drawing.Size(417, 87);
            this.gbObject.TabIndex = 0;
            this.gbObject.TabStop = false;
            this.gbObject.Text = "Объект инвентаризации";
            this.objRefStore.EmptyText = "...";
            this.objRefStore.Location = new System.Drawing.Point(106, 23);
            this.objRefStore.MaximumSize = new System.Drawing.Size(320, 22);
            this.objRefStore.MinimumSize = new System.Drawing.Size(100, 22);
            this.objRefStore.Name = "objRefStore";
            this.objRefStore.Obj = null;
            this.objRefStore.ObjText = "...";
            this.objRefStore.Size = new System.Drawing.Size(294, 22);
            this.objRefStore.TabIndex = 14;
            this.objRefStore.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.objRefStore_EventRefClick);
            this.objRefStore.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.objRefStore_EventDelClick);
            this.lblStore.AutoSize = true;
            this.lblStore.Location = new System.Drawing.Point(13, 27);
            this.lblStore.Name = "lblStore";
            this.lblStore.Size = new System.Drawing.Size(86, 13);
            this.lblStore.TabIndex = 13;
            this.lblStore.Text = "Секция склада:";
            this.lblComp.AutoSize = true;
            this.lblComp.Location = new System.Drawing.Point(13, 55);
            this.lblComp.Name = "lblComp";
            this.lblComp.Size = new System.Drawing.Size(66, 13);
            this.lblComp.TabIndex = 12;
            this.lblComp.Text = "Компонент:";
            this.objRefComp.EmptyText = "...";
            this.objRefComp.Location = new System.Drawing.Point(106, 51);
            this.objRefComp.MaximumSize = new System.Drawing.Size(320, 22);
            this.objRefComp.MinimumSize = new System.Drawing.Size(100, 22);
            this.objRefComp.Name = "objRefComp";
            this.objRefComp.Obj = null;
            this.objRefComp.ObjText = "...";
            this.objRefComp.Size = new System.Drawing.Size(294, 22);
            this.objRefComp.TabIndex = 1;
            this.objRefComp.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.objRefComp_EventRefClick);
            this.objRefComp.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.objRefComp_EventDelClick);
            this.dtData.Format = DateTimePickerFormat.Short;
            this.dtData.Location = new System.Drawing.Point(149, 15);
            this.dtData.Name = "dtData";
            this.dtData.Size = new System.Drawing.Size(109, 20);
            this.dtData.TabIndex = 26;
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(10, 18);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(122, 13);
            this.lblData.TabIndex = 6;
            this.lblData.Text = "Дата инвентаризации:";
            this.btnSave.Image = (Image)resources.GetObject("btnSave.Image");
            this.btnSave.Location = new System.Drawing.Point(326, 140);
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
            this.ClientSize = new System.Drawing.Size(433, 180);
            this.Controls.Add(this.dtData);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gbObject);
            this.Controls.Add(this.lblData);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInventory";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Инвентаризация";
            this.Load += new EventHandler(this.FormInventory_Load);
            this.gbObject.ResumeLayout(false);
            this.gbObject.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public FormInventory(ClassStore objStore, ClassComponent objComp)
        {
            // Captions are set only after InitializeComponent, because the controls are created
            // there and the designer would otherwise overwrite this text.
            this.InitializeComponent();
            Text = ClassLoc.St("Инвентаризация|Inventory");
            lblData.Text = ClassLoc.St("Дата инвентаризации|Inventory Date")+":";
            gbObject.Text = ClassLoc.St("Объект инвентаризации|Inventory Object");
            lblStore.Text = ClassLoc.St("Секция склада|Storage Section")+":";
            lblComp.Text = ClassLoc.St("Компонент|Component")+":";
            btnSave.Text = ClassLoc.Str("Save");

            // Either argument may be null; FormInventory_Load then shows the "All" empty text
            // instead of a name.
            _Store = objStore;
            _Comp = objComp;
        }

        private void FormInventory_Load(object sender, EventArgs e)
        {
            // EmptyText must be set before the checks below, because the null branches copy it
            // into ObjText.
            objRefStore.EmptyText = ClassLoc.St("Все|All");
            objRefComp.EmptyText = ClassLoc.St("Все|All");
            if (_Store != null)
            {
                objRefStore.ObjText = _Store.Name;
            }
            else
            {
                objRefStore.ObjText = objRefStore.EmptyText;
                // With nothing selected there is nothing to clear, so the delete button is
                // disabled.
                objRefStore.EnabledDel = false;
            }
            if (_Comp != null)
            {
                objRefComp.ObjText = _Comp.Name;
            }
            else
            {
                objRefComp.ObjText = objRefComp.EmptyText;
                objRefComp.EnabledDel = false;
            }
        }

        private void objRefStore_EventRefClick()
        {
            using (FormStore frm = new FormStore(FormMain.DBase))
            {
                DialogResult res = frm.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    // Only an OK result replaces the selection; cancelling the picker keeps the
                    // previous section.
                    _Store = frm.SelectedStore;
                    objRefStore.ObjText = _Store.Name;
                    objRefStore.EnabledDel = true;
                }
            }
        }
        private void objRefStore_EventDelClick()
        {
            // With _Store null, the next save sends 0 as the section ID.
            _Store = null;
            objRefStore.EnabledDel = false;
        }
        private void objRefComp_EventRefClick()
        {
            using (FormComponents frm = new FormComponents(FormMain.DBase, FormMain.Conf))
            {
                DialogResult res = frm.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    _Comp = frm.SelectedComponent;
                    objRefComp.ObjText = _Comp.Name;
                    objRefComp.EnabledDel = true;
                }
            }
        }
        private void objRefComp_EventDelClick()
        {
            _Comp = null;
            objRefComp.EnabledDel = false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Button2 (No) is the default, so pressing Enter does not confirm an operation that
            // cannot be undone.
            DialogResult res = MessageBox.Show(ClassLoc.St("Сохранить дату инвентаризации?|Save Inventory Date?")+Environment.NewLine
                +ClassLoc.St("Отмена операции будет невозможна|Cancel the operation impossible"),
                ClassLoc.Str("ConfirmationRequired"),MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (res == DialogResult.Yes)
            {
                // 0 marks a missing selection; for example, with no section and component 7
                // chosen, the call receives (0, 7, date).
                int idStore = 0;
                if(_Store != null)
                {
                    idStore = _Store.ID;
                }
                int idComp = 0;
                if (_Comp != null)
                {
                    idComp = _Comp.ID;
                }
                // .Date drops the time of day, so a value of 15:30 on a given day is stored as
                // midnight of that day.
                DateTime data = dtData.Value.Date;
                if (!FormMain.DBase.StockInventoryUpdate(idStore, idComp, data))
                {
                    MessageBox.Show(ClassLoc.Str("OperationFailed"),
                        ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Close runs after success and after the failure message alike; answering No
                // leaves the form open.
                Close();
            }
        }
    }
}
