/*
 * Edits one ClassPayOrder in a fixed-size dialog. The constructor copies the object's date,
 * number, amount and note into the controls, and btnOK_Click writes them back and closes with
 * DialogResult.OK. Closing the dialog any other way leaves the object unchanged.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Платежное поручение: дата, номер, сумма, примечание. Поля пишутся только по "Сохранить";
	/// записывает в БД вызывающий (PayOrderAdd/PayOrderEdit).
	/// </summary>
	public class FormPayOrder : Form
	{
		private ClassPayOrder PayOrder;

		private Label lblData;
		private DateTimePicker dtData;
		private Label lblNumber;
		private TextBox txtNumber;
		private Label lblAmount;
		private NumericUpDown numAmount;
		private Label lblNote;
		private TextBox txtNote;
		internal Button btnOK;

		public FormPayOrder(ClassPayOrder objPayOrder)
		{
			InitializeComponent();
			PayOrder = objPayOrder;
			Text = ClassLoc.St("Платежное поручение|Payment Order");
			lblData.Text = ClassLoc.Str("Date") + ":";
			lblNumber.Text = ClassLoc.St("Номер|Number") + ":";
			lblAmount.Text = ClassLoc.St("Сумма|Amount") + ":";
			lblNote.Text = ClassLoc.Str("Note") + ":";
			btnOK.Text = ClassLoc.Str("Save");
			dtData.Value = PayOrder.Data;
			txtNumber.Text = PayOrder.Number;
			// The float amount is placed in a NumericUpDown with two decimal places and the
			// default Minimum of 0, and the Value setter throws if the value falls outside
			// Minimum..Maximum.
			numAmount.Value = (decimal)PayOrder.Amount;
			txtNote.Text = PayOrder.Note;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// .Date drops the time of day, so only the calendar day is kept; the number is trimmed
			// and may end up empty.
			PayOrder.Data = dtData.Value.Date;
			PayOrder.Number = txtNumber.Text.Trim();
			PayOrder.Amount = (float)numAmount.Value;
			PayOrder.Note = txtNote.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.lblData = new System.Windows.Forms.Label();
			this.dtData = new System.Windows.Forms.DateTimePicker();
			this.lblNumber = new System.Windows.Forms.Label();
			this.txtNumber = new System.Windows.Forms.TextBox();
			this.lblAmount = new System.Windows.Forms.Label();
			this.numAmount = new System.Windows.Forms.NumericUpDown();
			this.lblNote = new System.Windows.Forms.Label();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numAmount)).BeginInit();
			this.SuspendLayout();
			// 
			// lblData
			// 
			this.lblData.AutoSize = true;
			this.lblData.Location = new System.Drawing.Point(12, 15);
			this.lblData.Name = "lblData";
			this.lblData.Text = "Дата:";
			// 
			// dtData
			// 
			this.dtData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtData.Location = new System.Drawing.Point(110, 12);
			this.dtData.Name = "dtData";
			this.dtData.Size = new System.Drawing.Size(100, 20);
			this.dtData.TabIndex = 0;
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.Location = new System.Drawing.Point(12, 42);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Text = "Номер:";
			// 
			// txtNumber
			// 
			this.txtNumber.Location = new System.Drawing.Point(110, 39);
			this.txtNumber.MaxLength = 20;
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new System.Drawing.Size(100, 20);
			this.txtNumber.TabIndex = 1;
			// 
			// lblAmount
			// 
			this.lblAmount.AutoSize = true;
			this.lblAmount.Location = new System.Drawing.Point(12, 69);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Text = "Сумма:";
			// 
			// numAmount
			// 
			this.numAmount.DecimalPlaces = 2;
			this.numAmount.Location = new System.Drawing.Point(110, 66);
			this.numAmount.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numAmount.Name = "numAmount";
			this.numAmount.Size = new System.Drawing.Size(120, 20);
			this.numAmount.TabIndex = 2;
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(12, 96);
			this.lblNote.Name = "lblNote";
			this.lblNote.Text = "Примечание:";
			// 
			// txtNote
			// 
			this.txtNote.Location = new System.Drawing.Point(110, 93);
			this.txtNote.MaxLength = 255;
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(220, 20);
			this.txtNote.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(232, 126);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(98, 30);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "Сохранить";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FormPayOrder
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(344, 168);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblData, this.dtData, this.lblNumber, this.txtNumber, this.lblAmount, this.numAmount,
			this.lblNote, this.txtNote, this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPayOrder";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Платежное поручение";
			((System.ComponentModel.ISupportInitialize)(this.numAmount)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
