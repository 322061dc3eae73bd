/*
 * Lists DB.Users in a read-only grid with one check-box column per grant. An administrator can
 * add, edit and delete users through FormUser and switch the password-at-startup flag. When the
 * form is not an MDI child, it also lets the caller pick a user. Each change goes to ClassDB first
 * and is followed by RefreshTable, which rebinds a fresh copy of DB.Users.Items. Button states
 * follow the active user's GrantAdm and whether a row is current.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Пользователи и их права (DB.Users), режим входа по паролю (Info.Login).
	/// Для выбора: после OK выбранный в SelectedUser.
	/// </summary>
	public class FormUsers : Form
	{
		private ClassDB DB;
		private ClassUser _SelectedUser;
		/// <summary>
		/// Set only by toolSelect_Click; it stays null when the form closes any other way.
		/// </summary>
		public ClassUser SelectedUser { get { return _SelectedUser; } }

		private ToolStrip toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolEdit;
		private ToolStripButton toolDel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolSelect;
		private DataGridView grid;
		private Panel panelLogin;
		private CheckBox cbLogin;

		public FormUsers(ClassDB objDB)
		{
			InitializeComponent();
			DB = objDB;
			Text = ClassLoc.Str("Users");
			toolAdd.Text = ClassLoc.St("Добавить|Add") + "...";
			toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
			toolDel.Text = ClassLoc.Str("Delete");
			toolSelect.Text = ClassLoc.Str("Select");
			cbLogin.Text = ClassLoc.Str("RequirePasswordStartup");
			ClassUI.AdjustForm(this);
			ClassKeyPressed.ControlForm(FormMain.Conf, this);
		}

		private void FormUsers_Load(object sender, EventArgs e)
		{
			// Менять пользователей и режим входа может только администратор
			bool adm = DB.Users.ActiveUser.GrantAdm;
			toolAdd.Enabled = adm;
			cbLogin.Enabled = adm;
			// Selection is offered only when the form is not an MDI child. grid_CellDoubleClick
			// tests the same visibility to choose between selecting and editing.
			toolSelect.Visible = MdiParent == null;
			cbLogin.Checked = DB.Info.Login;
			// Subscribed after Checked is set, so loading the stored value does not run the
			// confirmation or the database update.
			cbLogin.CheckedChanged += new EventHandler(cbLogin_CheckedChanged);

			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			grid.Columns.Add("UserName", ClassLoc.St("Пользователь|User"));
			// With AutoGenerateColumns off, only these columns appear. Each DataPropertyName must
			// match a ClassUser property name: Name here, and the Grant* names passed to AddGrant.
			grid.Columns["UserName"].DataPropertyName = "Name";
			grid.Columns["UserName"].Width = 150;
			AddGrant("GrantAdd", ClassLoc.St("Добавление|Add"));
			AddGrant("GrantDel", ClassLoc.St("Удаление|Delete"));
			AddGrant("GrantEdit", ClassLoc.St("Изменение|Edit"));
			AddGrant("GrantAdm", ClassLoc.Str("Administration"));
			AddGrant("GrantCancel", ClassLoc.St("Отмена операций|Cancel"));
			AddGrant("GrantEditCatalogs", ClassLoc.St("Справочники|Catalogs"));
			RefreshTable();
		}

		private void AddGrant(string property, string text)
		{
			DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
			col.Name = property;
			col.HeaderText = text;
			col.DataPropertyName = property;
			col.Width = 90;
			grid.Columns.Add(col);
		}

		private void RefreshTable()
		{
			grid.DataSource = null;
			// Копия списка: у самого списка в BindingContext осталась бы позиция удаленной строки
			grid.DataSource = new List<ClassUser>(DB.Users.Items);
			// Called directly so the buttons match the new binding. On an empty list Current is
			// null, so edit, delete and select are disabled.
			grid_CurrentCellChanged(null, null);
		}

		private ClassUser Current
		{
			get { return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as ClassUser; }
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			bool adm = DB.Users.ActiveUser.GrantAdm;
			toolEdit.Enabled = adm && Current != null;
			toolDel.Enabled = adm && Current != null;
			toolSelect.Enabled = Current != null;
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) return;
			if (toolSelect.Visible) toolSelect.PerformClick();
			else if (toolEdit.Enabled) toolEdit.PerformClick();
		}

		private void toolSelect_Click(object sender, EventArgs e)
		{
			if (Current == null) return;
			_SelectedUser = Current;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void toolAdd_Click(object sender, EventArgs e)
		{
			FormUser frm = new FormUser(new ClassUser());
			if (frm.ShowDialog(this) != DialogResult.OK) return;
			// A return of 0 from UserAdd is treated as failure; the table is refreshed either way.
			if (DB.UserAdd(frm.User) == 0)
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			ClassUser user = Current;
			if (user == null) return;
			// FormUser writes the changes into this same object before UserEdit stores it.
			if (new FormUser(user).ShowDialog(this) != DialogResult.OK) return;
			if (!DB.UserEdit(user))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			ClassUser user = Current;
			if (user == null) return;
			// Предустановленный администратор и тот, кто сейчас работает, остаются
			if (user.IsDefault || user == DB.Users.ActiveUser)
			{
				MessageBox.Show(ClassLoc.Str("OperationImpossible"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// No is the default button. After a Yes, the user's journal records are detached
			// first, and because of || a failed RecsClearUser skips UserDel.
			if (MessageBox.Show(ClassLoc.St("Удалить пользователя|Delete user") + " '" + user.Name + "'?", ClassLoc.Str("ConfirmationRequired"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
			// Записи журнала остаются, ссылка на пользователя снимается
			if (!DB.RecsClearUser(user.ID) || !DB.UserDel(user))
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			RefreshTable();
		}

		// Режим входа по паролю
		private void cbLogin_CheckedChanged(object sender, EventArgs e)
		{
			// Setting cbLogin.Checked back below raises this handler again, and this comparison
			// makes that second call return at once. Only switching the mode on asks for
			// confirmation.
			if (cbLogin.Checked == DB.Info.Login) return;
			if (cbLogin.Checked && MessageBox.Show(ClassLoc.Str("ConfirmAuthorizationMode") + Environment.NewLine + ClassLoc.Str("RecordAdministratorPassword"),
				ClassLoc.Str("ConfirmationRequired"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				cbLogin.Checked = false;
				return;
			}
			// The current Mode is passed back unchanged, so only the login flag changes.
			if (!DB.InfoEdit(cbLogin.Checked, DB.Info.Mode))
			{
				MessageBox.Show(ClassLoc.Str("OperationFailed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				cbLogin.Checked = DB.Info.Login;
			}
			else if (cbLogin.Checked)
				MessageBox.Show(ClassLoc.Str("UserAuthorizationModeActivated"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// The grid is added before the panel and toolbar, so those two dock first and the Fill
		/// grid takes the space left between them.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolEdit = new System.Windows.Forms.ToolStripButton();
			this.toolDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolSelect = new System.Windows.Forms.ToolStripButton();
			this.grid = new System.Windows.Forms.DataGridView();
			this.panelLogin = new System.Windows.Forms.Panel();
			this.cbLogin = new System.Windows.Forms.CheckBox();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.panelLogin.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAdd,
			this.toolEdit,
			this.toolDel,
			this.toolStripSeparator1,
			this.toolSelect});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(734, 25);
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
			// panelLogin
			// 
			this.panelLogin.Controls.Add(this.cbLogin);
			this.panelLogin.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelLogin.Name = "panelLogin";
			this.panelLogin.Size = new System.Drawing.Size(734, 34);
			this.panelLogin.TabIndex = 2;
			// 
			// cbLogin
			// 
			this.cbLogin.AutoSize = true;
			this.cbLogin.Location = new System.Drawing.Point(10, 9);
			this.cbLogin.Name = "cbLogin";
			this.cbLogin.TabIndex = 0;
			this.cbLogin.Text = "Запрашивать пароль при запуске программы";
			this.cbLogin.UseVisualStyleBackColor = true;
			// 
			// FormUsers
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(734, 361);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.panelLogin);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FormUsers";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Пользователи";
			this.Load += new System.EventHandler(this.FormUsers_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.panelLogin.ResumeLayout(false);
			this.panelLogin.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
