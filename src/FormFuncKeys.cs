/*
 * Lists eight actions in two groups and lets the user rebind the key of the selected action. Each
 * row is tagged with its enumFunction. A new key is held as KeyData in the row's "key" sub-item
 * Tag and shown in bold blue. Save applies every tagged row to newFKeys through
 * ClassFuncKeys.SetKey, stores newFKeys in config and calls config.Save. Default swaps newFKeys
 * for a fresh ClassFKeys and clears the tags, so only keys pressed afterwards are applied on top
 * of the defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Function keys of the main window and of the dialog commands: shows them, takes a new key
	/// for the selected action and saves them in the settings.
	/// </summary>
	public class FormFuncKeys : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView view;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.ImageList imageList1;
		private ClassConfig config;
		private ClassFKeys newFKeys;
		private System.Windows.Forms.Button btnDefault;
		#region Поля
		/// <summary>
		/// FuncNameRU, FuncNameEN, ImageKeys and Groups are parallel arrays, and Load also reads
		/// ClassFuncKeys.eFunctions[i]. Index i in each must describe the same action, and the loop
		/// runs to FuncNameRU.Length.
		/// </summary>
		static string[] FuncNameRU = new string[] {
									"Справочник компонентов", 
									"Наличие компонентов",
									"Журнал операций", 
									"Команда 'Просмотр'", 
									"Команда 'Добавить'",
									"Команда 'Найти'",
									"Команда 'Выбрать'",
									"Команда 'Закрыть'"};

		static string[] FuncNameEN = new string[] {
													  "Components Catalog", 
													  "Find Components",
													  "Event Log", 
													  "Command 'View'", 
													  "Command 'Add'",
													  "Command 'Find'",
													  "Command 'Select'",
													  "Command 'Close'"};

		/// <summary>
		/// These keys must match the names set on imageList1 in InitializeComponent.
		/// </summary>
		public static string[] ImageKeys = new string[] {
													"comp", 
													"stock",
													"log", 
													"view", 
													"add",
													"find",
													"select",
													"close"};

		/// <summary>
		/// Values index view.Groups in the order they are added: 0 is "g1" (main window) and 1 is
		/// "g2" (dialog windows). For example, entry 3, the View command, goes into the dialog
		/// group.
		/// </summary>
		public static int[] Groups = new int[] {
													0, 
													0,
													0, 
													1, 
													1,
													1,
													1,
													1};

		#endregion Поля
				

		#region Конструкторы
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Код, автоматически созданный конструктором форм Windows

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFuncKeys));
			this.view = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnSave = new System.Windows.Forms.Button();
			this.btnDefault = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// view
			// 
			this.view.LargeImageList = this.imageList1;
			this.view.Location = new System.Drawing.Point(12, 12);
			this.view.Name = "view";
			this.view.Size = new System.Drawing.Size(290, 237);
			this.view.SmallImageList = this.imageList1;
			this.view.TabIndex = 0;
			this.view.UseCompatibleStateImageBehavior = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "comp");
			this.imageList1.Images.SetKeyName(1, "stock");
			this.imageList1.Images.SetKeyName(2, "log");
			this.imageList1.Images.SetKeyName(3, "view");
			this.imageList1.Images.SetKeyName(4, "add");
			this.imageList1.Images.SetKeyName(5, "find");
			this.imageList1.Images.SetKeyName(6, "select");
			this.imageList1.Images.SetKeyName(7, "close");
			// 
			// btnSave
			// 
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.Location = new System.Drawing.Point(198, 255);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(104, 31);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnDefault
			// 
			this.btnDefault.Image = ((System.Drawing.Image)(resources.GetObject("btnDefault.Image")));
			this.btnDefault.Location = new System.Drawing.Point(12, 255);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(126, 31);
			this.btnDefault.TabIndex = 2;
			this.btnDefault.Text = "По умолчанию";
			this.btnDefault.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnDefault.UseVisualStyleBackColor = true;
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// FormFuncKeys
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(314, 294);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.view);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFuncKeys";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Функциональные клавиши";
			this.Load += new System.EventHandler(this.FormFuncKeys_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormFuncKeys_KeyUp);
			this.ResumeLayout(false);

		}
		#endregion

		public FormFuncKeys(ClassConfig objConfig)
		{
			InitializeComponent();
			this.Text = ClassLoc.St("Функциональные клавиши|Function Keys");
			btnDefault.Text = ClassLoc.St("По умолчанию|Default");			
			btnSave.Text = ClassLoc.Str("Save");
			config = objConfig;
			newFKeys = config.FKeys;
		}

		#endregion Конструкторы

		private void FormFuncKeys_Load(object sender, System.EventArgs e)
		{
			view.FullRowSelect = true;
			view.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			view.HideSelection = false;
			view.MultiSelect = false;
			view.View = View.Details;

			view.Columns.Add(ClassLoc.St("Функции|Actions"), 170, HorizontalAlignment.Left);
			view.Columns.Add(ClassLoc.St("Клавиши|Hotkeys"), 100, HorizontalAlignment.Center);

			view.Groups.Add("g1", ClassLoc.St("Главное окно|Main window"));
			view.Groups.Add("g2", ClassLoc.St("Диалоговые окна|Dialog windows"));
			

			for (int i = 0; i < FuncNameRU.Length; i++)
			{
				ListViewItem item = new ListViewItem();
				// Any language other than "ru" gets the English names.
				if (ClassLoc.Lang == "ru") item.Text = FuncNameRU[i];
				else item.Text = FuncNameEN[i];

				item.ImageKey = ImageKeys[i];
				item.Group = view.Groups[Groups[i]];
				item.Tag = ClassFuncKeys.eFunctions[i];
				// This must be false so the key sub-item can have its own colour and font.
				item.UseItemStyleForSubItems = false;
				view.Items.Add(item);

				ListViewItem.ListViewSubItem subitem = new ListViewItem.ListViewSubItem();
				// The "key" name is how the KeyUp, Default and Save handlers find this sub-item.
				subitem.Name = "key";
				subitem.Text = ClassFuncKeys.GetSymbolByFunction(newFKeys, ClassFuncKeys.eFunctions[i]);
				item.SubItems.Add(subitem);				
			}
		}

		private void FormFuncKeys_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Pressing a modifier key alone (Alt arrives as Menu) is ignored, so a combination is
			// taken when the main key is released. Up and Down are left to move the selection.
			if ((view.SelectedItems.Count != 0)
				&& (e.KeyCode != Keys.Menu)
				&& (e.KeyCode != Keys.ControlKey)
				&& (e.KeyCode != Keys.ShiftKey)
				&& (e.KeyCode != Keys.Up)
				&& (e.KeyCode != Keys.Down))
			{
				// Each modifier is prepended in turn, so Ctrl+Shift+F5 becomes "F5", then
				// "Ctrl+F5", then "Shift+Ctrl+F5".
				string key = e.KeyCode.ToString();

				if (e.Alt) key = "Alt+" + key;
				if (e.Control) key = "Ctrl+" + key;
				if (e.Shift) key = "Shift+" + key;

				ListViewItem item = view.SelectedItems[0];
				item.SubItems["key"].Text = key;
				item.SubItems["key"].ForeColor = Color.Blue;
				item.SubItems["key"].Font = new Font(
					item.SubItems["key"].Font,
					System.Drawing.FontStyle.Bold);
	
				// Only the Tag, which holds the key together with its modifiers, is applied on
				// Save; the text is for display only.
				item.SubItems["key"].Tag = e.KeyData;
				view.Invalidate();
			}
		}	

		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			// Default discards the pending keys and clears the sub-item tags, so Save keeps the
			// defaults.
			newFKeys = new ClassFKeys();
				
			for (int i = 0; i < view.Items.Count; i++)
			{
				ListViewItem curitem = view.Items[i];
				// Blue marks each row as pending, but the font is not made bold here.
				curitem.SubItems["key"].Text = ClassFuncKeys.GetSymbolByFunction(newFKeys, (enumFunction)curitem.Tag);
				curitem.SubItems["key"].Tag = null;
				curitem.SubItems["key"].ForeColor = Color.Blue;
			}
			
		}


		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Every row is reset to black regular text, but only rows whose Tag is set are written
			// into newFKeys.
			for (int i = 0; i < view.Items.Count; i++)
			{
				// Убираем жирный шрифт и синие буквы 
				ListViewItem curitem = view.Items[i];
				curitem.SubItems["key"].ForeColor = Color.Black;
				curitem.SubItems["key"].Font = new System.Drawing.Font(curitem.SubItems["key"].Font,
					System.Drawing.FontStyle.Regular);

				// Соxраняем новые настройки ФКлавишей
				if (curitem.SubItems["key"].Tag != null)
				{
					ClassFuncKeys.SetKey(newFKeys ,(enumFunction)curitem.Tag ,(Keys)curitem.SubItems["key"].Tag);
				}
			}
			// И записываем в настройки
			config.FKeys = newFKeys;
			config.Save();
			
		}

	}
}
