/*
 * Lists providers bound directly to the shared DB.Providers list, filtered by type from cbType and
 * by name from the search box. Each filter change runs RefreshTable, which reloads that list from
 * the database and updates the count and buttons. Adding and editing open FormPropertyEdit on the
 * object itself and then save through DB, while deleting also removes the provider's manufacturer
 * links. Outside an MDI parent, Select returns the current row in SelectedProvider.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Поставщики и заказчики (DB.Providers): список с отбором по типу и поиском, добавление,
	/// изменение, удаление. Для выбора: после OK выбранный в SelectedProvider.
	/// </summary>
	public class FormProvider : Form
	{
		/// <summary>
		/// The grid binds to this object's Providers list itself, so every reload changes what the
		/// grid shows.
		/// </summary>
		private ClassDB DB;
		/// <summary>
		/// Set only by toolSelect_Click and null otherwise.
		/// </summary>
		private ClassProvider _SelectedProvider;
		public ClassProvider SelectedProvider { get { return _SelectedProvider; } }

		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripComboBox cbType;
		private ToolStripTextBox toolSearch;
		private ToolStripButton toolFind;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolSelect;
		private DataGridView grid;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusInfo;
		private ToolStripStatusLabel statusCount;

		public FormProvider(ClassDB objDB)
		{
			InitializeComponent();
			DB = objDB;
			Text = ClassLoc.Str("Distributors");
			toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolSearch.ToolTipText = ClassLoc.St("Введите выражение для поиска|Enter a search phrase");
			// Mono даёт полю в панели ширину по тексту (пустое - нулевую): ширина держится минимумом
			toolSearch.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
			toolFind.Text = ClassLoc.Str("Find");
			toolSelect.Text = ClassLoc.Str("Select");
			statusInfo.Text = ClassLoc.Str("NumberOfDistributors");
			// Отбор по типу: 0 - все, далее типы ClassProvider
			cbType.Items.Add(ClassLoc.St("Все|All"));
			// Types 1 to GetTypesCount() follow "All" at index 0, so the combo index equals the
			// type code: with three types, index 2 is type 2. This lets SelectedIndex go straight
			// to ProvidersLoad and to iType.
			for (int i = 1; i <= ClassProvider.GetTypesCount(); i++) cbType.Items.Add(ClassProvider.GetTypeName(i));
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(FormMain.Conf, this);
		}

		private void FormProvider_Load(object sender, EventArgs e)
		{
			toolAdd.Enabled = DB.Users.ActiveUser.GrantEditCatalogs;
			// Select is shown only when the form is not an MDI child, i.e. when opened as a
			// dialog.
			toolSelect.Visible = MdiParent == null;
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			AddColumn("ProvName", ClassLoc.Str("ShortName"), "Name", 150);
			AddColumn("Type", ClassLoc.St("Тип|Type"), "sType", 80);
			AddColumn("FullName", ClassLoc.St("Полное наименование|Full Name"), "FullName", 200);
			AddColumn("City", ClassLoc.Str("City"), "City", 90);
			AddColumn("Phone", ClassLoc.St("Телефон|Phone"), "Phone", 90);
			AddColumn("Email", "E-mail", "Email", 120);
			AddColumn("Site", ClassLoc.St("Сайт|Site"), "Site", 120);
			AddColumn("Note", ClassLoc.Str("Note"), "Note", 150);
			grid.DataSource = DB.Providers;
			// Setting the index raises SelectedIndexChanged, which performs the first load through
			// RefreshTable.
			cbType.SelectedIndex = 0;
		}

		// Список общий для программы: после отбора перечитывается полностью. Таблица закрытого окна
		// от него отвязывается: Mono оставляет ее подписку на изменения списка
		private void FormProvider_FormClosed(object sender, FormClosedEventArgs e)
		{
			grid.DataSource = null;
			// Type 0 with no filter argument reloads every provider.
			DB.ProvidersLoad(0);
		}

		private void AddColumn(string name, string text, string property, int width)
		{
			grid.Columns.Add(name, text);
			grid.Columns[name].DataPropertyName = property;
			grid.Columns[name].Width = width;
		}

		private void RefreshTable()
		{
			ClassFilter filter = new ClassFilter();
			// A blank search turns name filtering off; the text is trimmed, so "  abc " searches
			// for "abc".
			filter.IsName = toolSearch.Text.Trim() != "";
			filter.CompName = toolSearch.Text.Trim();
			DB.ProvidersLoad(cbType.SelectedIndex, filter);
			statusCount.Text = DB.Providers.Count.ToString();
			// The reload can change the current row, so the button state is recomputed.
			grid_CurrentCellChanged(null, null);
		}

		private ClassProvider Current
		{
			get { return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as ClassProvider; }
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			// Edit and delete need the grant and a row; Select needs only a row.
			bool edit = DB.Users.ActiveUser.GrantEditCatalogs;
			toolEdit.Enabled = edit && Current != null;
			toolDel.Enabled = edit && Current != null;
			toolSelect.Enabled = Current != null;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) return;
			// In selection mode a double-click picks the row; otherwise it opens editing when
			// allowed.
			if (toolSelect.Visible) toolSelect.PerformClick();
			else if (toolEdit.Enabled) toolEdit.PerformClick();
		}

		private void cbType_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshTable();
		}

		private void toolFind_Click(object sender, EventArgs e)
		{
			RefreshTable();
		}

		private void toolSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) RefreshTable();
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			if (Current == null) return;
			_SelectedProvider = Current;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			ClassProvider prov = new ClassProvider();
			prov.Name = ClassLoc.Str("NewVendor");
			// A new provider takes the filtered type so it fits the current view; with "All" it
			// keeps the ClassProvider default.
			if (cbType.SelectedIndex > 0) prov.iType = cbType.SelectedIndex;
			if (new FormPropertyEdit(prov, ClassLoc.Str("Vendor")).ShowDialog(this) != DialogResult.OK) return;
			// ProviderAdd returns 0 on failure; the count is read again from DB.Providers
			// afterwards.
			if (DB.ProviderAdd(prov) == 0)
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			statusCount.Text = DB.Providers.Count.ToString();
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			ClassProvider prov = Current;
			if (prov == null) return;
			// Поставщик правится на месте; без сохранения список перечитывается из БД
			if (new FormPropertyEdit(prov, ClassLoc.Str("Vendor")).ShowDialog(this) == DialogResult.OK)
			{
				if (!DB.ProviderEdit(prov))
					MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Repaints the rows because the bound object was changed in place.
				grid.Refresh();
			}
			else RefreshTable();
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			ClassProvider prov = Current;
			if (prov == null) return;
			// The question names the provider, and No is the default answer.
			if (MessageBox.Show(ClassLoc.St("Удалить|Delete") + " '" + prov.Name + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			// Связи с производителями удаляются вместе с поставщиком
			if (!DB.ProviderDel(prov) || !DB.ManProDelByPro(prov.ID))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// The count is read again from the shared list after the delete.
			statusCount.Text = DB.Providers.Count.ToString();
		}

		/// <summary>
		/// The grid is read-only here; providers are edited only through FormPropertyEdit.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cbType = new System.Windows.Forms.ToolStripComboBox();
			this.toolSearch = new System.Windows.Forms.ToolStripTextBox();
			this.toolFind = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolSelect = new System.Windows.Forms.ToolStripButton();
			this.grid = new System.Windows.Forms.DataGridView();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusCount = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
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
			this.cbType,
			this.toolSearch,
			this.toolFind,
			this.toolStripSeparator2,
			this.toolSelect});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(784, 25);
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
			// cbType
			// 
			this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbType.Name = "cbType";
			this.cbType.Size = new System.Drawing.Size(100, 25);
			this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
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
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// toolSelect
			// 
			this.toolSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolSelect.Name = "toolSelect";
			this.toolSelect.Text = "Выбрать";
			this.toolSelect.Click += new System.EventHandler(this.toolSelect_Click);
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
			this.grid.TabIndex = 1;
			this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusInfo,
			this.statusCount});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.TabIndex = 2;
			// 
			// statusInfo
			// 
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Text = "Всего поставщиков:";
			// 
			// statusCount
			// 
			this.statusCount.Name = "statusCount";
			this.statusCount.Text = "0";
			// 
			// FormProvider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 461);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FormProvider";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Поставщики";
			this.Load += new System.EventHandler(this.FormProvider_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormProvider_FormClosed);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
