/*
 * Shows a modal filter dialog that edits a shared ClassFilterRec for register selection: period,
 * operation, document presence, component, section and user. On Load the filter's values are
 * copied into this form's fields and controls. The pickers and delete buttons change only those
 * copies. btnSave_Click is the only place that writes them back into the filter, so closing the
 * dialog any other way leaves the filter unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	public class FormLogFind : System.Windows.Forms.Form
	{
		// Переменные работы с данными
		private ClassDB DB;								// База
		private ClassConfig Config;						// Конфигурация
		private ClassFilterRec Filter;					// Критерии выборки регистра
		private ClassComponent Comp;					// Выборка по компоненту
		private ClassStore Store;						// Выборка по секции
		private ClassUser User;							// Выборка по пользователю
		/// <summary>
		/// Working copies of the filter's period. The dates are kept even when IsPeriod is false,
		/// so the period dialog reopens on the last chosen range.
		/// </summary>
		bool IsPeriod;									// Есть ли период выборки по датам
		System.DateTime DTBegin;						// Дата начала выборки по периоду
		System.DateTime DTEnd;							// Дата окончания выборки по периоду

		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox gbCriteria;
		private System.Windows.Forms.Label lblEvent;
		private System.Windows.Forms.ComboBox comboEvent;
		private AGComp.ControlRef objRefComp;
		private System.Windows.Forms.Label lblComp;
		private System.Windows.Forms.Label lblUser;
		private AGComp.ControlRef objRefUser;
		private AGComp.ControlRef objRefStore;
		private System.Windows.Forms.Label lblStore;
		private System.Windows.Forms.Label lblDoc;
		private System.Windows.Forms.ComboBox comboDoc;
		private System.Windows.Forms.Label lblPeriod;
		private AGComp.ControlRef objRefPeriod;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogFind));
			this.btnSave = new System.Windows.Forms.Button();
			this.gbCriteria = new System.Windows.Forms.GroupBox();
			this.lblDoc = new System.Windows.Forms.Label();
			this.comboDoc = new System.Windows.Forms.ComboBox();
			this.objRefStore = new AGComp.ControlRef();
			this.lblStore = new System.Windows.Forms.Label();
			this.objRefUser = new AGComp.ControlRef();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblEvent = new System.Windows.Forms.Label();
			this.lblComp = new System.Windows.Forms.Label();
			this.comboEvent = new System.Windows.Forms.ComboBox();
			this.objRefComp = new AGComp.ControlRef();
			this.lblPeriod = new System.Windows.Forms.Label();
			this.objRefPeriod = new AGComp.ControlRef();
			this.gbCriteria.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSave
			// 
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.Location = new System.Drawing.Point(257, 221);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(95, 30);
			this.btnSave.TabIndex = 109;
			this.btnSave.Text = "Применить";
			this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// gbCriteria
			// 
			this.gbCriteria.Controls.Add(this.lblPeriod);
			this.gbCriteria.Controls.Add(this.objRefPeriod);
			this.gbCriteria.Controls.Add(this.lblDoc);
			this.gbCriteria.Controls.Add(this.comboDoc);
			this.gbCriteria.Controls.Add(this.objRefStore);
			this.gbCriteria.Controls.Add(this.lblStore);
			this.gbCriteria.Controls.Add(this.objRefUser);
			this.gbCriteria.Controls.Add(this.lblUser);
			this.gbCriteria.Controls.Add(this.lblEvent);
			this.gbCriteria.Controls.Add(this.lblComp);
			this.gbCriteria.Controls.Add(this.comboEvent);
			this.gbCriteria.Controls.Add(this.objRefComp);
			this.gbCriteria.Location = new System.Drawing.Point(12, 12);
			this.gbCriteria.Name = "gbCriteria";
			this.gbCriteria.Size = new System.Drawing.Size(341, 203);
			this.gbCriteria.TabIndex = 111;
			this.gbCriteria.TabStop = false;
			this.gbCriteria.Text = "Критерии поиска";
			// 
			// lblDoc
			// 
			this.lblDoc.AutoSize = true;
			this.lblDoc.Location = new System.Drawing.Point(20, 86);
			this.lblDoc.Name = "lblDoc";
			this.lblDoc.Size = new System.Drawing.Size(61, 13);
			this.lblDoc.TabIndex = 118;
			this.lblDoc.Text = "Документ:";
			// 
			// comboDoc
			// 
			this.comboDoc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDoc.FormattingEnabled = true;
			this.comboDoc.Location = new System.Drawing.Point(109, 83);
			this.comboDoc.Name = "comboDoc";
			this.comboDoc.Size = new System.Drawing.Size(166, 21);
			this.comboDoc.TabIndex = 119;
			// 
			// objRefStore
			// 
			this.objRefStore.EmptyText = "...";
			this.objRefStore.Location = new System.Drawing.Point(109, 138);
			this.objRefStore.MaximumSize = new System.Drawing.Size(320, 22);
			this.objRefStore.MinimumSize = new System.Drawing.Size(100, 22);
			this.objRefStore.Name = "objRefStore";
			this.objRefStore.Obj = null;
			this.objRefStore.ObjText = "...";
			this.objRefStore.Size = new System.Drawing.Size(219, 22);
			this.objRefStore.TabIndex = 117;
			this.objRefStore.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.objRefStore_EventRefClick);
			this.objRefStore.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.objRefStore_EventDelClick);
			// 
			// lblStore
			// 
			this.lblStore.AutoSize = true;
			this.lblStore.Location = new System.Drawing.Point(20, 141);
			this.lblStore.Name = "lblStore";
			this.lblStore.Size = new System.Drawing.Size(47, 13);
			this.lblStore.TabIndex = 116;
			this.lblStore.Text = "Секция:";
			// 
			// objRefUser
			// 
			this.objRefUser.EmptyText = "...";
			this.objRefUser.Location = new System.Drawing.Point(109, 166);
			this.objRefUser.MaximumSize = new System.Drawing.Size(320, 22);
			this.objRefUser.MinimumSize = new System.Drawing.Size(100, 22);
			this.objRefUser.Name = "objRefUser";
			this.objRefUser.Obj = null;
			this.objRefUser.ObjText = "...";
			this.objRefUser.Size = new System.Drawing.Size(219, 22);
			this.objRefUser.TabIndex = 115;
			this.objRefUser.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.objRefUser_EventRefClick);
			this.objRefUser.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.objRefUser_EventDelClick);
			// 
			// lblUser
			// 
			this.lblUser.AutoSize = true;
			this.lblUser.Location = new System.Drawing.Point(20, 169);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(83, 13);
			this.lblUser.TabIndex = 114;
			this.lblUser.Text = "Пользователь:";
			// 
			// lblEvent
			// 
			this.lblEvent.AutoSize = true;
			this.lblEvent.Location = new System.Drawing.Point(20, 59);
			this.lblEvent.Name = "lblEvent";
			this.lblEvent.Size = new System.Drawing.Size(60, 13);
			this.lblEvent.TabIndex = 5;
			this.lblEvent.Text = "Операция:";
			// 
			// lblComp
			// 
			this.lblComp.AutoSize = true;
			this.lblComp.Location = new System.Drawing.Point(19, 114);
			this.lblComp.Name = "lblComp";
			this.lblComp.Size = new System.Drawing.Size(66, 13);
			this.lblComp.TabIndex = 113;
			this.lblComp.Text = "Компонент:";
			// 
			// comboEvent
			// 
			this.comboEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEvent.FormattingEnabled = true;
			this.comboEvent.Location = new System.Drawing.Point(109, 56);
			this.comboEvent.Name = "comboEvent";
			this.comboEvent.Size = new System.Drawing.Size(166, 21);
			this.comboEvent.TabIndex = 6;
			// 
			// objRefComp
			// 
			this.objRefComp.EmptyText = "...";
			this.objRefComp.Location = new System.Drawing.Point(109, 110);
			this.objRefComp.MaximumSize = new System.Drawing.Size(320, 22);
			this.objRefComp.MinimumSize = new System.Drawing.Size(100, 22);
			this.objRefComp.Name = "objRefComp";
			this.objRefComp.Obj = null;
			this.objRefComp.ObjText = "...";
			this.objRefComp.Size = new System.Drawing.Size(219, 22);
			this.objRefComp.TabIndex = 112;
			this.objRefComp.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.objRefComp_EventRefClick);
			this.objRefComp.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.objRefComp_EventDelClick);
			// 
			// lblPeriod
			// 
			this.lblPeriod.AutoSize = true;
			this.lblPeriod.Location = new System.Drawing.Point(19, 32);
			this.lblPeriod.Name = "lblPeriod";
			this.lblPeriod.Size = new System.Drawing.Size(48, 13);
			this.lblPeriod.TabIndex = 121;
			this.lblPeriod.Text = "Период:";
			// 
			// objRefPeriod
			// 
			this.objRefPeriod.EmptyText = "...";
			this.objRefPeriod.Location = new System.Drawing.Point(109, 28);
			this.objRefPeriod.MaximumSize = new System.Drawing.Size(320, 22);
			this.objRefPeriod.MinimumSize = new System.Drawing.Size(100, 22);
			this.objRefPeriod.Name = "objRefPeriod";
			this.objRefPeriod.Obj = null;
			this.objRefPeriod.ObjText = "...";
			this.objRefPeriod.Size = new System.Drawing.Size(219, 22);
			this.objRefPeriod.TabIndex = 0;
			this.objRefPeriod.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.objRefPeriod_EventRefClick);
			this.objRefPeriod.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.objRefPeriod_EventDelClick);
			// 
			// FormLogFind
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(364, 260);
			this.Controls.Add(this.gbCriteria);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLogFind";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Фильтр выборки";
			this.Load += new System.EventHandler(this.FormLogFind_Load);
			this.gbCriteria.ResumeLayout(false);
			this.gbCriteria.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Only keeps references here; the controls are filled in FormLogFind_Load. The objFilter
		/// instance is mutated in place on Apply, so the caller sees the new criteria through its
		/// own reference.
		/// </summary>
		public FormLogFind(ClassDB objDB, ClassConfig objConfig, ClassFilterRec objFilter)
		{
			InitializeComponent();

			// Локализация
			this.Text = ClassLoc.Str("SearchCriteria");
			gbCriteria.Text = ClassLoc.St("Критерии поиска|Search criteria");
			lblPeriod.Text = ClassLoc.St("Период|Period") + ":";
			lblEvent.Text = ClassLoc.St("Операция|Event") + ":";
			lblDoc.Text = ClassLoc.St("Документ|Invoice") + ":";
			lblComp.Text = ClassLoc.St("Компонент|Component") + ":";
			objRefComp.EmptyText = "<" + ClassLoc.Str("AllComponents") + ">";
			lblStore.Text = ClassLoc.St("Секция|Storage") + ":";
			objRefStore.EmptyText = "<" + ClassLoc.St("Все|All") + ">";
			lblUser.Text = ClassLoc.St("Пользователь|User") + ":";
			objRefUser.EmptyText = "<" + ClassLoc.St("Все|All") + ">";
			btnSave.Text = ClassLoc.Str("FormFilter_OK");
			
			DB = objDB;
			Config = objConfig;
			Filter = objFilter;	
		}

		/// <summary>
		/// Loads the working state from Filter. Empty pickers keep their localized EmptyText, and
		/// the period picker uses its own "all time" text, which is set first so the else branch
		/// can copy it.
		/// </summary>
		private void FormLogFind_Load(object sender, System.EventArgs e)
		{			
			// Период выборки по дате
			objRefPeriod.EmptyText = ClassLoc.St("за все время|all time");
			if(Filter.IsPeriod)
			{
				objRefPeriod.ObjText = Filter.DTBegin.ToShortDateString() + " - " + Filter.DTEnd.ToShortDateString();
			}
			else
			{
				objRefPeriod.ObjText = objRefPeriod.EmptyText;
				objRefPeriod.EnabledDel = false;
			}
			// Операции
			comboEvent.Items.Add(ClassLoc.St("Все|All"));
			comboEvent.Items.Add(ClassLoc.St("Приход|Receipt"));
			comboEvent.Items.Add(ClassLoc.St("Расход|Issue"));
			comboEvent.Items.Add(ClassLoc.St("Возврат|Restock"));
			// Filter.Event is used directly as an index, so it must stay within the four items
			// added above (0 = all). Any other value makes the SelectedIndex setter throw.
			comboEvent.SelectedIndex = Filter.Event;
            comboDoc.Items.Add(ClassLoc.St("Все|All"));
            comboDoc.Items.Add(ClassLoc.St("По накладной|With Invoice"));
            comboDoc.Items.Add(ClassLoc.St("Без накладной|Without Invoice"));
			// The index is the EnumDoc value cast to int, so the item order (all, with invoice,
			// without invoice) must match the enum's numeric order.
			comboDoc.SelectedIndex = (int)Filter.DocFlag;
			// Компонент
			IsPeriod = Filter.IsPeriod;
			DTBegin = Filter.DTBegin;
			DTEnd = Filter.DTEnd;
			// An ID of 0 means no restriction. Otherwise a bare object is rebuilt holding only the
			// ID and name kept in the filter, which is all btnSave_Click reads back.
			if(Filter.CompID != 0)
			{
				Comp = new ClassComponent();
				Comp.ID = Filter.CompID;
				Comp.Name = Filter.CompName;
				objRefComp.ObjText = Comp.Name;
			}
			else
			{
				Comp = null;
			}
			// Секция
			if(Filter.StoreID != 0)
			{
				Store = new ClassStore();
				Store.ID = Filter.StoreID;
				Store.Name = Filter.StoreName;
				objRefStore.ObjText = Store.Name;
			}
			else
			{
				Store = null;
			}
			// Пользователь
			if(Filter.UserID != 0)
			{
				User = new ClassUser();
				User.ID = Filter.UserID;
				User.Name = Filter.UserName;
				objRefUser.ObjText = User.Name;
			}
			else
			{
				User = null;
			}
		}

		/// <summary>
		/// The dialog opens on the current working dates even when no period is active. Cancel
		/// leaves everything as it was.
		/// </summary>
		private void objRefPeriod_EventRefClick()
		{
			using (DialogPeriod formPer = new DialogPeriod(DTBegin, DTEnd))
			{
				DialogResult result = formPer.ShowDialog(this);
				if(result == DialogResult.OK)
				{
					IsPeriod = true;
					DTBegin = formPer.DateBegin;
					DTEnd = formPer.DateEnd;
					objRefPeriod.ObjText = DTBegin.ToShortDateString() + " - " + DTEnd.ToShortDateString();
					objRefPeriod.EnabledDel = true;
				}
			}
		}

		/// <summary>
		/// Only clears the flag. The dates stay, and btnSave_Click stores IsPeriod = false, which
		/// drops the date restriction.
		/// </summary>
		private void objRefPeriod_EventDelClick()
		{
			IsPeriod = false;
			objRefPeriod.EnabledDel = false;
		}

		private void objRefComp_EventRefClick()
		{
			using (FormComponents form = new FormComponents(DB, Config))
			{
				DialogResult result = form.ShowDialog(this);
				if(result == DialogResult.OK)
				{
					// Only ID and Name of the chosen component are later copied into the filter.
					Comp = form.SelectedComponent;
					objRefComp.ObjText = Comp.Name;
				}
			}
		}

		/// <summary>
		/// With Comp null, btnSave_Click writes CompID 0, meaning all components; the same holds
		/// for Store and User below.
		/// </summary>
		private void objRefComp_EventDelClick()
		{
			Comp = null;
		}

		private void objRefStore_EventRefClick()
		{
			using (FormStore form = new FormStore(DB))
			{
				DialogResult result = form.ShowDialog(this);
				if(result == DialogResult.OK)
				{
					Store = form.SelectedStore;
					objRefStore.ObjText = Store.Name;
				}
			}
		}

		private void objRefStore_EventDelClick()
		{
			Store = null;
		}

		private void objRefUser_EventRefClick()
		{
			using (FormUsers form = new FormUsers(DB))
			{
				DialogResult result = form.ShowDialog(this);
				if(result == DialogResult.OK)
				{
					User = form.SelectedUser;
					objRefUser.ObjText = User.Name;
				}
			}
		}

		private void objRefUser_EventDelClick()
		{
			User = null;
		}

		/// <summary>
		/// Commits all working state into the shared Filter, then closes with OK so a modal caller
		/// can reapply the selection.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			Filter.IsPeriod = IsPeriod;
			Filter.DTBegin = DTBegin;
			Filter.DTEnd = DTEnd;
			Filter.Event = comboEvent.SelectedIndex;
			// This relies on the same item-to-enum order used when loading. For example, index 2
			// becomes the third EnumDoc value.
			Filter.DocFlag = (ClassFilterRec.EnumDoc)comboDoc.SelectedIndex;
			if(Comp != null)
			{
				Filter.CompID = Comp.ID;
				Filter.CompName = Comp.Name;
			}
			else
			{
				Filter.CompID = 0;
				Filter.CompName = "";
			}
			if(Store != null)
			{
				Filter.StoreID = Store.ID;
				Filter.StoreName = Store.Name;
			}
			else
			{
				Filter.StoreID = 0;
				Filter.StoreName = "";
			}
			if(User != null)
			{
				Filter.UserID = User.ID;
				Filter.UserName = User.Name;
			}
			else
			{
				Filter.UserID = 0;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
