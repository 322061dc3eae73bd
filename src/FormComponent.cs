/*
 * A modal WinForms editor for one ClassComponent object that is changed in place and written to
 * the database only when Save is pressed. The constructor builds and localizes the controls. Load
 * fills the lookup lists, the order-code grid and the photo from DB. The user then edits Comp
 * through a PropertyGrid, combo boxes, the grid and the photo buttons. Save copies the controls
 * back into Comp and stores the component, its photo, its deleted rows and its remaining
 * order-code rows, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Карточка компонента: свойства (PropertyGrid по атрибутам ClassComponent), категория, корпус,
	/// единица, секция склада, коды заказа у поставщиков и фото. Сохраняет в БД сама (OK).
	/// </summary>
	public class FormComponent : Form
	{
		private ClassDB DB;
		/// <summary>
		/// The edited object itself. btnStore_Click and the photo buttons change it before Save,
		/// and Save changes it even when it later stops at a check.
		/// </summary>
		private ClassComponent Comp;
		// Коды заказа, удалённые из таблицы
		private List<int> DelCodes = new List<int>();
		/// <summary>
		/// Set by loading or clearing a photo. Save writes the photo to the database only when this
		/// is true.
		/// </summary>
		private bool PhotoChanged;

		private TabControl tabControl1;
		private TabPage tabMain;
		private TabPage tabCodes;
		private TabPage tabPhoto;
		private PropertyGrid propertyGrid;
		private Panel panelRefs;
		private Label lblGroup;
		private ComboBox cbGroup;
		private Label lblBody;
		private ComboBox cbBody;
		private Label lblUnit;
		private ComboBox cbUnit;
		private Label lblStore;
		private TextBox txtStore;
		private Button btnStore;
		private Label lblMinQty;
		private NumericUpDown numMinQty;
		private Label lblMultiple;
		private NumericUpDown numMultiple;
		private Label lblDataSheet;
		private TextBox txtDataSheet;
		private DataGridView gridCodes;
		private PictureBox picPhoto;
		private Button btnPhotoLoad;
		private Button btnPhotoClear;
		private Panel panelBottom;
		internal Button btnSave;

		// Свойства объекта, которые класс помечает категорией (BrowsableAttributes Mono не учитывает)
		private class CategoryView : System.ComponentModel.CustomTypeDescriptor
		{
			private object Obj;
			private string Category;
			/// <summary>
			/// The base descriptor is the object's normal descriptor, so the properties offered to
			/// the filter are the usual ones.
			/// </summary>
			public CategoryView(object obj, string category) : base(System.ComponentModel.TypeDescriptor.GetProvider(obj).GetTypeDescriptor(obj))
			{
				Obj = obj;
				Category = category;
			}
			public override System.ComponentModel.PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
			/// <summary>
			/// Keeps only properties whose Category string matches exactly, so properties of every
			/// other category are hidden from the grid.
			/// </summary>
			public override System.ComponentModel.PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				System.ComponentModel.PropertyDescriptorCollection props = new System.ComponentModel.PropertyDescriptorCollection(null);
				foreach (System.ComponentModel.PropertyDescriptor pd in base.GetProperties(attributes))
					if (pd.Category == Category) props.Add(pd);
				return props;
			}
			/// <summary>
			/// Returns the wrapped object so the PropertyGrid reads and writes values on Comp and
			/// not on this wrapper.
			/// </summary>
			public override object GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd) { return Obj; }
		}

		public FormComponent(ClassDB objDB, ClassComponent objComp)
		{
			// Must run first, because the lines below set texts on controls it creates.
			InitializeComponent();
			DB = objDB;
			Comp = objComp;

			Text = ClassLoc.Str("ComponentDetails");
			tabMain.Text = ClassLoc.Str("General");
			tabCodes.Text = ClassLoc.Str("OrderCode");
			tabPhoto.Text = ClassLoc.Str("Image");
			lblGroup.Text = ClassLoc.Str("Category") + ":";
			lblBody.Text = ClassLoc.Str("Package") + ":";
			lblUnit.Text = ClassLoc.St("Ед. изм.|Unit") + ":";
			lblStore.Text = ClassLoc.Str("DefaultStoreSection");
			lblMinQty.Text = ClassLoc.St("Минимальный запас|Minimum stock") + ":";
			lblMultiple.Text = ClassLoc.St("Кратность заказа|Multiple for Order") + ":";
			lblDataSheet.Text = ClassLoc.St("Документация|Datasheet") + ":";
			btnPhotoLoad.Text = ClassLoc.St("Загрузить...|Load...");
			btnPhotoClear.Text = ClassLoc.St("Очистить|Clear");
			btnSave.Text = ClassLoc.Str("Save");
			ClassUI.AdjustForm(this);
		}

		private void FormComponent_Load(object sender, EventArgs e)
		{
			// Справочники для выбора; нулевой элемент - "не задан"
			foreach (ClassGroup g in DB.Groups.GetList()) { cbGroup.Items.Add(g); if (g.ID == Comp.Group.ID) cbGroup.SelectedItem = g; }
			ClassBody noBody = new ClassBody();
			noBody.Name = "";
			cbBody.Items.Add(noBody);
			cbBody.SelectedIndex = 0;
			foreach (ClassBody b in DB.Bodies) { cbBody.Items.Add(b); if (b.ID == Comp.Body.ID) cbBody.SelectedItem = b; }
			ClassUnit noUnit = new ClassUnit();
			noUnit.Name = "";
			cbUnit.Items.Add(noUnit);
			cbUnit.SelectedIndex = 0;
			foreach (ClassUnit u in DB.Units) { cbUnit.Items.Add(u); if (u.ID == Comp.Unit.ID) cbUnit.SelectedItem = u; }
			txtStore.Text = Comp.StoreName;
			numMinQty.Value = Comp.MinQty;
			// numMultiple.Minimum is 1 and NumericUpDown throws for a Value below Minimum, so a
			// stored 0 is shown as 1 and saved as 1.
			numMultiple.Value = Math.Max(1, Comp.Multiple);
			txtDataSheet.Text = Comp.DataSheet;
			propertyGrid.SelectedObject = new CategoryView(Comp, "Общие");

			// Коды заказа: поставщик и валюта - из справочников
			List<ClassProvider> provs = new List<ClassProvider>();
			// An extra provider at the head of the list lets a row have no provider. Save reads an
			// empty cell through Convert.ToInt32, which gives 0.
			provs.Add(new ClassProvider());
			provs.AddRange(DB.Providers);
			DataGridViewComboBoxColumn colProv = new DataGridViewComboBoxColumn();
			// Each cell in this column matches its list item by ID through CodeCell instead of by
			// text.
			colProv.CellTemplate = new CodeCell();
			colProv.Name = "Provider";
			colProv.HeaderText = ClassLoc.Str("Vendor");
			colProv.DataSource = provs;
			colProv.DisplayMember = "Name";
			colProv.ValueMember = "ID";
			colProv.Width = 150;
			DataGridViewComboBoxColumn colCurr = new DataGridViewComboBoxColumn();
			colCurr.CellTemplate = new CodeCell();
			colCurr.Name = "Curr";
			colCurr.HeaderText = ClassLoc.St("Валюта|Currency");
			colCurr.DataSource = new List<ClassCurrency>(DB.Currencies);
			colCurr.DisplayMember = "Symbol";
			colCurr.ValueMember = "ID";
			colCurr.Width = 60;
			gridCodes.Columns.Add("Code", ClassLoc.Str("OrderCode"));
			gridCodes.Columns.Add(colProv);
			gridCodes.Columns.Add("Price", ClassLoc.Str("Price"));
			gridCodes.Columns.Add(colCurr);
			gridCodes.Columns.Add("Note", ClassLoc.Str("Note"));
			gridCodes.Columns["Code"].Width = 120;
			gridCodes.Columns["Price"].Width = 70;
			gridCodes.Columns["Note"].Width = 150;
			foreach (ClassOrderCode code in DB.Links.GetOrderCodes(Comp.ID))
			{
				// Cells hold provider and currency IDs rather than objects, and the price as text.
				// Tag keeps the stored row ID, which tells Save to edit the row instead of adding
				// it and lets deletions be recorded.
				int i = gridCodes.Rows.Add(code.Code, code.Provider.ID, code.Price.ToString(), code.Curr.ID, code.Note);
				gridCodes.Rows[i].Tag = code.ID;
			}

			// Фото хранится в БД отдельно
			if (Comp.ID != 0)
			{
				byte[] img = null;
				// A stored image is only looked up for a component that already has an ID.
				// picPhoto shows Comp.Img.Photo whether or not one was found.
				if (DB.ComponentPhotoLoad(Comp.ID, ref img)) Comp.Img.olePhoto = img;
			}
			picPhoto.Image = Comp.Img.Photo;
		}

		// Ячейка списка хранит код (ID) элемента и показывает его имя; открытый список стоит на её элементе,
		// выбранное берётся из самого списка, а не по тексту: имена поставщиков и символы валют могут совпадать
		// (Mono к тому же разбирает текст типом значения ячейки и не выбирает её элемент в списке)
		private class CodeCell : DataGridViewComboBoxCell
		{
			/// <summary>
			/// Reads a public property by name through reflection, so ValueMember and DisplayMember
			/// must name properties of the list items.
			/// </summary>
			private object Member(object item, string name)
			{
				return item.GetType().GetProperty(name).GetValue(item, null);
			}

			/// <summary>
			/// A linear search comparing boxed values with Equals, so boxed 3 matches an item whose
			/// ID is 3. Returns -1 when the ID is not in the list, for example a provider no longer
			/// in DB.Providers.
			/// </summary>
			private int IndexOf(object value)
			{
				IList items = (IList)DataSource;
				for (int i = 0; i < items.Count; i++) if (Equals(Member(items[i], ValueMember), value)) return i;
				return -1;
			}

			public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
			{
				// After the base setup, the dropdown is moved to the item whose ID the cell holds.
				// For -1 nothing is selected.
				base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
				((ComboBox)DataGridView.EditingControl).SelectedIndex = IndexOf(GetValue(rowIndex));
			}

			/// <summary>
			/// Returns the ID of the selected item. If two currencies share a symbol, picking the
			/// second stores its own ID. With nothing selected the current Value is kept.
			/// </summary>
			public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
			{
				ComboBox cb = (ComboBox)DataGridView.EditingControl;
				return cb.SelectedIndex < 0 ? Value : Member(cb.SelectedItem, ValueMember);
			}

			protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
			{
				// The text shown is the display member of the item with this ID, or "" when no
				// item has it, so unknown IDs show blank.
				int i = IndexOf(value);
				return i < 0 ? "" : Member(((IList)DataSource)[i], DisplayMember);
			}
		}

		// Ошибка значения ячейки не прерывает правку (поставщик или валюта, которых уже нет в справочнике, CodeCell показывает пустыми)
		private void gridCodes_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
		}

		private void gridCodes_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			// Existing rows are only deleted from the database by Save, so closing the form
			// without saving keeps them.
			if (e.Row.Tag != null) DelCodes.Add((int)e.Row.Tag);
		}

		private void btnStore_Click(object sender, EventArgs e)
		{
			FormStore frm = new FormStore(DB);
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			// Comp.Store changes at once, not at Save.
			Comp.Store = frm.SelectedStore;
			txtStore.Text = Comp.StoreName;
		}

		private void btnPhotoLoad_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = ClassLoc.Str("AllFilesImg");
			if (dlg.ShowDialog(this) != DialogResult.OK) return;
			// If the image cannot be read, a warning is shown and both the photo and PhotoChanged
			// stay as they were.
			try { Comp.Img.Photo = Image.FromFile(dlg.FileName); }
			catch
			{
				MessageBox.Show(ClassLoc.Str("FailedSaveImage"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			picPhoto.Image = Comp.Img.Photo;
			PhotoChanged = true;
		}

		private void btnPhotoClear_Click(object sender, EventArgs e)
		{
			// Marking the change makes Save write whatever Comp.Img.olePhoto holds after the photo
			// is cleared.
			Comp.Img.Photo = null;
			picPhoto.Image = null;
			PhotoChanged = true;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Commits the cell being edited so the grid loop below reads its new value.
			gridCodes.EndEdit();
			if (Comp.Name.Trim() == "")
			{
				MessageBox.Show(ClassLoc.Str("EnterName"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (cbGroup.SelectedItem == null)
			{
				MessageBox.Show(ClassLoc.Str("SelectNewCategory"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Comp.Group = (ClassGroup)cbGroup.SelectedItem;
			Comp.Body = (ClassBody)cbBody.SelectedItem;
			Comp.Unit = (ClassUnit)cbUnit.SelectedItem;
			Comp.MinQty = (int)numMinQty.Value;
			Comp.Multiple = (int)numMultiple.Value;
			Comp.DataSheet = txtDataSheet.Text;

			// Производитель задаётся именем; нового производителя создаёт, как и импорт
			Comp.ManufacturerID = 0;
			if (Comp.ManufactName.Trim() != "")
			{
				Comp.ManufacturerID = DB.ManufacturerFindIDByName(Comp.ManufactName);
				if (Comp.ManufacturerID == 0)
				{
					ClassManufacturer man = new ClassManufacturer();
					man.Name = Comp.ManufactName;
					man.FullName = Comp.ManufactName;
					Comp.ManufacturerID = DB.ManufacturerAdd(man);
				}
			}

			if (DB.ComponentFind(Comp))
			{
				MessageBox.Show(ClassLoc.St("В БД уже существует объект|DB already includes object") + " '" + Comp.Name + "'", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			bool ok;
			// A new component gets its ID from ComponentAdd, where 0 means failure. The order
			// codes below need this ID, so the component is stored first.
			if (Comp.ID == 0)
			{
				Comp.ID = DB.ComponentAdd(Comp);
				ok = Comp.ID != 0;
			}
			else ok = DB.ComponentEdit(Comp);
			if (ok && PhotoChanged) ok = DB.ComponentPhotoSave(Comp.ID, Comp.Img.olePhoto);

			// Коды заказа
			foreach (int id in DelCodes) ok &= DB.ComSupDel(id);
			foreach (DataGridViewRow row in gridCodes.Rows)
			{
				if (row.IsNewRow) continue;
				ClassOrderCode code = new ClassOrderCode();
				code.ID = row.Tag == null ? 0 : (int)row.Tag;
				code.Comp.ID = Comp.ID;
				code.Code = Convert.ToString(row.Cells["Code"].Value);
				// В ячейках - коды поставщика и валюты; не выбранные: без поставщика, в основной валюте
				int curr = Convert.ToInt32(row.Cells["Curr"].Value);
				code.Provider.ID = Convert.ToInt32(row.Cells["Provider"].Value);
				float price;
				// Text that does not parse leaves price at 0. Parsing uses the current culture, as
				// the price's ToString did in Load.
				float.TryParse(Convert.ToString(row.Cells["Price"].Value), out price);
				code.Price = price;
				code.Curr.ID = curr == 0 ? DB.BaseCurrency.ID : curr;
				code.Note = Convert.ToString(row.Cells["Note"].Value);
				if (code.ID == 0) ok &= DB.ComSupAdd(code) != 0;
				else ok &= DB.ComSupEdit(code);
			}
			if (!ok)
			{
				MessageBox.Show(ClassLoc.Str("FailedSaveData"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// If the component got no ID the form stays open. Otherwise it closes with OK even
				// after a partial failure.
				if (Comp.ID == 0) return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Builds the three tabs and the bottom Save panel and wires the events. The constructor
		/// replaces the fixed texts set here, and Load adds the grid columns.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabMain = new System.Windows.Forms.TabPage();
			this.tabCodes = new System.Windows.Forms.TabPage();
			this.tabPhoto = new System.Windows.Forms.TabPage();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.panelRefs = new System.Windows.Forms.Panel();
			this.lblGroup = new System.Windows.Forms.Label();
			this.cbGroup = new System.Windows.Forms.ComboBox();
			this.lblBody = new System.Windows.Forms.Label();
			this.cbBody = new System.Windows.Forms.ComboBox();
			this.lblUnit = new System.Windows.Forms.Label();
			this.cbUnit = new System.Windows.Forms.ComboBox();
			this.lblStore = new System.Windows.Forms.Label();
			this.txtStore = new System.Windows.Forms.TextBox();
			this.btnStore = new System.Windows.Forms.Button();
			this.lblMinQty = new System.Windows.Forms.Label();
			this.numMinQty = new System.Windows.Forms.NumericUpDown();
			this.lblMultiple = new System.Windows.Forms.Label();
			this.numMultiple = new System.Windows.Forms.NumericUpDown();
			this.lblDataSheet = new System.Windows.Forms.Label();
			this.txtDataSheet = new System.Windows.Forms.TextBox();
			this.gridCodes = new System.Windows.Forms.DataGridView();
			this.picPhoto = new System.Windows.Forms.PictureBox();
			this.btnPhotoLoad = new System.Windows.Forms.Button();
			this.btnPhotoClear = new System.Windows.Forms.Button();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabMain.SuspendLayout();
			this.tabCodes.SuspendLayout();
			this.tabPhoto.SuspendLayout();
			this.panelRefs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMinQty)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMultiple)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridCodes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabMain);
			this.tabControl1.Controls.Add(this.tabCodes);
			this.tabControl1.Controls.Add(this.tabPhoto);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.TabIndex = 0;
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.propertyGrid);
			this.tabMain.Controls.Add(this.panelRefs);
			this.tabMain.Name = "tabMain";
			this.tabMain.Text = "Общие";
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGrid.TabIndex = 1;
			this.propertyGrid.ToolbarVisible = false;
			// 
			// panelRefs
			// 
			this.panelRefs.Controls.Add(this.lblGroup);
			this.panelRefs.Controls.Add(this.cbGroup);
			this.panelRefs.Controls.Add(this.lblBody);
			this.panelRefs.Controls.Add(this.cbBody);
			this.panelRefs.Controls.Add(this.lblUnit);
			this.panelRefs.Controls.Add(this.cbUnit);
			this.panelRefs.Controls.Add(this.lblStore);
			this.panelRefs.Controls.Add(this.txtStore);
			this.panelRefs.Controls.Add(this.btnStore);
			this.panelRefs.Controls.Add(this.lblMinQty);
			this.panelRefs.Controls.Add(this.numMinQty);
			this.panelRefs.Controls.Add(this.lblMultiple);
			this.panelRefs.Controls.Add(this.numMultiple);
			this.panelRefs.Controls.Add(this.lblDataSheet);
			this.panelRefs.Controls.Add(this.txtDataSheet);
			this.panelRefs.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRefs.Name = "panelRefs";
			this.panelRefs.Size = new System.Drawing.Size(476, 193);
			this.panelRefs.TabIndex = 0;
			// 
			// lblGroup
			// 
			this.lblGroup.AutoSize = true;
			this.lblGroup.Location = new System.Drawing.Point(8, 11);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Text = "Категория:";
			// 
			// cbGroup
			// 
			this.cbGroup.DisplayMember = "Name";
			this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGroup.Location = new System.Drawing.Point(120, 8);
			this.cbGroup.Name = "cbGroup";
			this.cbGroup.Size = new System.Drawing.Size(250, 21);
			this.cbGroup.TabIndex = 0;
			// 
			// lblBody
			// 
			this.lblBody.AutoSize = true;
			this.lblBody.Location = new System.Drawing.Point(8, 38);
			this.lblBody.Name = "lblBody";
			this.lblBody.Text = "Корпус:";
			// 
			// cbBody
			// 
			this.cbBody.DisplayMember = "Name";
			this.cbBody.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBody.Location = new System.Drawing.Point(120, 35);
			this.cbBody.Name = "cbBody";
			this.cbBody.Size = new System.Drawing.Size(250, 21);
			this.cbBody.TabIndex = 1;
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(8, 65);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Text = "Ед. изм.:";
			// 
			// cbUnit
			// 
			this.cbUnit.DisplayMember = "Name";
			this.cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUnit.Location = new System.Drawing.Point(120, 62);
			this.cbUnit.Name = "cbUnit";
			this.cbUnit.Size = new System.Drawing.Size(250, 21);
			this.cbUnit.TabIndex = 2;
			// 
			// lblStore
			// 
			this.lblStore.AutoSize = true;
			this.lblStore.Location = new System.Drawing.Point(8, 92);
			this.lblStore.Name = "lblStore";
			this.lblStore.Text = "Секция:";
			// 
			// txtStore
			// 
			this.txtStore.Location = new System.Drawing.Point(120, 89);
			this.txtStore.Name = "txtStore";
			this.txtStore.ReadOnly = true;
			this.txtStore.Size = new System.Drawing.Size(218, 20);
			this.txtStore.TabIndex = 3;
			// 
			// btnStore
			// 
			this.btnStore.Location = new System.Drawing.Point(342, 88);
			this.btnStore.Name = "btnStore";
			this.btnStore.Size = new System.Drawing.Size(28, 22);
			this.btnStore.TabIndex = 4;
			this.btnStore.Text = "...";
			this.btnStore.UseVisualStyleBackColor = true;
			this.btnStore.Click += new System.EventHandler(this.btnStore_Click);
			// 
			// lblMinQty
			// 
			this.lblMinQty.AutoSize = true;
			this.lblMinQty.Location = new System.Drawing.Point(8, 119);
			this.lblMinQty.Name = "lblMinQty";
			this.lblMinQty.Text = "Минимальный запас:";
			// 
			// numMinQty
			// 
			this.numMinQty.Location = new System.Drawing.Point(120, 116);
			this.numMinQty.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numMinQty.Name = "numMinQty";
			this.numMinQty.Size = new System.Drawing.Size(90, 20);
			this.numMinQty.TabIndex = 5;
			// 
			// lblMultiple
			// 
			this.lblMultiple.AutoSize = true;
			this.lblMultiple.Location = new System.Drawing.Point(8, 145);
			this.lblMultiple.Name = "lblMultiple";
			this.lblMultiple.Text = "Кратность заказа:";
			// 
			// numMultiple
			// 
			this.numMultiple.Location = new System.Drawing.Point(120, 142);
			this.numMultiple.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numMultiple.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numMultiple.Name = "numMultiple";
			this.numMultiple.Size = new System.Drawing.Size(90, 20);
			this.numMultiple.TabIndex = 6;
			this.numMultiple.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// lblDataSheet
			// 
			this.lblDataSheet.AutoSize = true;
			this.lblDataSheet.Location = new System.Drawing.Point(8, 171);
			this.lblDataSheet.Name = "lblDataSheet";
			this.lblDataSheet.Text = "Документация:";
			// 
			// txtDataSheet
			// 
			this.txtDataSheet.Location = new System.Drawing.Point(120, 168);
			this.txtDataSheet.MaxLength = 255;
			this.txtDataSheet.Name = "txtDataSheet";
			this.txtDataSheet.Size = new System.Drawing.Size(250, 20);
			this.txtDataSheet.TabIndex = 7;
			// 
			// tabCodes
			// 
			this.tabCodes.Controls.Add(this.gridCodes);
			this.tabCodes.Name = "tabCodes";
			this.tabCodes.Text = "Коды заказа";
			// 
			// gridCodes
			// 
			this.gridCodes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridCodes.Name = "gridCodes";
			this.gridCodes.RowHeadersWidth = 24;
			this.gridCodes.TabIndex = 0;
			this.gridCodes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridCodes_DataError);
			this.gridCodes.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.gridCodes_UserDeletingRow);
			// 
			// tabPhoto
			// 
			this.tabPhoto.Controls.Add(this.picPhoto);
			this.tabPhoto.Controls.Add(this.btnPhotoLoad);
			this.tabPhoto.Controls.Add(this.btnPhotoClear);
			this.tabPhoto.Location = new System.Drawing.Point(4, 22);
			this.tabPhoto.Name = "tabPhoto";
			this.tabPhoto.Size = new System.Drawing.Size(476, 384);
			this.tabPhoto.Text = "Фото";
			// 
			// picPhoto
			// 
			this.picPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.picPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picPhoto.Location = new System.Drawing.Point(6, 6);
			this.picPhoto.Name = "picPhoto";
			this.picPhoto.Size = new System.Drawing.Size(464, 340);
			this.picPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPhoto.TabStop = false;
			// 
			// btnPhotoLoad
			// 
			this.btnPhotoLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPhotoLoad.Location = new System.Drawing.Point(6, 352);
			this.btnPhotoLoad.Name = "btnPhotoLoad";
			this.btnPhotoLoad.Size = new System.Drawing.Size(98, 26);
			this.btnPhotoLoad.TabIndex = 0;
			this.btnPhotoLoad.Text = "Загрузить...";
			this.btnPhotoLoad.UseVisualStyleBackColor = true;
			this.btnPhotoLoad.Click += new System.EventHandler(this.btnPhotoLoad_Click);
			// 
			// btnPhotoClear
			// 
			this.btnPhotoClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPhotoClear.Location = new System.Drawing.Point(110, 352);
			this.btnPhotoClear.Name = "btnPhotoClear";
			this.btnPhotoClear.Size = new System.Drawing.Size(98, 26);
			this.btnPhotoClear.TabIndex = 1;
			this.btnPhotoClear.Text = "Очистить";
			this.btnPhotoClear.UseVisualStyleBackColor = true;
			this.btnPhotoClear.Click += new System.EventHandler(this.btnPhotoClear_Click);
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.btnSave);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(484, 40);
			this.panelBottom.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(379, 5);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(98, 30);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Сохранить";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// FormComponent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 491);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panelBottom);
			this.MinimizeBox = false;
			this.Name = "FormComponent";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Компонент";
			this.Load += new System.EventHandler(this.FormComponent_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabMain.ResumeLayout(false);
			this.tabCodes.ResumeLayout(false);
			this.tabPhoto.ResumeLayout(false);
			this.panelRefs.ResumeLayout(false);
			this.panelRefs.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMinQty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMultiple)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridCodes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
