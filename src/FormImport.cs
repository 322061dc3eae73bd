/*
 * Lets the user pick a CSV file and a kind of data, shows how each field of that kind maps to a
 * column of the file, and runs the matching ClassImport routine. The combo box lists
 * Import.Entities in order, so its selected index also serves as the entity index passed to
 * CheckReady and GetEntityNameByIndex. Every change of file, kind or product goes through
 * RefreshFields, which rebuilds the grid and decides whether the import may run. The import then
 * reports either the number of saved records or a failure.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Импорт данных из файла CSV (ClassImport): файл, вид данных, проверка полей заголовка, импорт.
	/// </summary>
	public class FormImport : Form
	{
		private ClassDB DB;
		private ClassConfig Config;
		private ClassImport Import;
		private string FileName;
		// Изделие для импорта перечня элементов
		private ClassProduct Product;

		private Label lblFile;
		private TextBox txtFile;
		private Button btnFile;
		private Label lblEntity;
		private ComboBox cbEntity;
		private Label lblProduct;
		private TextBox txtProduct;
		private Button btnProduct;
		private DataGridView grid;
		private Label lblInfo;
		internal Button btnImport;

		public FormImport(ClassDB objDB, ClassConfig objConfig)
		{
			InitializeComponent();
			DB = objDB;
			Config = objConfig;
			Import = new ClassImport();
			Text = ClassLoc.St("Импорт данных|Import");
			lblFile.Text = ClassLoc.Str("File");
			lblEntity.Text = ClassLoc.St("Данные|Data") + ":";
			lblProduct.Text = ClassLoc.Str("Product") + ":";
			btnImport.Text = ClassLoc.St("Импорт|Import");
			// Items are added in the order of Import.Entities, and RefreshFields indexes the
			// entities by the combo's position, so the two lists must stay aligned.
			foreach (ClassImportEntity entity in Import.Entities) cbEntity.Items.Add(entity.EntityText);

			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			grid.Columns.Add("Text", ClassLoc.St("Поле|Field"));
			grid.Columns.Add("Name", ClassLoc.St("Заголовок в файле|File header"));
			grid.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "Request", HeaderText = ClassLoc.St("Обязательное|Required") });
			grid.Columns.Add("SN", ClassLoc.St("Столбец файла|File column"));
			grid.Columns["Text"].Width = 170;
			grid.Columns["Name"].Width = 110;
			grid.Columns["Request"].Width = 80;
			grid.Columns["SN"].Width = 80;
			ClassUI.AdjustForm(this);
			// Set last, after the grid columns exist, because selecting an item raises
			// SelectedIndexChanged and RefreshFields fills those columns.
			cbEntity.SelectedIndex = 0;
		}

		private void btnFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = ClassLoc.Str("AllFilesCsv");
			if (dlg.ShowDialog(this) != DialogResult.OK) return;
			SetFile(dlg.FileName);
		}

		// Файл для импорта: заголовок и число записей
		public void SetFile(string file)
		{
			// Cleared first so that a file failing CheckFile leaves no file chosen, while the text
			// box still shows the rejected path.
			FileName = null;
			txtFile.Text = file;
			if (Import.CheckFile(file, Config.SymbolCSV)) FileName = file;
			else MessageBox.Show(ClassLoc.Str("FailedLoad"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshFields();
		}

		private void btnProduct_Click(object sender, EventArgs e)
		{
			FormProducts frm = new FormProducts(DB);
			if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedProduct == null) return;
			Product = frm.SelectedProduct;
			txtProduct.Text = Product.Name;
			RefreshFields();
		}

		private void cbEntity_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshFields();
		}

		// Поля выбранного вида данных и найденные для них столбцы файла
		private void RefreshFields()
		{
			ClassImportEntity entity = Import.Entities[cbEntity.SelectedIndex];
			bool bom = entity.EntityName == "BOM";
			lblProduct.Visible = txtProduct.Visible = btnProduct.Visible = bom;
			bool ready = FileName != null && Import.CheckReady(cbEntity.SelectedIndex);
			grid.Rows.Clear();
			foreach (ClassImportProperty prop in entity.Properties)
				grid.Rows.Add(prop.Text, prop.Name, prop.Required, prop.SN == 0 || FileName == null ? "" : prop.SN.ToString());
			lblInfo.Text = FileName == null ? "" : ClassLoc.St("Записей в файле|Records in file") + ": " + Import.RecCount
				+ (ready ? "" : ". " + ClassLoc.St("Нет обязательных полей|Required fields are missing"));
			// BOM data also needs a chosen product: with a valid file and all required headers but
			// no product, the button stays disabled.
			btnImport.Enabled = ready && (!bom || Product != null);
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			string separator = Config.SymbolCSV;
			bool ok = false;
			// Неверное значение в строке файла (число, дата, да/нет) прерывает импорт с сообщением
			try
			{
				// An entity name not listed here leaves ok false, so the user sees the failure
				// message.
				switch (Import.GetEntityNameByIndex(cbEntity.SelectedIndex))
				{
					case "Packages": ok = Import.ImportPackages(FileName, separator, DB); break;
					case "Manufacturers": ok = Import.ImportManufacturers(FileName, separator, DB); break;
					case "Distributors": ok = Import.ImportDistributors(FileName, separator, DB); break;
					case "Groups": ok = Import.ImportGroups(FileName, separator, DB); break;
					case "Components": ok = Import.ImportComponents(FileName, separator, DB); break;
					case "BOM": ok = Import.ImportBOM(FileName, separator, DB, Product); break;
					case "Tasks": ok = Import.ImportTasks(FileName, separator, DB); break;
				}
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException)
			{
				// Only format and overflow errors are caught here. The handler returns before the
				// result message, and any other exception propagates.
				MessageBox.Show(ClassLoc.Str("OperationFailed") + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (ok) MessageBox.Show(ClassLoc.Str("OperationComplete") + Environment.NewLine + ClassLoc.St("Сохранено записей|Records saved") + ": " + Import.RecSaved,
				Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			else MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void InitializeComponent()
		{
			this.lblFile = new System.Windows.Forms.Label();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.btnFile = new System.Windows.Forms.Button();
			this.lblEntity = new System.Windows.Forms.Label();
			this.cbEntity = new System.Windows.Forms.ComboBox();
			this.lblProduct = new System.Windows.Forms.Label();
			this.txtProduct = new System.Windows.Forms.TextBox();
			this.btnProduct = new System.Windows.Forms.Button();
			this.grid = new System.Windows.Forms.DataGridView();
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnImport = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFile
			// 
			this.lblFile.AutoSize = true;
			this.lblFile.Location = new System.Drawing.Point(12, 15);
			this.lblFile.Name = "lblFile";
			this.lblFile.Text = "Файл:";
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(100, 12);
			this.txtFile.Name = "txtFile";
			this.txtFile.ReadOnly = true;
			this.txtFile.Size = new System.Drawing.Size(340, 20);
			this.txtFile.TabIndex = 0;
			// 
			// btnFile
			// 
			this.btnFile.Location = new System.Drawing.Point(444, 11);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new System.Drawing.Size(28, 22);
			this.btnFile.TabIndex = 1;
			this.btnFile.Text = "...";
			this.btnFile.UseVisualStyleBackColor = true;
			this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
			// 
			// lblEntity
			// 
			this.lblEntity.AutoSize = true;
			this.lblEntity.Location = new System.Drawing.Point(12, 42);
			this.lblEntity.Name = "lblEntity";
			this.lblEntity.Text = "Данные:";
			// 
			// cbEntity
			// 
			this.cbEntity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEntity.Location = new System.Drawing.Point(100, 39);
			this.cbEntity.Name = "cbEntity";
			this.cbEntity.Size = new System.Drawing.Size(240, 21);
			this.cbEntity.TabIndex = 2;
			this.cbEntity.SelectedIndexChanged += new System.EventHandler(this.cbEntity_SelectedIndexChanged);
			// 
			// lblProduct
			// 
			this.lblProduct.AutoSize = true;
			this.lblProduct.Location = new System.Drawing.Point(12, 69);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Text = "Изделие:";
			// 
			// txtProduct
			// 
			this.txtProduct.Location = new System.Drawing.Point(100, 66);
			this.txtProduct.Name = "txtProduct";
			this.txtProduct.ReadOnly = true;
			this.txtProduct.Size = new System.Drawing.Size(340, 20);
			this.txtProduct.TabIndex = 3;
			// 
			// btnProduct
			// 
			this.btnProduct.Location = new System.Drawing.Point(444, 65);
			this.btnProduct.Name = "btnProduct";
			this.btnProduct.Size = new System.Drawing.Size(28, 22);
			this.btnProduct.TabIndex = 4;
			this.btnProduct.Text = "...";
			this.btnProduct.UseVisualStyleBackColor = true;
			this.btnProduct.Click += new System.EventHandler(this.btnProduct_Click);
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grid.Location = new System.Drawing.Point(12, 94);
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.Size = new System.Drawing.Size(460, 220);
			this.grid.TabIndex = 5;
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblInfo.AutoSize = true;
			this.lblInfo.Location = new System.Drawing.Point(12, 329);
			this.lblInfo.Name = "lblInfo";
			// 
			// btnImport
			// 
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnImport.Location = new System.Drawing.Point(374, 320);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(98, 30);
			this.btnImport.TabIndex = 6;
			this.btnImport.Text = "Импорт";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// FormImport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 361);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.btnFile);
			this.Controls.Add(this.lblEntity);
			this.Controls.Add(this.cbEntity);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.txtProduct);
			this.Controls.Add(this.btnProduct);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.btnImport);
			this.MinimizeBox = false;
			this.Name = "FormImport";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Импорт данных";
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
