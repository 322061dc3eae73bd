/*
 * Edits one ClassUser in a modal dialog. The constructor copies the user's name, password and
 * grant bits into the controls. btnSave_Click checks them and writes them back into that same
 * object, then closes with DialogResult.OK. Nothing is stored here: after ShowDialog returns OK,
 * the caller reads User or its own reference.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Имя, пароль и права одного пользователя. Меняет переданный объект при OK; сохраняет вызывающий.
	/// </summary>
	public class FormUser : Form
	{
		private ClassUser _User;
		public ClassUser User { get { return _User; } }
		// Флажки прав по битам Grants: 0x1, 0x2, 0x4, 0x8, 0x10, 0x20
		private CheckBox[] Grants;

		private Label lblName;
		private TextBox txtName;
		private Label lblPassword;
		private TextBox txtPassword;
		private Label lblConfirm;
		private TextBox txtConfirm;
		private GroupBox gbGrants;
		private CheckBox cbAdd;
		private CheckBox cbDel;
		private CheckBox cbEdit;
		private CheckBox cbAdm;
		private CheckBox cbCancel;
		private CheckBox cbCatalogs;
		internal Button btnSave;

		public FormUser(ClassUser objUser)
		{
			InitializeComponent();
			_User = objUser;
			// Built after InitializeComponent, once the check boxes exist. Index i stands for bit
			// 1 << i, so reordering this array remaps the stored grants.
			Grants = new CheckBox[] { cbAdd, cbDel, cbEdit, cbAdm, cbCancel, cbCatalogs };
			Text = ClassLoc.Str("User");
			lblName.Text = ClassLoc.Str("UserName");
			lblPassword.Text = ClassLoc.Str("Password");
			lblConfirm.Text = ClassLoc.Str("PasswordConfirmation");
			gbGrants.Text = ClassLoc.Str("UserPermissions");
			cbAdd.Text = ClassLoc.St("Добавление компонентов|Add components");
			cbDel.Text = ClassLoc.St("Удаление компонентов|Delete components");
			cbEdit.Text = ClassLoc.St("Изменение компонентов|Edit components");
			cbAdm.Text = ClassLoc.Str("Administration");
			cbCancel.Text = ClassLoc.St("Отмена выполненных операций|Cancel operations");
			cbCatalogs.Text = ClassLoc.St("Редактирование справочников|Edit catalogs");
			btnSave.Text = ClassLoc.Str("Save");

			txtName.Text = _User.Name;
			txtPassword.Text = _User.Password;
			txtConfirm.Text = _User.Password;
			// For example, Grants = 5 (0x1 | 0x4) checks cbAdd and cbEdit and clears the other
			// four.
			for (int i = 0; i < Grants.Length; i++) Grants[i].Checked = (_User.Grants & (1 << i)) != 0;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// A blank or whitespace-only name is refused. The user object changes only after both
			// checks pass, so closing the dialog any other way leaves it as it was.
			if (txtName.Text.Trim() == "")
			{
				MessageBox.Show(ClassLoc.Str("EnterName"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (txtPassword.Text != txtConfirm.Text)
			{
				MessageBox.Show(ClassLoc.Str("PasswordsNotMatch"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			_User.Name = txtName.Text.Trim();
			_User.Password = txtPassword.Text;
			int grants = 0;
			// Starts from zero, so cleared boxes drop their bits, and bits above 0x20 in the old
			// value are not kept.
			for (int i = 0; i < Grants.Length; i++) if (Grants[i].Checked) grants |= 1 << i;
			_User.Grants = grants;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblConfirm = new System.Windows.Forms.Label();
			this.txtConfirm = new System.Windows.Forms.TextBox();
			this.gbGrants = new System.Windows.Forms.GroupBox();
			this.cbAdd = new System.Windows.Forms.CheckBox();
			this.cbDel = new System.Windows.Forms.CheckBox();
			this.cbEdit = new System.Windows.Forms.CheckBox();
			this.cbAdm = new System.Windows.Forms.CheckBox();
			this.cbCancel = new System.Windows.Forms.CheckBox();
			this.cbCatalogs = new System.Windows.Forms.CheckBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.gbGrants.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.Text = "Имя пользователя:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(140, 12);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 0;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(12, 41);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Text = "Пароль:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(140, 38);
			this.txtPassword.MaxLength = 50;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(200, 20);
			this.txtPassword.TabIndex = 1;
			this.txtPassword.UseSystemPasswordChar = true;
			// 
			// lblConfirm
			// 
			this.lblConfirm.AutoSize = true;
			this.lblConfirm.Location = new System.Drawing.Point(12, 67);
			this.lblConfirm.Name = "lblConfirm";
			this.lblConfirm.Text = "Подтверждение:";
			// 
			// txtConfirm
			// 
			this.txtConfirm.Location = new System.Drawing.Point(140, 64);
			this.txtConfirm.MaxLength = 50;
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.Size = new System.Drawing.Size(200, 20);
			this.txtConfirm.TabIndex = 2;
			this.txtConfirm.UseSystemPasswordChar = true;
			// 
			// gbGrants
			// 
			this.gbGrants.Controls.Add(this.cbAdd);
			this.gbGrants.Controls.Add(this.cbDel);
			this.gbGrants.Controls.Add(this.cbEdit);
			this.gbGrants.Controls.Add(this.cbAdm);
			this.gbGrants.Controls.Add(this.cbCancel);
			this.gbGrants.Controls.Add(this.cbCatalogs);
			this.gbGrants.Location = new System.Drawing.Point(12, 94);
			this.gbGrants.Name = "gbGrants";
			this.gbGrants.Size = new System.Drawing.Size(328, 166);
			this.gbGrants.TabIndex = 3;
			this.gbGrants.TabStop = false;
			this.gbGrants.Text = "Доступ к операциям";
			// 
			// cbAdd
			// 
			this.cbAdd.AutoSize = true;
			this.cbAdd.Location = new System.Drawing.Point(12, 20);
			this.cbAdd.Name = "cbAdd";
			this.cbAdd.TabIndex = 0;
			// 
			// cbDel
			// 
			this.cbDel.AutoSize = true;
			this.cbDel.Location = new System.Drawing.Point(12, 43);
			this.cbDel.Name = "cbDel";
			this.cbDel.TabIndex = 1;
			// 
			// cbEdit
			// 
			this.cbEdit.AutoSize = true;
			this.cbEdit.Location = new System.Drawing.Point(12, 66);
			this.cbEdit.Name = "cbEdit";
			this.cbEdit.TabIndex = 2;
			// 
			// cbAdm
			// 
			this.cbAdm.AutoSize = true;
			this.cbAdm.Location = new System.Drawing.Point(12, 89);
			this.cbAdm.Name = "cbAdm";
			this.cbAdm.TabIndex = 3;
			// 
			// cbCancel
			// 
			this.cbCancel.AutoSize = true;
			this.cbCancel.Location = new System.Drawing.Point(12, 112);
			this.cbCancel.Name = "cbCancel";
			this.cbCancel.TabIndex = 4;
			// 
			// cbCatalogs
			// 
			this.cbCatalogs.AutoSize = true;
			this.cbCatalogs.Location = new System.Drawing.Point(12, 135);
			this.cbCatalogs.Name = "cbCatalogs";
			this.cbCatalogs.TabIndex = 5;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(242, 268);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(98, 30);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Сохранить";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// FormUser
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(352, 308);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblConfirm);
			this.Controls.Add(this.txtConfirm);
			this.Controls.Add(this.gbGrants);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormUser";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Пользователь";
			this.gbGrants.ResumeLayout(false);
			this.gbGrants.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
