/*
 * A form that wipes chosen kinds of stored data in bulk: supplier logins, documents, products and
 * kits, stock, store sections and the reference catalogs. The CheckedChanged handlers keep
 * dependent choices together: categories pull in the component catalog, which pulls in documents,
 * products and stock, and suppliers pull in documents. Each pulled-in box is disabled so it cannot
 * be cleared alone. The delete button then runs every checked step in one fixed order and reports
 * a single success or failure.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Comp {
    public class FormDelete : Form {

        /// <summary>
        /// Data access passed by the caller; every delete goes through it.
        /// </summary>
        private ClassDB DB;
        private IContainer components;
        private Button btnClose;
        private GroupBox groupBox1;
        private CheckBox cbLogin;
        private Button btnDelete;
        private CheckBox cbDoc;
        private CheckBox cbStock;
        private CheckBox cbStore;
        private Button btnAllOn;
        private Button btnAllOff;
        private CheckBox cbProduct;
        private GroupBox groupBox2;
        private CheckBox cbGroup;
        private CheckBox cbComps;
        private CheckBox cbBody;
        private CheckBox cbVendor;
        private CheckBox cbManufact;

        /// <summary>
        /// Controls are built first, then their designer texts are replaced by localized ones.
        /// </summary>
        public FormDelete(ClassDB objDB) {
            InitializeComponent();
            Text = ClassLoc.Str("DeleteData");
            groupBox1.Text = ClassLoc.Str("ActualData");
            groupBox2.Text = ClassLoc.Str("ReferenceData");
            cbLogin.Text = ClassLoc.Str("LoginsAndPasswords");
            cbDoc.Text = ClassLoc.Str("DocumentsN");
            cbProduct.Text = ClassLoc.Str("ProductsAndKits");
            cbStock.Text = ClassLoc.Str("StocksOfComponents");
            cbStore.Text = ClassLoc.Str("StoreSections");
            cbComps.Text = ClassLoc.Str("ComponentsCatalog");
            cbGroup.Text = ClassLoc.Str("CategoriesOfComponents");
            cbBody.Text = ClassLoc.Str("Packages");
            cbVendor.Text = ClassLoc.Str("Distributors");
            cbManufact.Text = ClassLoc.Str("Manufacturers");
            btnAllOn.Text = ClassLoc.Str("SelectAll");
            btnAllOff.Text = ClassLoc.Str("ClearAll");
            btnDelete.Text = ClassLoc.Str("Delete");
            btnClose.Text = ClassLoc.Str("Close");
            DB = objDB;
        }

        // Выбрать все
        private void btnAllOn_Click(object sender, EventArgs e) {
            // Setting cbComps, cbGroup and cbVendor also fires their handlers, which disable the
            // boxes they pull in, so after this call only the independent boxes stay enabled.
            cbLogin.Checked = true;
            cbDoc.Checked = true;
            cbProduct.Checked = true;
            cbStock.Checked = true;
            cbStore.Checked = true;
            cbComps.Checked = true;
            cbGroup.Checked = true;
            cbBody.Checked = true;
            cbVendor.Checked = true;
            cbManufact.Checked = true;
        }

        // Снять все
        private void btnAllOff_Click(object sender, EventArgs e) {
            // The order matters: clearing cbComps sets cbDoc back to cbVendor's state, which is
            // still checked here, and only clearing cbVendor below finally clears and unlocks
            // cbDoc.
            cbLogin.Checked = false;
            cbDoc.Checked = false;
            cbProduct.Checked = false;
            cbStock.Checked = false;
            cbStore.Checked = false;
            cbComps.Checked = false;
            // cbGroup's handler clears cbComps again, which raises no event because it is already
            // clear, and re-enables it.
            cbGroup.Checked = false;
            cbBody.Checked = false;
            cbVendor.Checked = false;
            cbManufact.Checked = false;
        }
        // Удаление
        private void btnDelete_Click(object sender, EventArgs e) {
            DialogResult DR = MessageBox.Show(ClassLoc.Str("DeletedPermanently") + Environment.NewLine + ClassLoc.Str("ConfirmationRequired"), ClassLoc.Str("Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            // Any answer other than No goes ahead with the deletion. No is the default button, so
            // pressing Enter cancels.
            if (DR != DialogResult.No) {
                // Every chosen step runs; one failed step makes the whole result a failure.
                Boolean Res = true;
                // The first step assigns rather than combines, which is the same as combining
                // since Res starts true.
                if (cbLogin.Checked) {
                    Res = DB.ProvidersClearLogins();
                }
                // Steps run in this order whatever order the boxes were ticked in, documents
                // before products, stock and the catalogs.
                if (cbDoc.Checked) {
                    Res &= DB.DocsDel();
                }
                if (cbProduct.Checked) {
                    // Kits are deleted before products whenever products are chosen.
                    Res &= DB.KitsDel();
                    Res &= DB.ProductsDel();
                }
                if (cbStock.Checked) {
                    Res &= DB.StocksDel();
                }
                if (cbStore.Checked) {
                    Res &= DB.StoresDel();
                }
                if (cbComps.Checked) {
                    Res &= DB.ComponentsDel();
                }
                if (cbGroup.Checked) {
                    Res &= DB.GroupsDel();
                }
                if (cbBody.Checked) {
                    Res &= DB.BodyDelAll();
                }
                if (cbVendor.Checked) {
                    Res &= DB.ProvidersDel();
                }
                if (cbManufact.Checked) {
                    Res &= DB.ManufacturersDel();
                }
                // With no box checked nothing is deleted and success is still reported.
                if (Res) {
                    MessageBox.Show(ClassLoc.Str("OperationComplete"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else {
                    // A failed step does not stop the later ones, so some data may already be gone
                    // when this message appears.
                    MessageBox.Show(ClassLoc.Str("OperationFailed"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        // Справочник компонентов
        private void cbComps_CheckedChanged(object sender, EventArgs e) {
            // The component catalog cannot be wiped alone. Invoices, products and stock are
            // checked and locked with it. Unchecking clears and unlocks all three, even if they
            // were ticked by hand before; invoices stay locked while suppliers are checked.
            if (cbComps.Checked) {
                cbDoc.Checked = true;
                cbDoc.Enabled = false;
                cbProduct.Checked = true;
                cbProduct.Enabled = false;

                cbStock.Checked = true;
                cbStock.Enabled = false;
            }
            else {
                // Documents stay checked and locked if suppliers still require them; for example,
                // with suppliers checked, clearing the catalog leaves documents checked.
                cbDoc.Checked = cbVendor.Checked;
                cbDoc.Enabled = !cbVendor.Checked;
                cbProduct.Checked = false;
                cbProduct.Enabled = true;

                cbStock.Checked = false;
                cbStock.Enabled = true;
            }
        }

        // Категории
        private void cbGroup_CheckedChanged(object sender, EventArgs e) {
            // Checking categories checks and locks the component catalog. Its own CheckedChanged
            // handler then pulls in invoices, products and stock as well.
            if (cbGroup.Checked) {
                cbComps.Checked = true;
                cbComps.Enabled = false;
            }
            else {
                // Clearing categories always clears the component catalog as well, which in turn
                // releases the boxes it held.
                cbComps.Checked = false;
                cbComps.Enabled = true;
            }
        }

        // Поставщики
        private void cbVendor_CheckedChanged(object sender, EventArgs e) {
            // Choosing suppliers forces invoices to be deleted too. Unchecking unticks invoices
            // and makes them editable again, unless the component catalog still holds them.
            if (cbVendor.Checked) {
                cbDoc.Checked = true;
                cbDoc.Enabled = false;
            }
            else {
                // Documents stay checked and locked if the component catalog still requires them.
                cbDoc.Checked = cbComps.Checked;
                cbDoc.Enabled = !cbComps.Checked;
            }
        }

        private void btnClose_Click(Object sender, EventArgs e) {
            Close();
        }

        protected override void Dispose(Boolean disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two groups of check boxes and the buttons; only cbComps, cbGroup and cbVendor
        /// have CheckedChanged handlers.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDelete));
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbProduct = new System.Windows.Forms.CheckBox();
            this.cbStore = new System.Windows.Forms.CheckBox();
            this.cbStock = new System.Windows.Forms.CheckBox();
            this.cbDoc = new System.Windows.Forms.CheckBox();
            this.cbLogin = new System.Windows.Forms.CheckBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAllOn = new System.Windows.Forms.Button();
            this.btnAllOff = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbManufact = new System.Windows.Forms.CheckBox();
            this.cbVendor = new System.Windows.Forms.CheckBox();
            this.cbBody = new System.Windows.Forms.CheckBox();
            this.cbGroup = new System.Windows.Forms.CheckBox();
            this.cbComps = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(438, 136);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(89, 29);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbProduct);
            this.groupBox1.Controls.Add(this.cbStore);
            this.groupBox1.Controls.Add(this.cbStock);
            this.groupBox1.Controls.Add(this.cbDoc);
            this.groupBox1.Controls.Add(this.cbLogin);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 153);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фактические данные";
            // 
            // cbProduct
            // 
            this.cbProduct.AutoSize = true;
            this.cbProduct.Location = new System.Drawing.Point(18, 74);
            this.cbProduct.Name = "cbProduct";
            this.cbProduct.Size = new System.Drawing.Size(139, 17);
            this.cbProduct.TabIndex = 4;
            this.cbProduct.Text = "Изделия и комплекты";
            this.cbProduct.UseVisualStyleBackColor = true;
            // 
            // cbStore
            // 
            this.cbStore.AutoSize = true;
            this.cbStore.Location = new System.Drawing.Point(18, 120);
            this.cbStore.Name = "cbStore";
            this.cbStore.Size = new System.Drawing.Size(102, 17);
            this.cbStore.TabIndex = 3;
            this.cbStore.Text = "Секции склада";
            this.cbStore.UseVisualStyleBackColor = true;
            // 
            // cbStock
            // 
            this.cbStock.AutoSize = true;
            this.cbStock.Location = new System.Drawing.Point(18, 97);
            this.cbStock.Name = "cbStock";
            this.cbStock.Size = new System.Drawing.Size(122, 17);
            this.cbStock.TabIndex = 2;
            this.cbStock.Text = "Остатки на складе";
            this.cbStock.UseVisualStyleBackColor = true;
            // 
            // cbDoc
            // 
            this.cbDoc.AutoSize = true;
            this.cbDoc.Location = new System.Drawing.Point(18, 51);
            this.cbDoc.Name = "cbDoc";
            this.cbDoc.Size = new System.Drawing.Size(84, 17);
            this.cbDoc.TabIndex = 1;
            this.cbDoc.Text = "Накладные";
            this.cbDoc.UseVisualStyleBackColor = true;
            // 
            // cbLogin
            // 
            this.cbLogin.AutoSize = true;
            this.cbLogin.Location = new System.Drawing.Point(18, 28);
            this.cbLogin.Name = "cbLogin";
            this.cbLogin.Size = new System.Drawing.Size(184, 17);
            this.cbLogin.TabIndex = 0;
            this.cbLogin.Text = "Пароли к сайтам поставщиков";
            this.cbLogin.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(438, 101);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(89, 29);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Удалить";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAllOn
            // 
            this.btnAllOn.Location = new System.Drawing.Point(438, 16);
            this.btnAllOn.Name = "btnAllOn";
            this.btnAllOn.Size = new System.Drawing.Size(89, 29);
            this.btnAllOn.TabIndex = 3;
            this.btnAllOn.Text = "Выбрать все";
            this.btnAllOn.UseVisualStyleBackColor = true;
            this.btnAllOn.Click += new System.EventHandler(this.btnAllOn_Click);
            // 
            // btnAllOff
            // 
            this.btnAllOff.Location = new System.Drawing.Point(438, 51);
            this.btnAllOff.Name = "btnAllOff";
            this.btnAllOff.Size = new System.Drawing.Size(89, 29);
            this.btnAllOff.TabIndex = 4;
            this.btnAllOff.Text = "Снять все";
            this.btnAllOff.UseVisualStyleBackColor = true;
            this.btnAllOff.Click += new System.EventHandler(this.btnAllOff_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbManufact);
            this.groupBox2.Controls.Add(this.cbVendor);
            this.groupBox2.Controls.Add(this.cbBody);
            this.groupBox2.Controls.Add(this.cbGroup);
            this.groupBox2.Controls.Add(this.cbComps);
            this.groupBox2.Location = new System.Drawing.Point(236, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(188, 153);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Справочные данные";
            // 
            // cbManufact
            // 
            this.cbManufact.AutoSize = true;
            this.cbManufact.Location = new System.Drawing.Point(16, 120);
            this.cbManufact.Name = "cbManufact";
            this.cbManufact.Size = new System.Drawing.Size(105, 17);
            this.cbManufact.TabIndex = 10;
            this.cbManufact.Text = "Производители";
            this.cbManufact.UseVisualStyleBackColor = true;
            // 
            // cbVendor
            // 
            this.cbVendor.AutoSize = true;
            this.cbVendor.Location = new System.Drawing.Point(16, 97);
            this.cbVendor.Name = "cbVendor";
            this.cbVendor.Size = new System.Drawing.Size(90, 17);
            this.cbVendor.TabIndex = 9;
            this.cbVendor.Text = "Поставщики";
            this.cbVendor.UseVisualStyleBackColor = true;
            this.cbVendor.CheckedChanged += new System.EventHandler(this.cbVendor_CheckedChanged);
            // 
            // cbBody
            // 
            this.cbBody.AutoSize = true;
            this.cbBody.Location = new System.Drawing.Point(16, 74);
            this.cbBody.Name = "cbBody";
            this.cbBody.Size = new System.Drawing.Size(147, 17);
            this.cbBody.TabIndex = 8;
            this.cbBody.Text = "Типоразмеры корпусов";
            this.cbBody.UseVisualStyleBackColor = true;
            // 
            // cbGroup
            // 
            this.cbGroup.AutoSize = true;
            this.cbGroup.Location = new System.Drawing.Point(16, 51);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(141, 17);
            this.cbGroup.TabIndex = 7;
            this.cbGroup.Text = "Справочник категорий";
            this.cbGroup.UseVisualStyleBackColor = true;
            this.cbGroup.CheckedChanged += new System.EventHandler(this.cbGroup_CheckedChanged);
            // 
            // cbComps
            // 
            this.cbComps.AutoSize = true;
            this.cbComps.Location = new System.Drawing.Point(16, 28);
            this.cbComps.Name = "cbComps";
            this.cbComps.Size = new System.Drawing.Size(156, 17);
            this.cbComps.TabIndex = 6;
            this.cbComps.Text = "Справочник компонентов";
            this.cbComps.UseVisualStyleBackColor = true;
            this.cbComps.CheckedChanged += new System.EventHandler(this.cbComps_CheckedChanged);
            // 
            // FormDelete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 176);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnAllOff);
            this.Controls.Add(this.btnAllOn);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDelete";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Удаление данных";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
