/*
 * Edits the header of one supplier order. The constructor localizes the captions and takes the
 * given order, or a new ClassOrder when it is null. Load copies the order's fields into the
 * controls. The provider chosen in the picker dialog is kept in Provider until Save. Save refuses
 * to close without a provider, then writes every control back into _Order and returns OK, so the
 * caller reads the edited Order only after an OK result.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Заголовок заказа поставщику. Без заказа (null) - новый заказ. Поля пишутся в Order только
	/// по "Сохранить"; записывает в БД вызывающий (OrderAdd/OrderEdit).
	/// </summary>
	public class FormOrder : Form
	{
		/// <summary>
		/// Never null once the constructor has run; on Save the same instance the caller passed in
		/// is changed in place.
		/// </summary>
		private ClassOrder _Order;
		public ClassOrder Order { get { return _Order; } }
		// Выбранный поставщик, до сохранения
		private ClassProvider Provider;

		private Label lblData;
		private DateTimePicker dtData;
		private Label lblNum;
		private TextBox txtNum;
		private Label lblProvider;
		private AGComp.ControlRef refProvider;
		private Label lblState;
		private ComboBox cbState;
		private Label lblDataD;
		private DateTimePicker dtDataD;
		private Label lblInvoiceNum;
		private TextBox txtInvoiceNum;
		private Label lblInvoiceFile;
		private TextBox txtInvoiceFile;
		private Button btnFile;
		private Label lblCurr;
		private ComboBox cbCurr;
		private Label lblNote;
		private TextBox txtNote;
		internal Button btnOK;

		public FormOrder(ClassOrder objOrder)
		{
			InitializeComponent();
			Text = ClassLoc.St("Заказ поставщику|Order to Vendor");
			lblData.Text = ClassLoc.St("Дата заказа|Order Date") + ":";
			lblNum.Text = ClassLoc.St("Номер заказа|Order Number") + ":";
			lblProvider.Text = ClassLoc.St("Поставщик|Distributor") + ":";
			lblState.Text = ClassLoc.St("Состояние заказа|Order State") + ":";
			lblDataD.Text = ClassLoc.St("Дата поставки|Delivery Date") + ":";
			lblInvoiceNum.Text = ClassLoc.St("Счет|Invoice") + ":";
			lblInvoiceFile.Text = ClassLoc.St("Файл счета|Invoice File") + ":";
			lblCurr.Text = ClassLoc.St("Валюта|Currency") + ":";
			lblNote.Text = ClassLoc.St("Примечание|Note") + ":";
			btnOK.Text = ClassLoc.Str("Save");
			refProvider.EmptyText = ClassLoc.St("не выбран|none");
			refProvider.EnabledDel = false;

			// Load and Save dereference _Order.Provider and _Order.Curr, so the order passed in,
			// or a new ClassOrder, must have both set.
			_Order = objOrder ?? new ClassOrder();
			ClassUI.AdjustForm(this);
		}

		private void FormOrder_Load(object sender, EventArgs e)
		{
			dtData.Value = _Order.Data;
			txtNum.Text = _Order.Num;
			// ID 0 counts as no provider; Provider then stays null, and Save refuses until one is
			// picked.
			if (_Order.Provider.ID != 0)
			{
				Provider = _Order.Provider;
				refProvider.ObjText = Provider.Name;
			}
			else refProvider.ObjText = refProvider.EmptyText;
			// States are numbered from 1 and combo items from 0, so state 3 selects index 2; state
			// 0 or below, as on a new order, selects the first item. Save adds 1 back.
			for (int i = 1; i <= ClassOrder.GetStatesCount(); i++) cbState.Items.Add(ClassOrder.GetStateName(i));
			cbState.SelectedIndex = _Order.State > 0 ? _Order.State - 1 : 0;
			dtDataD.Value = _Order.DataD;
			txtInvoiceNum.Text = _Order.InvoiceNum;
			txtInvoiceFile.Text = _Order.InvoiceFile;
			// Валюты БД; новый заказ - в основной валюте
			int currID = _Order.Curr.ID != 0 ? _Order.Curr.ID : FormMain.DBase.BaseCurrency.ID;
			// Combo items are added in the order of DBase.Currencies, which lets Save index that
			// list by SelectedIndex. If no currency has currID, nothing is selected and the index
			// stays -1.
			foreach (ClassCurrency cur in FormMain.DBase.Currencies)
			{
				cbCurr.Items.Add(cur.Symbol);
				if (cur.ID == currID) cbCurr.SelectedIndex = cbCurr.Items.Count - 1;
			}
			txtNote.Text = _Order.Note;
		}

		/// <summary>
		/// Cancelling or returning no selection keeps the previous provider and caption.
		/// </summary>
		private void refProvider_EventRefClick()
		{
			FormProvider f = new FormProvider(FormMain.DBase);
			if (f.ShowDialog(this) == DialogResult.OK && f.SelectedProvider != null)
			{
				Provider = f.SelectedProvider;
				refProvider.ObjText = Provider.Name;
			}
		}

		private void btnFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = ClassLoc.St("Файл счета|Invoice File");
			// Only the chosen path is stored as text; the file itself is not opened here.
			if (dlg.ShowDialog(this) == DialogResult.OK) txtInvoiceFile.Text = dlg.FileName;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Список заказов читает имя поставщика без проверки на пустое: без поставщика не сохранять
			if (Provider == null)
			{
				MessageBox.Show(ClassLoc.St("Выберите поставщика|Select a distributor"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Date drops the time part, so only the calendar day is stored.
			_Order.Data = dtData.Value.Date;
			_Order.Num = txtNum.Text.Trim();
			// ID and Name are copied into the existing _Order.Provider object; the reference
			// itself is not replaced.
			_Order.Provider.ID = Provider.ID;
			_Order.Provider.Name = Provider.Name;
			_Order.State = cbState.SelectedIndex + 1;
			_Order.DataD = dtDataD.Value.Date;
			_Order.InvoiceNum = txtInvoiceNum.Text.Trim();
			_Order.InvoiceFile = txtInvoiceFile.Text.Trim();
			// The index is -1 when Load matched no currency; the order's currency then stays as it
			// was.
			if (cbCurr.SelectedIndex >= 0)
			{
				_Order.Curr.ID = FormMain.DBase.Currencies[cbCurr.SelectedIndex].ID;
				_Order.Curr.Symbol = FormMain.DBase.Currencies[cbCurr.SelectedIndex].Symbol;
			}
			_Order.Note = txtNote.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Designer layout. txtNum and txtInvoiceNum are capped at 50 characters, the invoice file
		/// and note at 255; Load, the picker, the file button and Save are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblData = new System.Windows.Forms.Label();
			this.dtData = new System.Windows.Forms.DateTimePicker();
			this.lblNum = new System.Windows.Forms.Label();
			this.txtNum = new System.Windows.Forms.TextBox();
			this.lblProvider = new System.Windows.Forms.Label();
			this.refProvider = new AGComp.ControlRef();
			this.lblState = new System.Windows.Forms.Label();
			this.cbState = new System.Windows.Forms.ComboBox();
			this.lblDataD = new System.Windows.Forms.Label();
			this.dtDataD = new System.Windows.Forms.DateTimePicker();
			this.lblInvoiceNum = new System.Windows.Forms.Label();
			this.txtInvoiceNum = new System.Windows.Forms.TextBox();
			this.lblInvoiceFile = new System.Windows.Forms.Label();
			this.txtInvoiceFile = new System.Windows.Forms.TextBox();
			this.btnFile = new System.Windows.Forms.Button();
			this.lblCurr = new System.Windows.Forms.Label();
			this.cbCurr = new System.Windows.Forms.ComboBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblData
			// 
			this.lblData.AutoSize = true;
			this.lblData.Location = new System.Drawing.Point(12, 15);
			this.lblData.Name = "lblData";
			this.lblData.Text = "Дата заказа:";
			// 
			// dtData
			// 
			this.dtData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtData.Location = new System.Drawing.Point(130, 12);
			this.dtData.Name = "dtData";
			this.dtData.Size = new System.Drawing.Size(100, 20);
			this.dtData.TabIndex = 0;
			// 
			// lblNum
			// 
			this.lblNum.AutoSize = true;
			this.lblNum.Location = new System.Drawing.Point(12, 42);
			this.lblNum.Name = "lblNum";
			this.lblNum.Text = "Номер заказа:";
			// 
			// txtNum
			// 
			this.txtNum.Location = new System.Drawing.Point(130, 39);
			this.txtNum.MaxLength = 50;
			this.txtNum.Name = "txtNum";
			this.txtNum.Size = new System.Drawing.Size(100, 20);
			this.txtNum.TabIndex = 1;
			// 
			// lblProvider
			// 
			this.lblProvider.AutoSize = true;
			this.lblProvider.Location = new System.Drawing.Point(12, 69);
			this.lblProvider.Name = "lblProvider";
			this.lblProvider.Text = "Поставщик:";
			// 
			// refProvider
			// 
			this.refProvider.Location = new System.Drawing.Point(130, 66);
			this.refProvider.Name = "refProvider";
			this.refProvider.Size = new System.Drawing.Size(250, 22);
			this.refProvider.TabIndex = 2;
			this.refProvider.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.refProvider_EventRefClick);
			// 
			// lblState
			// 
			this.lblState.AutoSize = true;
			this.lblState.Location = new System.Drawing.Point(12, 96);
			this.lblState.Name = "lblState";
			this.lblState.Text = "Состояние заказа:";
			// 
			// cbState
			// 
			this.cbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbState.Location = new System.Drawing.Point(130, 93);
			this.cbState.Name = "cbState";
			this.cbState.Size = new System.Drawing.Size(120, 21);
			this.cbState.TabIndex = 3;
			// 
			// lblDataD
			// 
			this.lblDataD.AutoSize = true;
			this.lblDataD.Location = new System.Drawing.Point(12, 123);
			this.lblDataD.Name = "lblDataD";
			this.lblDataD.Text = "Дата поставки:";
			// 
			// dtDataD
			// 
			this.dtDataD.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtDataD.Location = new System.Drawing.Point(130, 120);
			this.dtDataD.Name = "dtDataD";
			this.dtDataD.Size = new System.Drawing.Size(100, 20);
			this.dtDataD.TabIndex = 4;
			// 
			// lblInvoiceNum
			// 
			this.lblInvoiceNum.AutoSize = true;
			this.lblInvoiceNum.Location = new System.Drawing.Point(12, 150);
			this.lblInvoiceNum.Name = "lblInvoiceNum";
			this.lblInvoiceNum.Text = "Счет:";
			// 
			// txtInvoiceNum
			// 
			this.txtInvoiceNum.Location = new System.Drawing.Point(130, 147);
			this.txtInvoiceNum.MaxLength = 50;
			this.txtInvoiceNum.Name = "txtInvoiceNum";
			this.txtInvoiceNum.Size = new System.Drawing.Size(100, 20);
			this.txtInvoiceNum.TabIndex = 5;
			// 
			// lblInvoiceFile
			// 
			this.lblInvoiceFile.AutoSize = true;
			this.lblInvoiceFile.Location = new System.Drawing.Point(12, 177);
			this.lblInvoiceFile.Name = "lblInvoiceFile";
			this.lblInvoiceFile.Text = "Файл счета:";
			// 
			// txtInvoiceFile
			// 
			this.txtInvoiceFile.Location = new System.Drawing.Point(130, 174);
			this.txtInvoiceFile.MaxLength = 255;
			this.txtInvoiceFile.Name = "txtInvoiceFile";
			this.txtInvoiceFile.Size = new System.Drawing.Size(220, 20);
			this.txtInvoiceFile.TabIndex = 6;
			// 
			// btnFile
			// 
			this.btnFile.Location = new System.Drawing.Point(354, 173);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new System.Drawing.Size(26, 22);
			this.btnFile.TabIndex = 7;
			this.btnFile.Text = "...";
			this.btnFile.UseVisualStyleBackColor = true;
			this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
			// 
			// lblCurr
			// 
			this.lblCurr.AutoSize = true;
			this.lblCurr.Location = new System.Drawing.Point(12, 204);
			this.lblCurr.Name = "lblCurr";
			this.lblCurr.Text = "Валюта:";
			// 
			// cbCurr
			// 
			this.cbCurr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCurr.Location = new System.Drawing.Point(130, 201);
			this.cbCurr.Name = "cbCurr";
			this.cbCurr.Size = new System.Drawing.Size(100, 21);
			this.cbCurr.TabIndex = 8;
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(12, 231);
			this.lblNote.Name = "lblNote";
			this.lblNote.Text = "Примечание:";
			// 
			// txtNote
			// 
			this.txtNote.Location = new System.Drawing.Point(130, 228);
			this.txtNote.MaxLength = 255;
			this.txtNote.Multiline = true;
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(250, 46);
			this.txtNote.TabIndex = 9;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(282, 286);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(98, 30);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "Сохранить";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FormOrder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(394, 328);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblData, this.dtData, this.lblNum, this.txtNum, this.lblProvider, this.refProvider,
			this.lblState, this.cbState, this.lblDataD, this.dtDataD, this.lblInvoiceNum, this.txtInvoiceNum,
			this.lblInvoiceFile, this.txtInvoiceFile, this.btnFile, this.lblCurr, this.cbCurr,
			this.lblNote, this.txtNote, this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOrder";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Заказ поставщику";
			this.Load += new System.EventHandler(this.FormOrder_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
