/*
 * Lets the operator pick a user from DB.Users and checks the typed password against that user's
 * stored Password. On a match it sets DB.Users.ActiveUser and closes with OK. Otherwise it closes
 * without OK, and the caller decides what to do next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	public class FormLogin : System.Windows.Forms.Form
	{
		ClassDB DB;				// База

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ComboBox cbUsers;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox picShow;

		public FormLogin(ClassDB objDB)
		{
			InitializeComponent();
			
			DB = objDB;

			// Локализация
			this.Text = ClassLoc.Str("Authorization");
			lblUser.Text = ClassLoc.Str("FormLogin_lblUser") + ":";
			label2.Text = ClassLoc.Str("Password") + ":";
			btnOK.Text = ClassLoc.Str("FormLogin_btnOK");
		}

		/// <summary>
		/// The button starts disabled. Setting SelectedIndex to 0 raises
		/// cbUsers_SelectedIndexChanged, which enables it. With no users the selection stays -1 and
		/// the button stays disabled.
		/// </summary>
		private void FormLogin_Load(object sender, System.EventArgs e)
		{
			btnOK.Enabled = false;

			// Перечень пользователей
			for(int i=0; i < DB.Users.Count; i++)
			{
				cbUsers.Items.Add(DB.Users.Items[i].Name);
			}			
			// Выбрать первого по умолчанию
			if(cbUsers.Items.Count > 0)
			{
				cbUsers.SelectedIndex = 0;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Combo indexes map one-to-one onto DB.Users.Items because the items were added in
			// that order. The check is an exact, case-sensitive string comparison.
			if(txtPassword.Text == DB.Users.Items[cbUsers.SelectedIndex].Password)
			{
				DB.Users.ActiveUser = DB.Users.Items[cbUsers.SelectedIndex];
				DialogResult = DialogResult.OK;
			}
			// Runs on a mismatch too, so a wrong password ends the dialog with a result other than
			// OK rather than letting the user retry.
			Close();
		}

		private void cbUsers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbUsers.SelectedIndex == -1)
			{
				btnOK.Enabled = false;
			}
			else
			{
				btnOK.Enabled = true;
			}
		}

		private void picShow_MouseHover(object sender, System.EventArgs e)
		{
			// The character '\0' turns masking off, showing the password only while the pointer
			// rests on the icon. MouseLeave restores the mask.
			txtPassword.PasswordChar = '\0';
		}

		private void picShow_MouseLeave(object sender, System.EventArgs e)
		{
			txtPassword.PasswordChar = '*';
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogin));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbUsers = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.picShow = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picShow)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(42, 43);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(60, 15);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(83, 13);
            this.lblUser.TabIndex = 1;
            this.lblUser.Text = "Пользователь:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(153, 39);
            this.txtPassword.MaxLength = 10;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(120, 20);
            this.txtPassword.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.Location = new System.Drawing.Point(323, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(61, 47);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Ввод";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbUsers
            // 
            this.cbUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUsers.FormattingEnabled = true;
            this.cbUsers.Location = new System.Drawing.Point(153, 12);
            this.cbUsers.Name = "cbUsers";
            this.cbUsers.Size = new System.Drawing.Size(150, 21);
            this.cbUsers.TabIndex = 2;
            this.cbUsers.SelectedIndexChanged += new System.EventHandler(this.cbUsers_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(60, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Пароль:";
            // 
            // picShow
            // 
            this.picShow.Image = ((System.Drawing.Image)(resources.GetObject("picShow.Image")));
            this.picShow.Location = new System.Drawing.Point(283, 39);
            this.picShow.Name = "picShow";
            this.picShow.Size = new System.Drawing.Size(20, 20);
            this.picShow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picShow.TabIndex = 34;
            this.picShow.TabStop = false;
            this.picShow.MouseLeave += new System.EventHandler(this.picShow_MouseLeave);
            this.picShow.MouseHover += new System.EventHandler(this.picShow_MouseHover);
            // 
            // FormLogin
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 66);
            this.ControlBox = false;
            this.Controls.Add(this.picShow);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbUsers);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Авторизация";
            this.Load += new System.EventHandler(this.FormLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picShow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
