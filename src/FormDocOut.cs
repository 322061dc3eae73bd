/*
 * Edits the header of one invoice in a dialog. The constructor sets the title and labels by
 * document kind, and Load copies the number, date, note and reference into the controls. The
 * reference button then picks a provider for incoming invoices or a product for every other kind.
 * Picked values stay in the Provider and Product fields until Save copies everything back into the
 * same ClassDoc and closes with OK, after which the caller reads it through SelectedDoc.
 */
namespace Comp
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Шапка накладной: номер, дата, изделие (у приходной - поставщик), примечание.
	/// В базу не пишет: новую накладную сохраняет DocAddFull, изменённую - DocEdit у вызывающего.
	/// </summary>
	public class FormDocOut : Form
	{
		private GroupBox groupBox1;
		private Label lblDocN;
		private TextBox txtDocN;
		private Label lblData;
		private DateTimePicker dtData;
		private Label lblRef;
		private AGComp.ControlRef objRef;
		private Label lblNote;
		private TextBox txtNote;
		internal Button btnSave;

		private ClassDB DB;
		private ClassDoc _SelectedDoc;
		/// <summary>
		/// Built in Load from the document's product ID and name, so picking or clearing a product
		/// replaces this local object and leaves the document alone until Save.
		/// </summary>
		private ClassProduct Product;		// выбранное изделие (расход, возврат)
		private ClassProvider Provider;		// выбранный поставщик (приход)

		public ClassDoc SelectedDoc { get { return _SelectedDoc; } }

		#region Designer
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDocOut));
			this.groupBox1 = new GroupBox();
			this.lblDocN = new Label();
			this.txtDocN = new TextBox();
			this.lblData = new Label();
			this.dtData = new DateTimePicker();
			this.lblRef = new Label();
			this.objRef = new AGComp.ControlRef();
			this.lblNote = new Label();
			this.txtNote = new TextBox();
			this.btnSave = new Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Controls.Add(this.lblDocN);
			this.groupBox1.Controls.Add(this.txtDocN);
			this.groupBox1.Controls.Add(this.lblData);
			this.groupBox1.Controls.Add(this.dtData);
			this.groupBox1.Controls.Add(this.lblRef);
			this.groupBox1.Controls.Add(this.objRef);
			this.groupBox1.Controls.Add(this.lblNote);
			this.groupBox1.Controls.Add(this.txtNote);
			this.groupBox1.Location = new Point(7, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(354, 134);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.lblDocN.AutoSize = true;
			this.lblDocN.Location = new Point(11, 22);
			this.lblDocN.Name = "lblDocN";
			this.lblDocN.Text = "Номер:";
			this.txtDocN.Location = new Point(108, 19);
			this.txtDocN.MaxLength = 20;
			this.txtDocN.Name = "txtDocN";
			this.txtDocN.Size = new Size(109, 20);
			this.txtDocN.TabIndex = 0;
			this.lblData.AutoSize = true;
			this.lblData.Location = new Point(11, 49);
			this.lblData.Name = "lblData";
			this.lblData.Text = "Дата:";
			this.dtData.Format = DateTimePickerFormat.Short;
			this.dtData.Location = new Point(108, 45);
			this.dtData.Name = "dtData";
			this.dtData.Size = new Size(109, 20);
			this.dtData.TabIndex = 1;
			this.lblRef.AutoSize = true;
			this.lblRef.Location = new Point(11, 75);
			this.lblRef.Name = "lblRef";
			this.lblRef.Text = "Изделие:";
			this.objRef.EmptyText = "...";
			this.objRef.Location = new Point(108, 72);
			this.objRef.MaximumSize = new Size(320, 22);
			this.objRef.MinimumSize = new Size(100, 22);
			this.objRef.Name = "objRef";
			this.objRef.Obj = null;
			this.objRef.ObjText = "...";
			this.objRef.Size = new Size(226, 22);
			this.objRef.TabIndex = 2;
			this.objRef.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.objRef_EventRefClick);
			this.objRef.EventDelClick += new AGComp.ControlRef.DelegateDelClick(this.objRef_EventDelClick);
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new Point(11, 103);
			this.lblNote.Name = "lblNote";
			this.lblNote.Text = "Примечание:";
			this.txtNote.Location = new Point(108, 100);
			this.txtNote.MaxLength = 100;
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new Size(226, 20);
			this.txtNote.TabIndex = 3;
			this.btnSave.Image = (Image)resources.GetObject("btnSave.Image");
			this.btnSave.Location = new Point(263, 145);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(98, 30);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.TextAlign = ContentAlignment.MiddleRight;
			this.btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(369, 183);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDocOut";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Накладная";
			this.Load += new EventHandler(this.FormDocOut_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// objDoc - новая накладная (ID 0, номер уже проставлен при AutoNo) или выбранная из списка.
		/// </summary>
		public FormDocOut(ClassDB objDB, ClassConfig objConfig, ClassDoc objDoc)
		{
			InitializeComponent();
			DB = objDB;
			_SelectedDoc = objDoc;
			// Only Input documents refer to a provider; every other kind, Restock included, refers
			// to a product, and this flag drives both the title and the reference label.
			bool input = objDoc.Kind == ClassDoc.enumKind.Input;
			Text = input ? ClassLoc.Str("IncomingInvoice") : objDoc.Kind == ClassDoc.enumKind.Restock
				? ClassLoc.St("Накладная на возврат|Restocking Invoice") : ClassLoc.Str("OutgoingInvoice");
			lblDocN.Text = ClassLoc.Str("DocNumber") + ":";
			lblData.Text = ClassLoc.Str("Date") + ":";
			lblRef.Text = (input ? ClassLoc.Str("Vendor") : ClassLoc.Str("Product")) + ":";
			lblNote.Text = ClassLoc.Str("Note") + ":";
			btnSave.Text = ClassLoc.Str("Save");
			ClassKeyPressed.ControlForm(objConfig, this);
		}

		private void FormDocOut_Load(object sender, EventArgs e)
		{
			txtDocN.Text = _SelectedDoc.DocN;
			dtData.Value = _SelectedDoc.Data;
			txtNote.Text = _SelectedDoc.Note;
			Provider = _SelectedDoc.Provider;
			Product = new ClassProduct();
			Product.ID = _SelectedDoc.Product;
			Product.Name = _SelectedDoc.ProductName;
			// The box shows whichever reference matches the kind, but Save carries both objects
			// back into the document.
			objRef.ObjText = _SelectedDoc.Kind == ClassDoc.enumKind.Input ? Provider.Name : Product.Name;
		}

		private void objRef_EventRefClick()
		{
			if (_SelectedDoc.Kind == ClassDoc.enumKind.Input)
			{
				FormProvider frm = new FormProvider(DB);
				if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedProvider == null) return;
				Provider = frm.SelectedProvider;
				objRef.ObjText = Provider.Name;
			}
			else
			{
				FormProducts frm = new FormProducts(DB);
				if (frm.ShowDialog(this) != DialogResult.OK || frm.SelectedProduct == null) return;
				Product = frm.SelectedProduct;
				objRef.ObjText = Product.Name;
			}
		}

		private void objRef_EventDelClick()
		{
			// Clearing replaces both references with fresh empty objects whatever the kind, so
			// Save then writes the empty provider and the new product's ID and name.
			Provider = new ClassProvider();
			Product = new ClassProduct();
		}

		/// <summary>
		/// Поля переносятся в накладную только здесь, поэтому отмена оставляет её как была.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			// Only the number is trimmed, and the note is stored as typed. Because btnSave is the
			// AcceptButton, pressing Enter also ends up here.
			_SelectedDoc.DocN = txtDocN.Text.Trim();
			_SelectedDoc.Data = dtData.Value;
			_SelectedDoc.Note = txtNote.Text;
			_SelectedDoc.Provider = Provider;
			_SelectedDoc.Product = Product.ID;
			_SelectedDoc.ProductName = Product.Name;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
