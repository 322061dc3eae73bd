/*
 * Dialog that edits a ClassFilterRec passed to the constructor. Load copies its component and
 * period into the controls, and picking a component through FormComponents writes CompID and
 * CompName into it at once, whether or not Apply is pressed later. The "all time" check box is the
 * inverse of IsPeriod, and RefreshPeriod keeps the date controls enabled only while it is clear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comp
{
	/// <summary>
	/// Component and period for the price dynamics report (ClassReports.PriceDynamics); the
	/// button writes them into Filter and returns Yes.
	/// </summary>
	public class FormFilters : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbPeriod;
		private System.Windows.Forms.CheckBox cbPeriod;
		internal System.Windows.Forms.Button btnOK;

		private AGComp.ControlRef objRef;

		private System.Windows.Forms.Label labelObject;

		private System.Windows.Forms.DateTimePicker dtEnd;
		private System.Windows.Forms.Label labelEnd;
		private System.Windows.Forms.DateTimePicker dtBegin;
		private System.Windows.Forms.Label labelBegin;
		private ClassFilterRec _Filter;

		public ClassFilterRec Filter { get { return _Filter; } }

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

		

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFilters));
			this.gbPeriod = new System.Windows.Forms.GroupBox();
			this.dtEnd = new System.Windows.Forms.DateTimePicker();
			this.labelEnd = new System.Windows.Forms.Label();
			this.dtBegin = new System.Windows.Forms.DateTimePicker();
			this.labelBegin = new System.Windows.Forms.Label();
			this.cbPeriod = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.objRef = new AGComp.ControlRef();
			this.labelObject = new System.Windows.Forms.Label();
			this.gbPeriod.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbPeriod
			// 
			this.gbPeriod.Controls.Add(this.dtEnd);
			this.gbPeriod.Controls.Add(this.labelEnd);
			this.gbPeriod.Controls.Add(this.dtBegin);
			this.gbPeriod.Controls.Add(this.labelBegin);
			this.gbPeriod.Controls.Add(this.cbPeriod);
			this.gbPeriod.Location = new System.Drawing.Point(13, 53);
			this.gbPeriod.Name = "gbPeriod";
			this.gbPeriod.Size = new System.Drawing.Size(312, 98);
			this.gbPeriod.TabIndex = 6;
			this.gbPeriod.TabStop = false;
			this.gbPeriod.Text = "Период";
			// 
			// dtEnd
			// 
			this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtEnd.Location = new System.Drawing.Point(129, 66);
			this.dtEnd.Name = "dtEnd";
			this.dtEnd.Size = new System.Drawing.Size(94, 20);
			this.dtEnd.TabIndex = 11;
			// 
			// labelEnd
			// 
			this.labelEnd.AutoSize = true;
			this.labelEnd.Location = new System.Drawing.Point(13, 68);
			this.labelEnd.Name = "labelEnd";
			this.labelEnd.Size = new System.Drawing.Size(110, 13);
			this.labelEnd.TabIndex = 10;
			this.labelEnd.Text = "Окончание периода:";
			// 
			// dtBegin
			// 
			this.dtBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtBegin.Location = new System.Drawing.Point(129, 41);
			this.dtBegin.Name = "dtBegin";
			this.dtBegin.Size = new System.Drawing.Size(94, 20);
			this.dtBegin.TabIndex = 9;
			// 
			// labelBegin
			// 
			this.labelBegin.AutoSize = true;
			this.labelBegin.Location = new System.Drawing.Point(13, 44);
			this.labelBegin.Name = "labelBegin";
			this.labelBegin.Size = new System.Drawing.Size(92, 13);
			this.labelBegin.TabIndex = 8;
			this.labelBegin.Text = "Начало периода:";
			// 
			// cbPeriod
			// 
			this.cbPeriod.AutoSize = true;
			this.cbPeriod.Location = new System.Drawing.Point(16, 20);
			this.cbPeriod.Name = "cbPeriod";
			this.cbPeriod.Size = new System.Drawing.Size(95, 17);
			this.cbPeriod.TabIndex = 0;
			this.cbPeriod.Text = "За все время";
			this.cbPeriod.UseVisualStyleBackColor = true;
			this.cbPeriod.CheckedChanged += new System.EventHandler(this.cbPeriod_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.Location = new System.Drawing.Point(229, 157);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(96, 28);
			this.btnOK.TabIndex = 30;
			this.btnOK.Text = "Применить";
			this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// objRef
			// 
			this.objRef.EmptyText = "...";
			this.objRef.Location = new System.Drawing.Point(13, 25);
			this.objRef.MaximumSize = new System.Drawing.Size(320, 22);
			this.objRef.MinimumSize = new System.Drawing.Size(100, 22);
			this.objRef.Name = "objRef";
			this.objRef.Obj = null;
			this.objRef.ObjText = "...";
			this.objRef.Size = new System.Drawing.Size(312, 22);
			this.objRef.TabIndex = 32;
			this.objRef.EventRefClick += new AGComp.ControlRef.DelegateRefClick(this.objRef_EventRefClick);
			// 
			// labelObject
			// 
			this.labelObject.AutoSize = true;
			this.labelObject.Location = new System.Drawing.Point(10, 9);
			this.labelObject.Name = "labelObject";
			this.labelObject.Size = new System.Drawing.Size(66, 13);
			this.labelObject.TabIndex = 31;
			this.labelObject.Text = "Компонент:";
			// 
			// FormFilters
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(336, 191);
			this.Controls.Add(this.objRef);
			this.Controls.Add(this.labelObject);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbPeriod);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFilters";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Фильтр выборки";
			this.Load += new System.EventHandler(this.FormFilters_Load);
			this.gbPeriod.ResumeLayout(false);
			this.gbPeriod.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public FormFilters(ClassFilterRec objFilter)
		{
			InitializeComponent();
			this.Text = ClassLoc.Str("FormFilter_text");
			labelObject.Text = ClassLoc.Str("Component") + ":";
			gbPeriod.Text = ClassLoc.St("Период|Period");
			cbPeriod.Text = ClassLoc.St("За все время|All Time");
			labelBegin.Text = ClassLoc.Str("BeginningDate")+":";
			labelEnd.Text = ClassLoc.Str("EndDate")+":";
			btnOK.Text = ClassLoc.Str("FormFilter_OK");

			_Filter = objFilter;
		}

		private void FormFilters_Load(object sender, System.EventArgs e)
		{
			objRef.EnabledDel = false;
			// A CompID of 0 means no component is chosen, so objRef keeps its "..." placeholder
			// text.
			if (_Filter.CompID != 0) objRef.ObjText = _Filter.CompName;
			// Setting Checked can raise CheckedChanged, which already calls RefreshPeriod. The
			// explicit call below covers the case where the value did not change.
			cbPeriod.Checked = !_Filter.IsPeriod;
			dtBegin.Value = _Filter.DTBegin;
			dtEnd.Value = _Filter.DTEnd;
			RefreshPeriod();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Записываем
			_Filter.IsPeriod = !cbPeriod.Checked;
			_Filter.DTBegin = dtBegin.Value;
			_Filter.DTEnd = dtEnd.Value;
			this.DialogResult = DialogResult.Yes;
			this.Close();
		}

		/// <summary>
		/// Only an OK result from the picker changes anything, and then the filter is updated
		/// directly rather than waiting for Apply.
		/// </summary>
		private void objRef_EventRefClick()
		{
			using (FormComponents form = new FormComponents(FormMain.DBase, FormMain.Conf))
			{
				DialogResult result = form.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					ClassComponent item = form.SelectedComponent;
					_Filter.CompID = item.ID;
					_Filter.CompName = item.Name;
					objRef.ObjText = item.Name;
				}
			}
		}

		private void cbPeriod_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshPeriod();
		}
		private void RefreshPeriod()
		{
			// When "all time" is checked, the pickers and labels are disabled but keep their
			// values, and Apply still copies those dates into the filter.
			if (!(cbPeriod.Checked))
			{
				labelBegin.Enabled = true;
				labelEnd.Enabled = true;
				dtBegin.Enabled = true;
				dtEnd.Enabled = true;
			}
			else
			{
				labelBegin.Enabled = false;
				labelEnd.Enabled = false;
				dtBegin.Enabled = false;
				dtEnd.Enabled = false;
			}
		}

	}
}
