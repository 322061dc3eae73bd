/*
 * Edits one ClassReserve object that the caller passes in and later saves. The Load handler copies
 * its fields into the controls. The order reference picks a kit through FormKits and holds it in a
 * private field until the user saves. Only the save button copies the controls back to the object
 * and returns OK. A cancelled dialog leaves the object exactly as it was passed in.
 */
using System;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Заголовок резерва: номер, дата, срок, производственный заказ (FormKits), состояние, примечание.
	/// Поля пишутся в Reserve только по "Сохранить"; записывает в БД вызывающий (ReserveAdd/ReserveEdit).
	/// </summary>
	public class FormReserve : Form
	{
		private ClassReserve _Reserve;
		public ClassReserve Reserve { get { return _Reserve; } }
		// Выбранный заказ, до сохранения
		private ClassKit Order;

		private Label lblNum;
		private TextBox txtNum;
		private Label lblData;
		private DateTimePicker dtData;
		private Label lblDataEnd;
		private DateTimePicker dtDataEnd;
		private Label lblOrder;
		private AGComp.ControlRef refOrder;
		private Label lblState;
		private ComboBox cbState;
		private Label lblNote;
		private TextBox txtNote;
		internal Button btnOK;

		public FormReserve(ClassReserve objReserve)
		{
			InitializeComponent();
			Text = ClassLoc.St("Резерв|Reserve");
			lblNum.Text = ClassLoc.Str("Number");
			lblData.Text = ClassLoc.Str("Date") + ":";
			lblDataEnd.Text = ClassLoc.Str("EndDate");
			lblOrder.Text = ClassLoc.St("Производственный заказ|Production Order") + ":";
			lblState.Text = ClassLoc.St("Состояние|State") + ":";
			lblNote.Text = ClassLoc.Str("Note") + ":";
			btnOK.Text = ClassLoc.Str("Save");
			refOrder.EmptyText = ClassLoc.St("не выбран|none");
			_Reserve = objReserve;
			ClassUI.AdjustForm(this);
		}

		private void FormReserve_Load(object sender, EventArgs e)
		{
			txtNum.Text = _Reserve.Num;
			dtData.Value = _Reserve.Data;
			dtDataEnd.Value = _Reserve.DataEnd;
			Order = _Reserve.Order;
			refOrder.ObjText = _Reserve.OrderName;
			// The list is filled with states 1 through GetStatesCount, so list index i stands for
			// state i + 1, and btnOK_Click relies on that mapping.
			for (int i = 1; i <= ClassReserve.GetStatesCount(); i++) cbState.Items.Add(ClassReserve.GetStateName(i));
			// A State of 0 or less selects the first item, so saving without touching the list
			// stores state 1.
			cbState.SelectedIndex = _Reserve.State > 0 ? _Reserve.State - 1 : 0;
			txtNote.Text = _Reserve.Note;
		}

		private void refOrder_EventRefClick()
		{
			FormKits f = new FormKits(FormMain.DBase, FormMain.Conf);
			if (f.ShowDialog(this) == DialogResult.OK && f.SelectedKit != null)
			{
				Order = f.SelectedKit;
				refOrder.ObjText = Order.Name;
			}
		}

		private void refOrder_EventDelClick()
		{
			// Clearing stores an empty ClassKit rather than null, so Reserve.Order is never left
			// null by this dialog.
			Order = new ClassKit();
			refOrder.ObjText = "";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Everything is written to the passed-in object only here, in one step. A dialog
			// closed without saving changes nothing.
			_Reserve.Num = txtNum.Text.Trim();
			// .Date drops the time of day, so only whole dates are stored.
			_Reserve.Data = dtData.Value.Date;
			_Reserve.DataEnd = dtDataEnd.Value.Date;
			_Reserve.Order = Order;
			_Reserve.State = cbState.SelectedIndex + 1;
			_Reserve.Note = txtNote.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.lblNum = new System.Windows.Forms.Label();
			this.txtNum = new System.Windows.Forms.TextBox();
			this.lblData = new System.Windows.Forms.Label();
			this.dtData = new System.Windows.Forms.DateTimePicker();
			this.lblDataEnd = new System.Windows.Forms.Label();
			this.dtDataEnd = new System.Windows.Forms.DateTimePicker();
			this.lblOrder = new System.Windows.Forms.Label();
			this.refOrder = new AGComp.ControlRef();
			this.lblState = new System.Windows.Forms.Label();
			this.cbState = new System.Windows.Forms.ComboBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblNum
			// 
			this.lblNum.AutoSize = true;
			this.lblNum.Location = new System.Drawing.Point(12, 15);
			this.lblNum.Name = "lblNum";
			this.lblNum.Text = "Номер:";
			// 
			// txtNum
			// 
			this.txtNum.Location = new System.Drawing.Point(150, 12);
			this.txtNum.MaxLength = 10;
			this.txtNum.Name = "txtNum";
			this.txtNum.Size = new System.Drawing.Size(100, 20);
			this.txtNum.TabIndex = 0;
			// 
			// lblData
			// 
			this.lblData.AutoSize = true;
			this.lblData.Location = new System.Drawing.Point(12, 42);
			this.lblData.Name = "lblData";
			this.lblData.Text = "Дата:";
			// 
			// dtData
			// 
			this.dtData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtData.Location = new System.Drawing.Point(150, 39);
			this.dtData.Name = "dtData";
			this.dtData.Size = new System.Drawing.Size(100, 20);
			this.dtData.TabIndex = 1;
			// 
			// lblDataEnd
			// 
			this.lblDataEnd.AutoSize = true;
			this.lblDataEnd.Location = new System.Drawing.Point(12, 69);
			this.lblDataEnd.Name = "lblDataEnd";
			this.lblDataEnd.Text = "Дата окончания:";
			// 
			// dtDataEnd
			// 
			this.dtDataEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtDataEnd.Location = new System.Drawing.Point(150, 66);
			this.dtDataEnd.Name = "dtDataEnd";
			this.dtDataEnd.Size = new System.Drawing.Size(100, 20);
			this.dtDataEnd.TabIndex = 2;
			// 
			// lblOrder
			// 
			this.lblOrder.AutoSize = true;
			this.lblOrder.Location = new System.Drawing.Point(12, 96);
			this.lblOrder.Name = "lblOrder";
			this.lblOrder.Text = "Производственный заказ:";
			// 
			// refOrder
			// 
			this.refOrder.Location = new System.Drawing.Point(150, 93);
			this.refOrder.Name = "refOrder";
			this.refOrder.Size = new System.Drawing.Size(230, 22);
			this.refOrder.TabIndex = 3;
			this.refOrder.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.refOrder_EventRefClick);
			this.refOrder.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.refOrder_EventDelClick);
			// 
			// lblState
			// 
			this.lblState.AutoSize = true;
			this.lblState.Location = new System.Drawing.Point(12, 124);
			this.lblState.Name = "lblState";
			this.lblState.Text = "Состояние:";
			// 
			// cbState
			// 
			this.cbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbState.Location = new System.Drawing.Point(150, 121);
			this.cbState.Name = "cbState";
			this.cbState.Size = new System.Drawing.Size(120, 21);
			this.cbState.TabIndex = 4;
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(12, 151);
			this.lblNote.Name = "lblNote";
			this.lblNote.Text = "Примечание:";
			// 
			// txtNote
			// 
			this.txtNote.Location = new System.Drawing.Point(150, 148);
			this.txtNote.MaxLength = 30;
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(230, 20);
			this.txtNote.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(282, 182);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(98, 30);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "Сохранить";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FormReserve
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(394, 224);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblNum, this.txtNum, this.lblData, this.dtData, this.lblDataEnd, this.dtDataEnd,
			this.lblOrder, this.refOrder, this.lblState, this.cbState, this.lblNote, this.txtNote, this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormReserve";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Резерв";
			this.Load += new System.EventHandler(this.FormReserve_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
