/*
 * Modal dialog for picking a date range. The constructor stores the given begin and end dates, the
 * Load handler puts them into two date pickers, and the OK button copies the pickers back before
 * closing with OK. Callers read DateBegin and DateEnd afterwards; without OK they still hold the
 * values passed in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Диалоговое окно для задания периода выборки документов
	/// </summary>
	public class DialogPeriod : System.Windows.Forms.Form
	{		
        /// <summary>
        /// Each date is copied on its own, so nothing here keeps DateBegin at or before DateEnd.
        /// </summary>
        private System.DateTime _DateBegin; // Начало периода
		private System.DateTime _DateEnd; // Конец периода

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbPeriod;
		internal System.Windows.Forms.Button btnOK;
		private DateTimePicker dtEnd;
		private Label labelEnd;
		private DateTimePicker dtBegin;
		private Label labelBegin;

		// Свойства

		/// <summary>
		/// Получить дату начала периода
		/// </summary>
		public System.DateTime DateBegin { get => _DateBegin; }

		/// <summary>
		/// Получить дату окончания периода
		/// </summary>
		public System.DateTime DateEnd { get => _DateEnd; }

		/// <summary>
		/// Конструктор
		/// </summary>
		public DialogPeriod(System.DateTime objDateBegin, System.DateTime objDateEnd)
		{
			//
			// Необходим для поддержки конструктора форм Windows Forms
			//
			InitializeComponent();
			
			// Установка текстов
			this.Text		  = ClassLoc.St("Период|Period");
			labelBegin.Text	  = ClassLoc.Str("BeginningDate") + ":";
			labelEnd.Text	  = ClassLoc.Str("EndDate") + ":";
			btnOK.Text		  = ClassLoc.Str("FormFilter_OK");

            _DateBegin = objDateBegin;
            _DateEnd = objDateEnd;
        }

		/// <summary>
		/// Инициализация диалогового окна
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void DialogPeriod_Load(object sender, System.EventArgs e)
		{
            // DateTimePicker throws on values outside its MinDate..MaxDate range, so the dates
            // given to the constructor must lie within it.
            dtBegin.Value = _DateBegin;
            dtEnd.Value = _DateEnd;
        }

		/// <summary>
		/// Обработка нажатия кнопки выбора
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{		
            // Picker values keep any time-of-day part they were given, although the Short format
            // shows only the date.
            _DateBegin = dtBegin.Value;
            _DateEnd = dtEnd.Value;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		/// <summary>
		/// Очистка ресурсов, используемых приложением
		/// </summary>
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
				
		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogPeriod));
			this.gbPeriod = new System.Windows.Forms.GroupBox();
			this.dtEnd = new System.Windows.Forms.DateTimePicker();
			this.labelEnd = new System.Windows.Forms.Label();
			this.dtBegin = new System.Windows.Forms.DateTimePicker();
			this.labelBegin = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.gbPeriod.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbPeriod
			// 
			this.gbPeriod.Controls.Add(this.dtEnd);
			this.gbPeriod.Controls.Add(this.labelEnd);
			this.gbPeriod.Controls.Add(this.dtBegin);
			this.gbPeriod.Controls.Add(this.labelBegin);
			this.gbPeriod.Location = new System.Drawing.Point(12, 12);
			this.gbPeriod.Name = "gbPeriod";
			this.gbPeriod.Size = new System.Drawing.Size(236, 77);
			this.gbPeriod.TabIndex = 6;
			this.gbPeriod.TabStop = false;
			// 
			// dtEnd
			// 
			this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtEnd.Location = new System.Drawing.Point(129, 44);
			this.dtEnd.Name = "dtEnd";
			this.dtEnd.Size = new System.Drawing.Size(94, 20);
			this.dtEnd.TabIndex = 11;
			// 
			// labelEnd
			// 
			this.labelEnd.AutoSize = true;
			this.labelEnd.Location = new System.Drawing.Point(13, 46);
			this.labelEnd.Name = "labelEnd";
			this.labelEnd.Size = new System.Drawing.Size(110, 13);
			this.labelEnd.TabIndex = 10;
			this.labelEnd.Text = "Окончание периода:";
			// 
			// dtBegin
			// 
			this.dtBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtBegin.Location = new System.Drawing.Point(129, 19);
			this.dtBegin.Name = "dtBegin";
			this.dtBegin.Size = new System.Drawing.Size(94, 20);
			this.dtBegin.TabIndex = 9;
			// 
			// labelBegin
			// 
			this.labelBegin.AutoSize = true;
			this.labelBegin.Location = new System.Drawing.Point(13, 22);
			this.labelBegin.Name = "labelBegin";
			this.labelBegin.Size = new System.Drawing.Size(92, 13);
			this.labelBegin.TabIndex = 8;
			this.labelBegin.Text = "Начало периода:";
			// 
			// btnOK
			// 
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.Location = new System.Drawing.Point(152, 95);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(96, 28);
			this.btnOK.TabIndex = 30;
			this.btnOK.Text = "Применить";
			this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// DialogPeriod
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(261, 131);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbPeriod);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogPeriod";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Период";
			this.Load += new System.EventHandler(this.DialogPeriod_Load);
			this.gbPeriod.ResumeLayout(false);
			this.gbPeriod.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
