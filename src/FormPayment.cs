/*
 * Edits one planned payment in a modal dialog. The constructor copies the fields of the given
 * ClassPayment into the controls. btnOK_Click copies them back into that same object and closes
 * with DialogResult.OK, so a cancelled dialog leaves the object untouched.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Плановый платеж: статья расходов (из уже заведенных или новая), наименование, периодичность,
	/// дата, сумма, валюта. Поля пишутся только по "Сохранить"; записывает в БД вызывающий.
	/// </summary>
	public class FormPayment : Form
	{
		/// <summary>
		/// The caller's object, changed in place when the user saves.
		/// </summary>
		private ClassPayment Payment;

		private Label lblCostItem;
		private ComboBox cbCostItem;
		private Label lblName;
		private TextBox txtName;
		private Label lblPeriod;
		private ComboBox cbPeriod;
		private Label lblData;
		private DateTimePicker dtData;
		private Label lblSumma;
		private NumericUpDown numSumma;
		private Label lblCurr;
		private ComboBox cbCurr;
		internal Button btnOK;

		public FormPayment(ClassPayment objPayment, string[] costItems)
		{
			InitializeComponent();
			Payment = objPayment;
			Text = ClassLoc.St("Платеж|Payment");
			lblCostItem.Text = ClassLoc.St("Статья расходов|Cost Item") + ":";
			lblName.Text = ClassLoc.St("Наименование платежа|Payment") + ":";
			lblPeriod.Text = ClassLoc.St("Периодичность|Period") + ":";
			lblData.Text = ClassLoc.Str("Date") + ":";
			lblSumma.Text = ClassLoc.St("Сумма|Amount") + ":";
			lblCurr.Text = ClassLoc.St("Валюта|Currency") + ":";
			btnOK.Text = ClassLoc.Str("Save");

			cbCostItem.Items.AddRange(costItems);
			cbCostItem.Text = Payment.CostItem;
			txtName.Text = Payment.Name;
			for (int i = 1; i <= ClassPaymentPeriod.GetCount(); i++) cbPeriod.Items.Add(ClassPaymentPeriod.GetName(i));
			// Period IDs are 1-based and listed in order from 1, so the index is ID minus 1. An ID
			// of 3 selects index 2, and an unset ID of 0 falls back to the first period.
			cbPeriod.SelectedIndex = Payment.Period.ID > 0 ? Payment.Period.ID - 1 : 0;
			dtData.Value = Payment.Data;
			numSumma.Value = (decimal)Payment.Summa;
			// Items are added in the order of DBase.Currencies, so a combo index is also an index
			// into that list, which btnOK_Click relies on. If no ID matches, nothing is selected.
			foreach (ClassCurrency cur in FormMain.DBase.Currencies)
			{
				cbCurr.Items.Add(cur.Symbol);
				if (cur.ID == Payment.Curr.ID) cbCurr.SelectedIndex = cbCurr.Items.Count - 1;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Payment.CostItem = cbCostItem.Text.Trim();
			Payment.Name = txtName.Text.Trim();
			Payment.Period.ID = cbPeriod.SelectedIndex + 1;
			// Date drops the time of day, so only the calendar day is stored.
			Payment.Data = dtData.Value.Date;
			Payment.Summa = (float)numSumma.Value;
			// Список платежей читает символ валюты без проверки: валюта нужна всегда
			if (cbCurr.SelectedIndex >= 0)
			{
				Payment.Curr.ID = FormMain.DBase.Currencies[cbCurr.SelectedIndex].ID;
				Payment.Curr.Symbol = FormMain.DBase.Currencies[cbCurr.SelectedIndex].Symbol;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.lblCostItem = new System.Windows.Forms.Label();
			this.cbCostItem = new System.Windows.Forms.ComboBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblPeriod = new System.Windows.Forms.Label();
			this.cbPeriod = new System.Windows.Forms.ComboBox();
			this.lblData = new System.Windows.Forms.Label();
			this.dtData = new System.Windows.Forms.DateTimePicker();
			this.lblSumma = new System.Windows.Forms.Label();
			this.numSumma = new System.Windows.Forms.NumericUpDown();
			this.lblCurr = new System.Windows.Forms.Label();
			this.cbCurr = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numSumma)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCostItem
			// 
			this.lblCostItem.AutoSize = true;
			this.lblCostItem.Location = new System.Drawing.Point(12, 15);
			this.lblCostItem.Name = "lblCostItem";
			this.lblCostItem.Text = "Статья расходов:";
			// 
			// cbCostItem
			// 
			this.cbCostItem.Location = new System.Drawing.Point(155, 12);
			this.cbCostItem.MaxLength = 255;
			this.cbCostItem.Name = "cbCostItem";
			this.cbCostItem.Size = new System.Drawing.Size(220, 21);
			this.cbCostItem.TabIndex = 0;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 42);
			this.lblName.Name = "lblName";
			this.lblName.Text = "Наименование платежа:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(155, 39);
			this.txtName.MaxLength = 255;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(220, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblPeriod
			// 
			this.lblPeriod.AutoSize = true;
			this.lblPeriod.Location = new System.Drawing.Point(12, 69);
			this.lblPeriod.Name = "lblPeriod";
			this.lblPeriod.Text = "Периодичность:";
			// 
			// cbPeriod
			// 
			this.cbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPeriod.Location = new System.Drawing.Point(155, 66);
			this.cbPeriod.Name = "cbPeriod";
			this.cbPeriod.Size = new System.Drawing.Size(120, 21);
			this.cbPeriod.TabIndex = 2;
			// 
			// lblData
			// 
			this.lblData.AutoSize = true;
			this.lblData.Location = new System.Drawing.Point(12, 96);
			this.lblData.Name = "lblData";
			this.lblData.Text = "Дата:";
			// 
			// dtData
			// 
			this.dtData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtData.Location = new System.Drawing.Point(155, 93);
			this.dtData.Name = "dtData";
			this.dtData.Size = new System.Drawing.Size(120, 20);
			this.dtData.TabIndex = 3;
			// 
			// lblSumma
			// 
			this.lblSumma.AutoSize = true;
			this.lblSumma.Location = new System.Drawing.Point(12, 123);
			this.lblSumma.Name = "lblSumma";
			this.lblSumma.Text = "Сумма:";
			// 
			// numSumma
			// 
			this.numSumma.DecimalPlaces = 2;
			this.numSumma.Location = new System.Drawing.Point(155, 120);
			this.numSumma.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numSumma.Name = "numSumma";
			this.numSumma.Size = new System.Drawing.Size(120, 20);
			this.numSumma.TabIndex = 4;
			// 
			// lblCurr
			// 
			this.lblCurr.AutoSize = true;
			this.lblCurr.Location = new System.Drawing.Point(12, 150);
			this.lblCurr.Name = "lblCurr";
			this.lblCurr.Text = "Валюта:";
			// 
			// cbCurr
			// 
			this.cbCurr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCurr.Location = new System.Drawing.Point(155, 147);
			this.cbCurr.Name = "cbCurr";
			this.cbCurr.Size = new System.Drawing.Size(80, 21);
			this.cbCurr.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(277, 180);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(98, 30);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "Сохранить";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FormPayment
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(389, 222);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblCostItem, this.cbCostItem, this.lblName, this.txtName, this.lblPeriod, this.cbPeriod,
			this.lblData, this.dtData, this.lblSumma, this.numSumma, this.lblCurr, this.cbCurr, this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPayment";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Платеж";
			((System.ComponentModel.ISupportInitialize)(this.numSumma)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
