/*
 * Modal dialog that shows one component's name, manufacturer, unit and its in-stock, reserved and
 * available quantities as read-only text, and lets the user choose how many to move. The
 * constructor localizes the labels and keeps the component. The Load handler copies the
 * component's values into the boxes and caps the quantity spinner at the available amount. The
 * caller reads Num after the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	public class DialogMove : System.Windows.Forms.Form
	{
		/// <summary>
		/// Component passed to the constructor and read only in the Load handler, so it must be
		/// non-null by the time the form is shown.
		/// </summary>
		private ClassComponentEx Comp;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtStock;
		private System.Windows.Forms.Label lblQuantity;
		private System.Windows.Forms.NumericUpDown numNum;
		private System.Windows.Forms.TextBox txtManufact;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtUnit;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.TextBox txtAvailable;
		private System.Windows.Forms.Label lblAvailable;
		private System.Windows.Forms.TextBox txtReserved;
		private System.Windows.Forms.Label lblReserved;

		// Свойства

		/// <summary>
		/// Количество выбранных компонентов
		/// </summary>
		public int Num { get => ( int ) numNum.Value ; }

		/// <summary>
		/// Очистка ресурсов, используемых приложением
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogMove));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtAvailable = new System.Windows.Forms.TextBox();
			this.lblAvailable = new System.Windows.Forms.Label();
			this.txtReserved = new System.Windows.Forms.TextBox();
			this.lblReserved = new System.Windows.Forms.Label();
			this.txtUnit = new System.Windows.Forms.TextBox();
			this.lblUnit = new System.Windows.Forms.Label();
			this.txtStock = new System.Windows.Forms.TextBox();
			this.lblQuantity = new System.Windows.Forms.Label();
			this.numNum = new System.Windows.Forms.NumericUpDown();
			this.txtManufact = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numNum)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtAvailable);
			this.groupBox1.Controls.Add(this.lblAvailable);
			this.groupBox1.Controls.Add(this.txtReserved);
			this.groupBox1.Controls.Add(this.lblReserved);
			this.groupBox1.Controls.Add(this.txtUnit);
			this.groupBox1.Controls.Add(this.lblUnit);
			this.groupBox1.Controls.Add(this.txtStock);
			this.groupBox1.Controls.Add(this.lblQuantity);
			this.groupBox1.Controls.Add(this.numNum);
			this.groupBox1.Controls.Add(this.txtManufact);
			this.groupBox1.Controls.Add(this.txtName);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(4, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(443, 209);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// txtAvailable
			// 
			this.txtAvailable.Location = new System.Drawing.Point(168, 149);
			this.txtAvailable.Name = "txtAvailable";
			this.txtAvailable.ReadOnly = true;
			this.txtAvailable.Size = new System.Drawing.Size(60, 20);
			this.txtAvailable.TabIndex = 71;
			this.txtAvailable.TabStop = false;
			this.txtAvailable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblAvailable
			// 
			this.lblAvailable.AutoSize = true;
			this.lblAvailable.Location = new System.Drawing.Point(12, 152);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new System.Drawing.Size(118, 13);
			this.lblAvailable.TabIndex = 70;
			this.lblAvailable.Text = "Количество доступно:";
			// 
			// txtReserved
			// 
			this.txtReserved.Location = new System.Drawing.Point(168, 123);
			this.txtReserved.Name = "txtReserved";
			this.txtReserved.ReadOnly = true;
			this.txtReserved.Size = new System.Drawing.Size(60, 20);
			this.txtReserved.TabIndex = 69;
			this.txtReserved.TabStop = false;
			this.txtReserved.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblReserved
			// 
			this.lblReserved.AutoSize = true;
			this.lblReserved.Location = new System.Drawing.Point(12, 126);
			this.lblReserved.Name = "lblReserved";
			this.lblReserved.Size = new System.Drawing.Size(123, 13);
			this.lblReserved.TabIndex = 68;
			this.lblReserved.Text = "Количество в резерве:";
			// 
			// txtUnit
			// 
			this.txtUnit.Location = new System.Drawing.Point(168, 71);
			this.txtUnit.Name = "txtUnit";
			this.txtUnit.ReadOnly = true;
			this.txtUnit.Size = new System.Drawing.Size(60, 20);
			this.txtUnit.TabIndex = 28;
			this.txtUnit.TabStop = false;
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(12, 74);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(52, 13);
			this.lblUnit.TabIndex = 27;
			this.lblUnit.Text = "Ед. изм.:";
			// 
			// txtStock
			// 
			this.txtStock.Location = new System.Drawing.Point(168, 97);
			this.txtStock.Name = "txtStock";
			this.txtStock.ReadOnly = true;
			this.txtStock.Size = new System.Drawing.Size(60, 20);
			this.txtStock.TabIndex = 26;
			this.txtStock.TabStop = false;
			this.txtStock.Text = "1";
			this.txtStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblQuantity
			// 
			this.lblQuantity.AutoSize = true;
			this.lblQuantity.Location = new System.Drawing.Point(12, 100);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size = new System.Drawing.Size(122, 13);
			this.lblQuantity.TabIndex = 25;
			this.lblQuantity.Text = "Количество в наличии:";
			// 
			// numNum
			// 
			this.numNum.Location = new System.Drawing.Point(168, 175);
			this.numNum.Maximum = new decimal(new int[] {
            2000000,
            0,
            0,
            0});
			this.numNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numNum.Name = "numNum";
			this.numNum.Size = new System.Drawing.Size(75, 20);
			this.numNum.TabIndex = 0;
			this.numNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// txtManufact
			// 
			this.txtManufact.Location = new System.Drawing.Point(168, 45);
			this.txtManufact.Name = "txtManufact";
			this.txtManufact.ReadOnly = true;
			this.txtManufact.Size = new System.Drawing.Size(120, 20);
			this.txtManufact.TabIndex = 19;
			this.txtManufact.TabStop = false;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(168, 19);
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(259, 20);
			this.txtName.TabIndex = 18;
			this.txtName.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 177);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 13);
			this.label3.TabIndex = 17;
			this.label3.Text = "Выбранное количество:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(89, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "Производитель:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(150, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Наименование компонента:";
			// 
			// btnOK
			// 
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.Location = new System.Drawing.Point(352, 220);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(95, 30);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "Выбрать";
			this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// DialogMove
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(455, 260);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogMove";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Перемещение компонента";
			this.Load += new System.EventHandler(this.DialogMove_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numNum)).EndInit();
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		public DialogMove(ClassComponentEx newComp)
		{
			//
			// Необходим для поддержки конструктора форм Windows Forms
			//
			InitializeComponent();			

			// Установка текстов
			this.Text = ClassLoc.St ( "Перемещение компонента|Component Move" );
			label2.Text = ClassLoc.Str("ComponentName") + ":";
			label5.Text = ClassLoc.Str("Manufacturer") + ":";
			lblUnit.Text = ClassLoc.St ( "Ед. изм.|UOM" ) + ":";
			lblQuantity.Text = ClassLoc.St ( "Количество в наличии|Quantity in stock" ) + ":";
			lblReserved.Text = ClassLoc.St ( "Количество в резерве|Reserved Quantity" ) + ":";
			lblAvailable.Text = ClassLoc.St ( "Количество доступно|Available Quantity" ) + ":";
			label3.Text = ClassLoc.Str("SelectedQuantity") + ":";
			btnOK.Text = ClassLoc.Str("Select");
			
			
			Comp 		= newComp;
			
		}
				
		/// <summary>
		/// Инициализация диалогового окна
		/// </summary>
		private void DialogMove_Load(object sender, System.EventArgs e)
		{
			txtName.Text 		= Comp.Name;
			txtManufact.Text 	= Comp.ManufactName;
			txtUnit.Text = Comp.sUnit;
						
			txtStock.Text 		= Comp.Num.ToString();
			txtReserved.Text	= Comp.ReservedQty.ToString();
			txtAvailable.Text	= Comp.AvailableQty.ToString();
			// The spinner range becomes 1..AvailableQty, so with 5 available the user may pick 1
			// to 5. If the available amount is below the designer minimum of 1, NumericUpDown
			// lowers Minimum to match and clamps Value into the new range.
			numNum.Maximum		= Comp.AvailableQty;
		}
		
		/// <summary>
		/// Выбор
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{		
			// Only this button sets OK, so closing the window any other way leaves a non-OK result
			// and Num should not be used.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
	}
}
