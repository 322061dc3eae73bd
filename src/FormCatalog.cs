/*
 * Runs one of four catalogs (packages, manufacturers, units, currencies) in a single form, chosen
 * by the enumCatalog value given to the constructor. The constructor shows only that catalog's
 * controls. FormCatalog_Load then sets the columns, binds the grid to the matching shared list in
 * DB and stores per-catalog delegates, so the toolbar handlers stay generic and just call NewItem,
 * LoadItems, AddItem, EditItem and DelItem. The lower pane follows the current row: RefreshLinks
 * shows a package photo, a manufacturer's distributors or a unit's conversions.
 * grid_CurrentCellChanged resets button state before calling it. Records are edited in
 * FormPropertyEdit, and each change is written to the database at once.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Справочники корпусов (с фото), производителей (с их поставщиками), единиц измерения
	/// (с пересчётами) и валют (с основной валютой): список, добавление, изменение в
	/// FormPropertyEdit, удаление.
	/// </summary>
	public class FormCatalog : Form
	{
		/// <summary>
		/// Chooses which catalog the form shows; its name also becomes part of the form Name.
		/// </summary>
		public enum enumCatalog { Bodies, Manufacturers, Units, Currencies }

		private ClassDB DB;
		/// <summary>
		/// Fixed at construction; every branch that differs per catalog tests it.
		/// </summary>
		private enumCatalog Kind;
		// Название записи справочника для окна редактирования
		private string Caption;
		// Новая запись, загрузка списка, добавление, изменение, удаление - у каждого справочника свои
		private Func<object> NewItem;
		private Action LoadItems;
		/// <summary>
		/// Each returns true on success; AddItem turns the new-ID result of the DB call into a
		/// bool, with 0 meaning failure.
		/// </summary>
		private Func<object, bool> AddItem, EditItem, DelItem;
		// Пересчёты текущей единицы в другие
		private ClassList<ClassUnitK> Koefs = new ClassList<ClassUnitK>();

		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripTextBox toolSearch;
		private ToolStripButton toolFind;
		private ToolStripButton toolPhoto;
		private ToolStripButton toolPhotoClear;
		private ToolStripButton toolBase;
		private SplitContainer splitContainer1;
		private DataGridView grid;
		private ToolStrip toolStrip2;
		private ToolStripLabel lblLinks;
		private ToolStripComboBox cbAltUnit;
		private ToolStripButton toolLinkAdd;
		private ToolStripButton toolLinkEdit;
		private ToolStripButton toolLinkDel;
		private DataGridView gridLinks;
		private PictureBox picPhoto;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;
		private ToolStripStatusLabel statusBase;

		/// <summary>
		/// Visibility and texts are set here; columns, bindings and delegates wait for Load.
		/// </summary>
		public FormCatalog(ClassDB objDB, enumCatalog kind)
		{
			InitializeComponent();
			DB = objDB;
			Kind = kind;
			// Размеры и столбцы сохраняются для каждого справочника отдельно
			Name = "FormCatalog" + kind;
			toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolSearch.ToolTipText = ClassLoc.St("Введите выражение для поиска|Enter a search phrase");
			// Mono даёт полю в панели ширину по тексту (пустое - нулевую): ширина держится минимумом
			toolSearch.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
			toolFind.Text = ClassLoc.Str("Find");
			toolPhoto.Text = ClassLoc.Str("Image") + "...";
			toolPhotoClear.Text = ClassLoc.St("Удалить фото|Delete Photo");
			toolBase.Text = ClassLoc.St("Сделать основной|Make Base");
			toolLinkAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolLinkEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolLinkDel.Text = ClassLoc.Str("Delete");
			statusInfo.Text = ClassLoc.Str("Total");
			// Поиск есть у производителей, фото у корпусов, основная валюта у валют;
			// внизу фото корпуса, поставщики производителя, пересчёты единицы
			toolSearch.Visible = toolFind.Visible = kind == enumCatalog.Manufacturers;
			toolPhoto.Visible = toolPhotoClear.Visible = kind == enumCatalog.Bodies;
			toolBase.Visible = statusBase.Visible = kind == enumCatalog.Currencies;
			cbAltUnit.Visible = toolLinkEdit.Visible = kind == enumCatalog.Units;
			picPhoto.Visible = kind == enumCatalog.Bodies;
			toolStrip2.Visible = gridLinks.Visible = kind == enumCatalog.Manufacturers || kind == enumCatalog.Units;
			// Currencies have no lower pane, so the split collapses to the grid alone.
			splitContainer1.Panel2Collapsed = kind == enumCatalog.Currencies;
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(FormMain.Conf, this);
		}

		private void FormCatalog_Load(object sender, EventArgs e)
		{
			// Adding needs catalog edit rights; the other buttons are gated per row in
			// grid_CurrentCellChanged.
			toolAdd.Enabled = DB.Users.ActiveUser.GrantEditCatalogs;
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			gridLinks.AutoGenerateColumns = false;
			gridLinks.RowHeadersVisible = false;
			switch (Kind)
			{
				case enumCatalog.Bodies:
					Text = ClassLoc.Str("Packages");
					Caption = ClassLoc.Str("Package");
					// Grid columns bind to properties of the catalog's record class; SMD uses a
					// check box column.
					AddColumn(grid, "BodyName", ClassLoc.Str("Name"), "Name", 150);
					AddColumn(grid, "Pins", ClassLoc.Str("Pins"), "Pins", 60);
					AddColumn(grid, "SMD", "SMD", "SMD", 50, new DataGridViewCheckBoxColumn());
					AddColumn(grid, "Description", ClassLoc.Str("Description"), "Description", 250);
					// The grid shows the shared list DB.Bodies itself, which LoadItems refills.
					grid.DataSource = DB.Bodies;
					NewItem = () => new ClassBody();
					LoadItems = () => DB.BodiesLoad();
					AddItem = o => DB.BodyAdd((ClassBody)o) != 0;
					EditItem = o => DB.BodyEdit((ClassBody)o);
					DelItem = o => DB.BodyDel((ClassBody)o);
					break;
				case enumCatalog.Manufacturers:
					Text = ClassLoc.Str("Manufacturers");
					Caption = ClassLoc.Str("Manufacturer");
					lblLinks.Text = ClassLoc.Str("Distributors") + ":";
					AddColumn(grid, "ManName", ClassLoc.Str("ShortName"), "Name", 150);
					AddColumn(grid, "FullName", ClassLoc.St("Полное наименование|Full Name"), "FullName", 200);
					AddColumn(grid, "Site", ClassLoc.St("Сайт|Site"), "Site", 150);
					AddColumn(grid, "Note", ClassLoc.Str("Note"), "Note", 200);
					AddColumn(gridLinks, "ProvName", ClassLoc.Str("ShortName"), "Name", 150);
					AddColumn(gridLinks, "City", ClassLoc.Str("City"), "City", 90);
					AddColumn(gridLinks, "Phone", ClassLoc.St("Телефон|Phone"), "Phone", 90);
					AddColumn(gridLinks, "Site", ClassLoc.St("Сайт|Site"), "Site", 150);
					grid.DataSource = DB.Manufacturers;
					NewItem = () => new ClassManufacturer();
					// The search text is read each time LoadItems runs, so Find uses whatever is
					// typed at that moment.
					LoadItems = () => DB.ManufacturersLoad(toolSearch.Text.Trim());
					AddItem = o => DB.ManufacturerAdd((ClassManufacturer)o) != 0;
					EditItem = o => DB.ManufacturerEdit((ClassManufacturer)o);
					// Связи с поставщиками удаляются вместе с производителем
					DelItem = o => DB.ManufacturerDel((ClassManufacturer)o) && DB.ManProDelByMan(((ClassManufacturer)o).ID);
					break;
				case enumCatalog.Units:
					Text = ClassLoc.St("Единицы измерения|Units of Measure");
					Caption = ClassLoc.St("Единица измерения|Unit of Measure");
					lblLinks.Text = ClassLoc.St("Пересчёт из|Conversion from") + ":";
					AddColumn(grid, "UnitName", ClassLoc.Str("Name"), "Name", 150);
					AddColumn(grid, "Symbol", ClassLoc.St("Обозначение|Symbol"), "Symbol", 80);
					AddColumn(gridLinks, "AltUnit", "1 " + ClassLoc.St("ед.|unit"), "AltUnitName", 150);
					AddColumn(gridLinks, "Koef", "=", "Koef", 70);
					AddColumn(gridLinks, "BaseUnit", ClassLoc.St("ед.|units"), "BaseUnitName", 150);
					cbAltUnit.ComboBox.DisplayMember = "Name";
					grid.DataSource = DB.Units;
					// Koefs is bound once here and refilled in place by UnitKoefFind, so the lower
					// grid is not rebound for units.
					gridLinks.DataSource = Koefs;
					NewItem = () => new ClassUnit();
					LoadItems = () => DB.UnitsLoad();
					AddItem = o => DB.UnitAdd((ClassUnit)o) != 0;
					EditItem = o => DB.UnitEdit((ClassUnit)o);
					// Units are deleted through UnitDel so that their conversions are removed
					// first.
					DelItem = o => UnitDel((ClassUnit)o);
					break;
				case enumCatalog.Currencies:
					Text = ClassLoc.St("Валюты|Currencies");
					Caption = ClassLoc.St("Валюта|Currency");
					AddColumn(grid, "CurrName", ClassLoc.Str("Name"), "Name", 150);
					AddColumn(grid, "Symbol", ClassLoc.St("Обозначение|Symbol"), "Symbol", 80);
					AddColumn(grid, "Code", ClassLoc.St("Код|Code"), "Code", 60);
					grid.DataSource = DB.Currencies;
					NewItem = () => new ClassCurrency();
					LoadItems = () => DB.CurrenciesLoad();
					AddItem = o => DB.CurrencyAdd((ClassCurrency)o) != 0;
					EditItem = o => DB.CurrencyEdit((ClassCurrency)o);
					DelItem = o => DB.CurrencyDel((ClassCurrency)o);
					break;
			}
			// Fills the count and sets buttons and the lower pane for the rows just bound.
			RefreshStatus();
			grid_CurrentCellChanged(null, null);
		}

		// Список производителей общий для программы: после поиска перечитывается полностью.
		// Таблица закрытого окна от общего списка отвязывается: Mono оставляет ее подписку на изменения
		private void FormCatalog_FormClosed(object sender, FormClosedEventArgs e)
		{
			grid.DataSource = null;
			if (Kind == enumCatalog.Manufacturers && toolSearch.Text.Trim() != "") DB.ManufacturersLoad();
		}

		private void AddColumn(DataGridView g, string name, string text, string property, int width, DataGridViewColumn col = null)
		{
			// A ready column passed by the caller (the SMD check box) is used as is; otherwise a
			// text column is made.
			col = col ?? new DataGridViewTextBoxColumn();
			col.Name = name;
			col.HeaderText = text;
			col.DataPropertyName = property;
			col.Width = width;
			g.Columns.Add(col);
		}

		private object Current
		{
			// Returns the bound record as object; callers cast it to the record class that matches
			// Kind.
			get { return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem; }
		}

		private object CurrentLink
		{
			get { return gridLinks.CurrentRow == null ? null : gridLinks.CurrentRow.DataBoundItem; }
		}

		private void Failed()
		{
			// The message caption is the catalog's window title.
			MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void RefreshStatus()
		{
			// Counts grid rows, which for manufacturers after a search are only the matches.
			statusCount.Text = grid.Rows.Count.ToString();
			// The base currency is shown only when at least one currency is loaded.
			if (Kind == enumCatalog.Currencies && DB.Currencies.Count > 0)
				statusBase.Text = ClassLoc.St("Основная валюта|Base currency") + ": " + DB.BaseCurrency.Name;
		}

		// Строка с записью obj становится текущей
		private void SelectItem(object obj)
		{
			// Compares by reference, so only that exact object can be found; if it is not in the
			// bound list, the current row does not change.
			foreach (DataGridViewRow row in grid.Rows)
				if (row.DataBoundItem == obj) grid.CurrentCell = row.Cells[0];
		}

		// Пересчёты с удалённой единицей уже не прочитать (UnitKoefLoad): они удаляются вместе с ней
		private bool UnitDel(ClassUnit unit)
		{
			// Every conversion is read, and each whose base or alternate unit is this unit is
			// deleted. Example: deleting unit 3 with conversions 3-5 and 7-3 removes both and then
			// the unit. The first failed deletion returns false and leaves the unit in place.
			ClassList<ClassUnitK> all = new ClassList<ClassUnitK>();
			DB.UnitKoefLoad(all);
			foreach (ClassUnitK k in all)
				if ((k.BaseUnit.ID == unit.ID || k.AltUnit.ID == unit.ID) && !DB.UnitKoefDel(k)) return false;
			return DB.UnitDel(unit);
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			// Buttons for every catalog are set together, and hidden ones have no effect.
			// toolLinkAdd is set before RefreshLinks, which may turn it off again for units.
			bool edit = DB.Users.ActiveUser.GrantEditCatalogs && Current != null;
			toolEdit.Enabled = edit;
			toolDel.Enabled = edit;
			toolPhoto.Enabled = edit;
			toolPhotoClear.Enabled = edit;
			toolBase.Enabled = edit;
			toolLinkAdd.Enabled = edit;
			RefreshLinks();
		}

		// Фото текущего корпуса, поставщики текущего производителя или пересчёты текущей единицы
		private void RefreshLinks()
		{
			if (Kind == enumCatalog.Bodies)
				picPhoto.Image = Current == null ? null : ((ClassBody)Current).Img.Photo;
			else if (Kind == enumCatalog.Manufacturers)
			{
				ClassManufacturer man = Current as ClassManufacturer;
				// Distributors are the shared providers that have a ManPro link to the current
				// manufacturer; with no current manufacturer nothing matches and the list is
				// empty.
				gridLinks.DataSource = DB.Providers.Where(p => man != null && DB.Links.ManPros.Exists(l => l.ManID == man.ID && l.ProID == p.ID)).ToList();
			}
			else if (Kind == enumCatalog.Units)
			{
				ClassUnit unit = Current as ClassUnit;
				// UnitKoefFind refills Koefs with the conversions into this unit.
				if (unit != null) DB.UnitKoefFind(unit, Koefs);
				else Koefs.Clear();
				// Пересчитывается в текущую единицу любая другая, ещё не пересчитанная
				cbAltUnit.Items.Clear();
				// Example: with units pcs, m and kg, pcs current and a conversion from m already
				// present, only kg is offered.
				foreach (ClassUnit u in DB.Units) if (u != unit && !Koefs.Any(k => k.AltUnit.ID == u.ID)) cbAltUnit.Items.Add(u);
				// With nothing left to convert from, adding a conversion is disabled.
				if (cbAltUnit.Items.Count > 0) cbAltUnit.SelectedIndex = 0;
				else toolLinkAdd.Enabled = false;
			}
			// Called directly because rebinding the lower grid may not raise its
			// CurrentCellChanged.
			gridLinks_CurrentCellChanged(null, null);
		}

		private void gridLinks_CurrentCellChanged(object sender, EventArgs e)
		{
			bool edit = DB.Users.ActiveUser.GrantEditCatalogs && CurrentLink != null;
			toolLinkEdit.Enabled = edit;
			toolLinkDel.Enabled = edit;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Double-click edits only when editing is allowed for the row.
			if (e.RowIndex >= 0 && toolEdit.Enabled) toolEdit.PerformClick();
		}

		private void toolFind_Click(object sender, EventArgs e)
		{
			// Reloads the catalog's list, then updates the count, the buttons and the lower pane.
			LoadItems();
			RefreshStatus();
			grid_CurrentCellChanged(null, null);
		}

		private void toolSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) toolFind_Click(null, null);
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			object obj = NewItem();
			// A fresh record is filled in the dialog; Cancel drops it and nothing is saved.
			if (new FormPropertyEdit(obj, Caption).ShowDialog(this) != DialogResult.OK) return;
			// The count and selection are refreshed even after a failure.
			if (!AddItem(obj)) Failed();
			RefreshStatus();
			SelectItem(obj);
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			object obj = Current;
			if (obj == null) return;
			// Запись правится на месте; без сохранения список перечитывается из БД
			if (new FormPropertyEdit(obj, Caption).ShowDialog(this) == DialogResult.OK)
			{
				if (!EditItem(obj)) Failed();
				// Repaints the values changed in place; RefreshLinks then redraws the lower pane
				// for the edited record.
				grid.Refresh();
				RefreshLinks();
			}
			else toolFind_Click(null, null);
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			object obj = Current;
			if (obj == null) return;
			// Без основной валюты суммы не в чем считать
			if (Kind == enumCatalog.Currencies && obj == DB.BaseCurrency)
			{
				MessageBox.Show(ClassLoc.St("Основную валюту удалить нельзя|The base currency cannot be deleted"), ClassLoc.Str("OperationImpossible"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The first cell holds the record's name, and No is the default button.
			if (MessageBox.Show(ClassLoc.St("Удалить|Delete") + " '" + grid.CurrentRow.Cells[0].Value + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			// After deleting, the count and buttons are recomputed for whichever row becomes
			// current.
			if (!DelItem(obj)) Failed();
			RefreshStatus();
			grid_CurrentCellChanged(null, null);
		}

		// Фото корпуса хранится в БД отдельно от записи
		private void toolPhoto_Click(object sender, EventArgs e)
		{
			// Only packages have photos; for any other record Current is not a ClassBody and
			// nothing happens.
			ClassBody body = Current as ClassBody;
			if (body == null) return;
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = ClassLoc.Str("AllFilesImg");
			if (dlg.ShowDialog(this) != DialogResult.OK) return;
			// Image.FromFile throws on a missing or non-image file; the message is shown and
			// nothing is saved.
			try { body.Img.Photo = Image.FromFile(dlg.FileName); }
			catch
			{
				MessageBox.Show(ClassLoc.Str("FailedSaveImage"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The image is saved by package ID in its olePhoto form, then the pane is redrawn.
			if (!DB.BodyPhotoSave(body.ID, body.Img.olePhoto)) Failed();
			RefreshLinks();
		}

		private void toolPhotoClear_Click(object sender, EventArgs e)
		{
			ClassBody body = Current as ClassBody;
			if (body == null) return;
			// The photo is cleared in memory and written as null to the database.
			body.Img.Photo = null;
			if (!DB.BodyPhotoSave(body.ID, null)) Failed();
			RefreshLinks();
		}

		private void toolBase_Click(object sender, EventArgs e)
		{
			ClassCurrency curr = Current as ClassCurrency;
			if (curr == null) return;
			// Stores the chosen currency's ID as the base; RefreshStatus then shows the name from
			// DB.BaseCurrency.
			if (!DB.InfoEditCurr(curr.ID)) Failed();
			RefreshStatus();
		}

		// Поставщик производителя - из списка поставщиков; пересчёт - из выбранной единицы
		private void toolLinkAdd_Click(object sender, EventArgs e)
		{
			if (Kind == enumCatalog.Manufacturers)
			{
				// The link pairs the current manufacturer's ID with the chosen provider's ID.
				ClassManufacturer man = (ClassManufacturer)Current;
				FormProvider frm = new FormProvider(DB);
				if (frm.ShowDialog(this) != DialogResult.OK) return;
				ClassManPro link = new ClassManPro();
				link.ManID = man.ID;
				link.ProID = frm.SelectedProvider.ID;
				// Связь уже есть: второй строки не нужно
				if (!DB.Links.ManPros.Exists(l => l.ManID == link.ManID && l.ProID == link.ProID) && DB.ManProAdd(link) == 0) Failed();
			}
			else
			{
				// The new conversion goes from the unit picked in cbAltUnit into the current unit.
				ClassUnitK koef = new ClassUnitK();
				koef.BaseUnit = (ClassUnit)Current;
				koef.AltUnit = cbAltUnit.SelectedItem as ClassUnit;
				if (koef.AltUnit == null) return;
				// The prompt reads like 1 m = ? pcs and starts at 1; the number entered is stored
				// as Koef.
				FormQuantity frm = new FormQuantity("1 " + koef.AltUnitName + " = ? " + koef.BaseUnitName, 1);
				if (frm.ShowDialog(this) != DialogResult.OK) return;
				koef.Koef = frm.Num;
				// A result of 0 from UnitKoefAdd counts as failure.
				if (DB.UnitKoefAdd(koef) == 0) Failed();
			}
			// The lower pane is reloaded so the new link or conversion shows and the unit list
			// shrinks.
			RefreshLinks();
		}

		private void toolLinkEdit_Click(object sender, EventArgs e)
		{
			ClassUnitK koef = CurrentLink as ClassUnitK;
			if (koef == null) return;
			// Starts from the current factor; only Koef changes, and both units stay as they are.
			FormQuantity frm = new FormQuantity("1 " + koef.AltUnitName + " = ? " + koef.BaseUnitName, koef.Koef);
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			koef.Koef = frm.Num;
			if (!DB.UnitKoefEdit(koef)) Failed();
			RefreshLinks();
		}

		private void toolLinkDel_Click(object sender, EventArgs e)
		{
			object link = CurrentLink;
			if (link == null) return;
			if (MessageBox.Show(ClassLoc.St("Удалить|Delete") + " '" + gridLinks.CurrentRow.Cells[0].Value + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			// Manufacturer links are deleted by the pair of manufacturer and provider IDs;
			// conversions are deleted by their ClassUnitK record.
			bool ok = Kind == enumCatalog.Manufacturers ? DB.ManProDel(((ClassManufacturer)Current).ID, ((ClassProvider)link).ID) : DB.UnitKoefDel((ClassUnitK)link);
			if (!ok) Failed();
			RefreshLinks();
		}

		/// <summary>
		/// Builds the controls and wires all events, including Load and FormClosed; the texts set
		/// here are replaced in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolSearch = new System.Windows.Forms.ToolStripTextBox();
			this.toolFind = new System.Windows.Forms.ToolStripButton();
			this.toolPhoto = new System.Windows.Forms.ToolStripButton();
			this.toolPhotoClear = new System.Windows.Forms.ToolStripButton();
			this.toolBase = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.grid = new System.Windows.Forms.DataGridView();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.lblLinks = new System.Windows.Forms.ToolStripLabel();
			this.cbAltUnit = new System.Windows.Forms.ToolStripComboBox();
			this.toolLinkAdd = new System.Windows.Forms.ToolStripButton();
			this.toolLinkEdit = new System.Windows.Forms.ToolStripButton();
			this.toolLinkDel = new System.Windows.Forms.ToolStripButton();
			this.gridLinks = new System.Windows.Forms.DataGridView();
			this.picPhoto = new System.Windows.Forms.PictureBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusCount = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusBase = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.toolStrip2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridLinks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAdd,
			this.toolEdit,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolSearch,
			this.toolFind,
			this.toolPhoto,
			this.toolPhotoClear,
			this.toolBase});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(684, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Text = "Добавить...";
			this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
			// 
			// toolEdit
			// 
			this.toolEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolEdit.Name = "toolEdit";
			this.toolEdit.Text = "Изменить...";
			this.toolEdit.Click += new System.EventHandler(this.toolEdit_Click);
			// 
			// toolDel
			// 
			this.toolDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolDel.Name = "toolDel";
			this.toolDel.Text = "Удалить";
			this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// toolSearch
			// 
			this.toolSearch.Name = "toolSearch";
			this.toolSearch.Size = new System.Drawing.Size(120, 25);
			this.toolSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolSearch_KeyDown);
			// 
			// toolFind
			// 
			this.toolFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolFind.Name = "toolFind";
			this.toolFind.Text = "Поиск";
			this.toolFind.Click += new System.EventHandler(this.toolFind_Click);
			// 
			// toolPhoto
			// 
			this.toolPhoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolPhoto.Name = "toolPhoto";
			this.toolPhoto.Text = "Фото...";
			this.toolPhoto.Click += new System.EventHandler(this.toolPhoto_Click);
			// 
			// toolPhotoClear
			// 
			this.toolPhotoClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolPhotoClear.Name = "toolPhotoClear";
			this.toolPhotoClear.Text = "Удалить фото";
			this.toolPhotoClear.Click += new System.EventHandler(this.toolPhotoClear_Click);
			// 
			// toolBase
			// 
			this.toolBase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolBase.Name = "toolBase";
			this.toolBase.Text = "Сделать основной";
			this.toolBase.Click += new System.EventHandler(this.toolBase_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.grid);
			this.splitContainer1.Panel2.Controls.Add(this.gridLinks);
			this.splitContainer1.Panel2.Controls.Add(this.picPhoto);
			this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
			this.splitContainer1.Size = new System.Drawing.Size(684, 414);
			this.splitContainer1.SplitterDistance = 260;
			this.splitContainer1.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.TabIndex = 0;
			this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			// 
			// toolStrip2
			// 
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblLinks,
			this.cbAltUnit,
			this.toolLinkAdd,
			this.toolLinkEdit,
			this.toolLinkDel});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(684, 25);
			this.toolStrip2.TabIndex = 0;
			// 
			// lblLinks
			// 
			this.lblLinks.Name = "lblLinks";
			// 
			// cbAltUnit
			// 
			this.cbAltUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAltUnit.Name = "cbAltUnit";
			this.cbAltUnit.Size = new System.Drawing.Size(120, 25);
			// 
			// toolLinkAdd
			// 
			this.toolLinkAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolLinkAdd.Name = "toolLinkAdd";
			this.toolLinkAdd.Text = "Добавить...";
			this.toolLinkAdd.Click += new System.EventHandler(this.toolLinkAdd_Click);
			// 
			// toolLinkEdit
			// 
			this.toolLinkEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolLinkEdit.Name = "toolLinkEdit";
			this.toolLinkEdit.Text = "Изменить...";
			this.toolLinkEdit.Click += new System.EventHandler(this.toolLinkEdit_Click);
			// 
			// toolLinkDel
			// 
			this.toolLinkDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolLinkDel.Name = "toolLinkDel";
			this.toolLinkDel.Text = "Удалить";
			this.toolLinkDel.Click += new System.EventHandler(this.toolLinkDel_Click);
			// 
			// gridLinks
			// 
			this.gridLinks.AllowUserToAddRows = false;
			this.gridLinks.AllowUserToDeleteRows = false;
			this.gridLinks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridLinks.MultiSelect = false;
			this.gridLinks.Name = "gridLinks";
			this.gridLinks.ReadOnly = true;
			this.gridLinks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridLinks.TabIndex = 1;
			this.gridLinks.CurrentCellChanged += new System.EventHandler(this.gridLinks_CurrentCellChanged);
			// 
			// picPhoto
			// 
			this.picPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picPhoto.Name = "picPhoto";
			this.picPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPhoto.TabIndex = 2;
			this.picPhoto.TabStop = false;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusInfo,
			this.statusCount,
			this.statusBase});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.TabIndex = 2;
			// 
			// statusInfo
			// 
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Text = "Всего:";
			// 
			// statusCount
			// 
			this.statusCount.Name = "statusCount";
			this.statusCount.Text = "0";
			// 
			// statusBase
			// 
			this.statusBase.Name = "statusBase";
			// 
			// FormCatalog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(684, 461);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FormCatalog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.FormCatalog_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCatalog_FormClosed);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridLinks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
