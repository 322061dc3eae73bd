/*
 * Start is a static step that must succeed before FormMain is built. It loads the settings, may
 * take a single-instance lock, opens the database (asking for a file until opening works), loads
 * the data and handles login. It fills the static Conf and DBase that every form opened from here
 * receives. The constructor then builds the section menus from code. Those menus, and the function
 * keys in ProcessCmdKey, open windows either as MDI children inside this window or as modal
 * dialogs. A version mismatch, a failed lock or a cancelled login is reported to the user before
 * the caller is told to stop.
 */
using System;
using System.IO;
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
		/// <summary>
		/// Both stay null until Start runs, and the constructor, the menu handlers and
		/// ProcessCmdKey dereference them without checks.
		/// </summary>
		public static ClassDB DBase;
		// Блокировка файла Comp.lock, пока работает единственная копия программы
		private static FileStream _Instance;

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
			// A fresh ClassConfig holds the defaults; when Load fails, Save writes them out, so
			// the settings file exists after the first run.
			Conf = new ClassConfig();
			if (!Conf.Load(fileConf)) Conf.Save();
			if (Conf.OnlyOneInstance)
			{
				// The stream is never closed here, so the one-byte lock at offset 0 lasts as long
				// as the process. A second copy's Lock throws IOException, which shows the message
				// and makes Start return false.
				try { _Instance = new FileStream(Application.StartupPath + @"\Comp.lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite); _Instance.Lock(0, 1); }
				catch (IOException) { MessageBox.Show(ClassLoc.St("Программа уже запущена|The program is already running"), "Comp"); return false; }
			}

			// База данных
			DBase = new ClassDB();
			// Retries until Open succeeds, always with the decrypted Conf.PassDB. Each failure
			// shows LastError and lets the user pick an .mdb file, whose path is saved to the
			// settings before the next attempt. Cancelling the picker aborts start-up.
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
			// A version mismatch only warns; start-up continues with the data already loaded.
			if (DBase.Info.Version != ClassDB.Version)
			{
				MessageBox.Show(ClassLoc.Str("DBVersionDifferent"), ClassLoc.Str("UpdateDBRequired"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Вход пользователя
			if (DBase.Info.Login)
			{
				// When login is required, any result but OK from FormLogin stops start-up. Without
				// login, SetDefault is called instead, so an active user exists either way for
				// CreateMenu.
				if (new FormLogin(DBase).ShowDialog() != DialogResult.OK) return false;
			}
			else
			{
				DBase.Users.SetDefault();
			}
			return true;
		}

		/// <summary>
		/// Requires a successful Start, because CreateMenu reads DBase.Users.ActiveUser and every
		/// handler uses Conf and DBase.
		/// </summary>
		public FormMain()
		{
			InitializeComponent();
			CreateMenu();
			// Проверка обновлений, когда главное окно открыто: ответ приходит в его поток
			Shown += (s, e) => { if (Conf.AutoCheckUpdate) ClassUpdate.Check(true); };
		}

		// Пункт меню
		private ToolStripMenuItem AddMenu(ToolStripMenuItem parent, string text, EventHandler click)
		{
			// A null click makes a submenu holder, as used for Products and Analytics and for each
			// report entry.
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
			parent.DropDownItems.Add(item);
			return item;
		}

		// Отчет без своего окна: просмотр или печать
		private void AddReport(string text, Action<bool> start)
		{
			// start gets true for Preview and false for Print..., so every report lambda passes
			// that flag as its last argument.
			ToolStripMenuItem item = AddMenu(menuReports, text, null);
			AddMenu(item, ClassLoc.Str("Preview"), (s, e) => start(true));
			AddMenu(item, ClassLoc.Str("Print") + "...", (s, e) => start(false));
		}

		// Пункты меню разделов
		private void CreateMenu()
		{
			// Items appear in the order of these calls within each top menu, not in the grouping
			// seen here. For example, Program Settings precedes Function Keys and Report
			// Templates, and Tasks lands after Payment Schedule in Documents.
			AddMenu(menuFile, ClassLoc.St("Импорт данных из CSV...|Import from CSV..."), (s, e) => new FormImport(DBase, Conf).ShowDialog(this));
			AddMenu(menuFile, ClassLoc.Str("Exit"), (s, e) => Close());
			// ShowChild entries open non-modal MDI windows, while ShowDialog(this) entries block
			// the main window until closed. Every click creates a new form instance.
			AddMenu(menuCatalogs, ClassLoc.Str("ComponentsCatalog"), (s, e) => ShowChild(new FormComponents(DBase, Conf)));
			AddMenu(menuCatalogs, ClassLoc.St("Аналоги компонентов|Alternative Items"), (s, e) => ShowChild(new FormAlts(DBase, null)));
			AddMenu(menuCatalogs, ClassLoc.Str("Distributors"), (s, e) => ShowChild(new FormProvider(DBase)));
			AddMenu(menuCatalogs, ClassLoc.Str("StoreSections"), (s, e) => ShowChild(new FormStore(DBase)));
			AddMenu(menuCatalogs, ClassLoc.Str("Packages"), (s, e) => ShowChild(new FormCatalog(DBase, FormCatalog.enumCatalog.Bodies)));
			AddMenu(menuCatalogs, ClassLoc.Str("Manufacturers"), (s, e) => ShowChild(new FormCatalog(DBase, FormCatalog.enumCatalog.Manufacturers)));
			AddMenu(menuCatalogs, ClassLoc.St("Единицы измерения|Units of Measure"), (s, e) => ShowChild(new FormCatalog(DBase, FormCatalog.enumCatalog.Units)));
			AddMenu(menuCatalogs, ClassLoc.St("Валюты|Currencies"), (s, e) => ShowChild(new FormCatalog(DBase, FormCatalog.enumCatalog.Currencies)));
			// menuUsers and menuLog are top-level items without drop-downs, so they react to Click
			// directly.
			menuUsers.Click += (s, e) => ShowChild(new FormUsers(DBase));
			ToolStripMenuItem menuProducts = AddMenu(menuCatalogs, ClassLoc.Str("ProductsAndKits"), null);
			AddMenu(menuProducts, ClassLoc.Str("Products"), (s, e) => ShowChild(new FormProducts(DBase)));
			AddMenu(menuProducts, ClassLoc.St("Структура изделий|Product Structure"), (s, e) => ShowChild(new FormProductStruct(DBase, Conf)));
			AddMenu(menuProducts, ClassLoc.St("Перечни элементов|All BOMs"), (s, e) => ShowChild(new FormBOM(DBase, Conf)));
			AddMenu(menuProducts, ClassLoc.St("Производственные заказы|Production Orders"), (s, e) => ShowChild(new FormKits(DBase, Conf)));
			AddMenu(menuProducts, ClassLoc.St("Партии изделий|Product Batches"), (s, e) => ShowChild(new FormBatches()));
			AddMenu(menuDocuments, ClassLoc.Str("StocksOfComponents"), (s, e) => ShowChild(new FormStocks(DBase, Conf)));
			AddMenu(menuDocuments, ClassLoc.St("Выбытие со склада|Items Issue"), (s, e) => new FormOutputs(DBase, Conf).ShowDialog(this));
			AddMenu(menuDocuments, ClassLoc.Str("IncomingInvoices"), (s, e) => new FormNacl(DBase, Conf, ClassDoc.enumKind.Input, false, null).ShowDialog(this));
			AddMenu(menuDocuments, ClassLoc.Str("OutgoingInvoices"), (s, e) => new FormNacl(DBase, Conf, ClassDoc.enumKind.Output, false, null).ShowDialog(this));
			AddMenu(menuDocuments, ClassLoc.St("Накладные на возврат|Restocking Invoices"), (s, e) => new FormNacl(DBase, Conf, ClassDoc.enumKind.Restock, false, null).ShowDialog(this));
			AddMenu(menuDocuments, ClassLoc.St("Резервы компонентов|Component Reserves"), (s, e) => ShowChild(new FormReserves(DBase, Conf)));
			AddMenu(menuSettings, ClassLoc.St("Параметры программы|Program Settings"), (s, e) => new FormParam(Conf).ShowDialog(this));
			AddMenu(menuDocuments, ClassLoc.St("Заказы поставщикам|Orders to Vendors"), (s, e) => ShowChild(new FormOrders(0)));
			AddMenu(menuDocuments, ClassLoc.St("График платежей|Payment Schedule"), (s, e) => ShowChild(new FormPayments(DBase, Conf)));
			AddMenu(menuReports, ClassLoc.Str("PurchaseOrder"), (s, e) => ShowChild(new FormVedPok(DBase, Conf)));
			AddMenu(menuSettings, ClassLoc.St("Функциональные клавиши|Function Keys"), (s, e) => new FormFuncKeys(Conf).ShowDialog(this));
			AddMenu(menuSettings, ClassLoc.St("Шаблоны отчетов|Report Templates"), (s, e) => new FormBlanks().ShowDialog(this));
			AddMenu(menuAdministration, ClassLoc.Str("DeleteData"), (s, e) => new FormDelete(DBase).ShowDialog(this));
			AddMenu(menuHelp, ClassLoc.Str("LicenseInfo"), (s, e) => new FormLic().ShowDialog(this));
			AddMenu(menuHelp, ClassLoc.Str("SystemInformation"), (s, e) => new FormSystem().ShowDialog(this));
			AddMenu(menuHelp, ClassLoc.St("Проверить обновления|Check for Updates"), (s, e) => ClassUpdate.Check(false));
			menuLog.Click += (s, e) => ShowChild(new FormLog(DBase, Conf));
			AddMenu(menuDocuments, ClassLoc.St("Задачи|Tasks"), (s, e) => ShowChild(new FormTasks(DBase, Conf)));
			ToolStripMenuItem menuAnalytics = AddMenu(menuReports, ClassLoc.Str("Analytics"), null);
			AddMenu(menuAnalytics, ClassLoc.Str("ConsumptionForProducts"), (s, e) => new FormAnProd(DBase, Conf).ShowDialog(this));
			AddMenu(menuAnalytics, ClassLoc.Str("ReceiptsFromSuppliers"), (s, e) => new FormAnProv(DBase, Conf).ShowDialog(this));
			AddMenu(menuAnalytics, ClassLoc.Str("RangeOfSupplies"), (s, e) => new FormAnalitic(DBase, Conf).ShowDialog(this));
			AddReport(ClassLoc.Str("DynamicsOfPrices"), p => ClassReports.PriceDynamics(this, DBase, Conf, p));
			AddReport(ClassLoc.Str("Turnover"), p => ClassReports.Turnover(this, DBase, Conf, p));
			AddReport(ClassLoc.St("Применяемые компоненты|Used Components"), p => ClassReports.UsedComponents(DBase, Conf, p));

			// Администрирование доступно только администратору
			menuAdministration.Enabled = DBase.Users.ActiveUser.GrantAdm;
			// Set once while the window is built, from the user chosen in Start; nothing here
			// updates it later.
			menuUsers.Enabled = DBase.Users.ActiveUser.GrantAdm;
		}

		// Окно внутри главного
		private void ShowChild(Form form)
		{
			// MdiParent must be set before Show so the form opens inside this window. Repeated
			// calls add more copies rather than activating an existing one.
			form.MdiParent = this;
			form.Show();
		}

		// Горячие клавиши главного окна
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Во время ввода текста клавиши (например, Shift+C) остаются тексту
			if (FromHandle(msg.HWnd) is TextBoxBase) return base.ProcessCmdKey(ref msg, keyData);
			// CheckKey maps keyData through the configured Conf.FKeys. Only the three open-window
			// functions are handled here, and they return true so the key is consumed. Any other
			// result falls through to the base handling.
			switch (ClassFuncKeys.CheckKey(Conf.FKeys, keyData))
			{
				case enumFunction.eFuncOpenComp: ShowChild(new FormComponents(DBase, Conf)); return true;
				case enumFunction.eFuncOpenStock: ShowChild(new FormStocks(DBase, Conf)); return true;
				case enumFunction.eFuncOpenLog: ShowChild(new FormLog(DBase, Conf)); return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// IsMdiContainer must stay true, because ShowChild assigns this form as MdiParent. Menu
		/// captions are read from ClassLoc once, at construction.
		/// </summary>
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
