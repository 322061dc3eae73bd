using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Главное окно программы: меню разделов, контейнер MDI для журнала, горячие клавиши.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		// Настройки программы и база данных, общие для всех форм
		public static ClassConfig Conf;
		public static ClassDB DBase;

		private System.Windows.Forms.MenuStrip menuMain;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripMenuItem menuCatalogs;
		private System.Windows.Forms.ToolStripMenuItem menuDocuments;
		private System.Windows.Forms.ToolStripMenuItem menuUsers;
		private System.Windows.Forms.ToolStripMenuItem menuLog;
		private System.Windows.Forms.ToolStripMenuItem menuReports;
		private System.Windows.Forms.ToolStripMenuItem menuSettings;
		private System.Windows.Forms.ToolStripMenuItem menuAdministration;
		private System.Windows.Forms.ToolStripMenuItem menuHelp;

		/// <summary>
		/// Запуск: настройки из Comp.xml, открытие и загрузка базы, вход пользователя.
		/// Возвращает false, если работать дальше нельзя.
		/// </summary>
		public static bool Start()
		{
			// Настройки; если файла нет, сохраняются настройки по умолчанию
			string fileConf = Application.StartupPath + @"\Comp.xml";
			Conf = new ClassConfig();
			if (!Conf.Load(fileConf)) Conf.Save();

			// База данных
			DBase = new ClassDB();
			while (!DBase.Open(Conf.PathDB, ClassCrypt.DecryptString(Conf.PassDB)))
			{
				MessageBox.Show(DBase.LastError, ClassLoc.Str("SelectDatabase"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Title = ClassLoc.Str("PathDatabaseFile");
				dlg.Filter = "*.mdb|*.mdb";
				if (dlg.ShowDialog() != DialogResult.OK) return false;
				Conf.PathDB = dlg.FileName;
				Conf.Save();
			}
			DBase.LoadData();
			if (DBase.Info.Version != ClassDB.Version)
			{
				MessageBox.Show(ClassLoc.Str("DBVersionDifferent"), ClassLoc.Str("UpdateDBRequired"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Вход пользователя
			if (DBase.Info.Login)
			{
				if (new FormLogin(DBase).ShowDialog() != DialogResult.OK) return false;
			}
			else
			{
				DBase.Users.SetDefault();
			}

			// Проверка обновлений
			if (Conf.AutoCheckUpdate) ClassUpdate.Check(true);
			return true;
		}

		public FormMain()
		{
			InitializeComponent();
			CreateMenu();
		}

		// Пункт меню
		private ToolStripMenuItem AddMenu(ToolStripMenuItem parent, string text, EventHandler click)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
			parent.DropDownItems.Add(item);
			return item;
		}

		// Пункты меню разделов
		private void CreateMenu()
		{
			AddMenu(menuFile, ClassLoc.St("Импорт данных из CSV...|Import from CSV..."), (s, e) => new FormImport(DBase, Conf).ShowDialog(this));
			AddMenu(menuFile, ClassLoc.Str("Exit"), (s, e) => Close());
			AddMenu(menuCatalogs, ClassLoc.Str("ComponentsCatalog"), (s, e) => ShowChild(new FormComponents(DBase, Conf)));
			AddMenu(menuCatalogs, ClassLoc.St("Аналоги компонентов|Alternative Items"), (s, e) => ShowChild(new FormAlts(DBase, null)));
			AddMenu(menuCatalogs, ClassLoc.Str("Distributors"), (s, e) => ShowChild(new FormProvider(DBase)));
			AddMenu(menuCatalogs, ClassLoc.Str("StoreSections"), (s, e) => ShowChild(new FormStore(DBase)));
			menuUsers.Click += (s, e) => ShowChild(new FormUsers(DBase));
			ToolStripMenuItem menuProducts = AddMenu(menuCatalogs, ClassLoc.Str("ProductsAndKits"), null);
			AddMenu(menuProducts, ClassLoc.Str("Products"), (s, e) => ShowChild(new FormProducts(DBase)));
			AddMenu(menuProducts, ClassLoc.St("Структура изделий|Product Structure"), (s, e) => ShowChild(new FormProductStruct(DBase, Conf)));
			AddMenu(menuProducts, ClassLoc.St("Перечни элементов|All BOMs"), (s, e) => ShowChild(new FormBOM(DBase, Conf)));
			AddMenu(menuProducts, ClassLoc.St("Производственные заказы|Production Orders"), (s, e) => ShowChild(new FormKits(DBase, Conf)));
			AddMenu(menuProducts, ClassLoc.St("Партии изделий|Product Batches"), (s, e) => ShowChild(new FormBatches()));
			AddMenu(menuSettings, ClassLoc.St("Функциональные клавиши|Function Keys"), (s, e) => new FormFuncKeys(Conf).ShowDialog(this));
			AddMenu(menuAdministration, ClassLoc.Str("DeleteData"), (s, e) => new FormDelete(DBase).ShowDialog(this));

			// Администрирование доступно только администратору
			menuAdministration.Enabled = DBase.Users.ActiveUser.GrantAdm;
			menuUsers.Enabled = DBase.Users.ActiveUser.GrantAdm;
		}

		// Окно внутри главного
		private void ShowChild(Form form)
		{
			form.MdiParent = this;
			form.Show();
		}

		// Горячие клавиши главного окна
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (ClassFuncKeys.CheckKey(Conf.FKeys, keyData))
			{
				case enumFunction.eFuncOpenComp: ShowChild(new FormComponents(DBase, Conf)); return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MenuStrip();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCatalogs = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDocuments = new System.Windows.Forms.ToolStripMenuItem();
			this.menuUsers = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLog = new System.Windows.Forms.ToolStripMenuItem();
			this.menuReports = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAdministration = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuFile,
			this.menuCatalogs,
			this.menuDocuments,
			this.menuUsers,
			this.menuLog,
			this.menuReports,
			this.menuSettings,
			this.menuAdministration,
			this.menuHelp});
			this.menuMain.Location = new System.Drawing.Point(0, 0);
			this.menuMain.Name = "menuMain";
			this.menuMain.Size = new System.Drawing.Size(984, 24);
			this.menuMain.TabIndex = 0;
			// 
			// menu items
			// 
			this.menuFile.Name = "menuFile";
			this.menuFile.Text = ClassLoc.Str("Database");
			this.menuCatalogs.Name = "menuCatalogs";
			this.menuCatalogs.Text = ClassLoc.Str("Catalogs");
			this.menuDocuments.Name = "menuDocuments";
			this.menuDocuments.Text = ClassLoc.Str("Documents");
			this.menuUsers.Name = "menuUsers";
			this.menuUsers.Text = ClassLoc.Str("FormMain_menuUsers");
			this.menuLog.Name = "menuLog";
			this.menuLog.Text = ClassLoc.Str("FormMain_menuLog");
			this.menuReports.Name = "menuReports";
			this.menuReports.Text = ClassLoc.Str("Reports");
			this.menuSettings.Name = "menuSettings";
			this.menuSettings.Text = ClassLoc.Str("Settings");
			this.menuAdministration.Name = "menuAdministration";
			this.menuAdministration.Text = ClassLoc.Str("Administration");
			this.menuHelp.Name = "menuHelp";
			this.menuHelp.Text = ClassLoc.Str("Help");
			// 
			// FormMain
			// 
			this.ClientSize = new System.Drawing.Size(984, 661);
			this.Controls.Add(this.menuMain);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuMain;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Comp";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.menuMain.ResumeLayout(false);
			this.menuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
