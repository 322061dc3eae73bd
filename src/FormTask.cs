/*
 * Edits a task object handed in by the caller. Load copies its name, date, topic, duration,
 * priority and note into the controls. Save writes the control values back into the stored task
 * and closes with OK, so closing the form any other way leaves the stored task unchanged. The Task
 * property returns that stored task.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comp
{
    /// <summary>
    /// Форма для редактирования задач
    /// </summary>
    public class FormTask : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Label lblName;
        private TextBox txtTopic;
        private Label lblTopic;
        internal Button btnOK;
        private TextBox txtName;
        private TextBox txtNote;
        private Label lblNote;
        private DateTimePicker dtData;
        private Label lblData;
        private NumericUpDown numDuration;
        private Label lblDuration;
        private NumericUpDown numPriority;
        private Label lblPriority;

        /// <summary>
        /// Возвращает отредактированную задачу
        /// </summary>
        private ClassTask _Task;
        public ClassTask Task
        {
            get { return _Task; }
        }

        public FormTask(ClassTask objTask)
        {
            InitializeComponent();
            this.Text = ClassLoc.St("Задача|Task");
            lblData.Text = ClassLoc.St("Дата|Date") + ":";
            lblName.Text = ClassLoc.St("Описание|Description") + ":";
            lblDuration.Text = ClassLoc.St("Длительность|Duration") + ":";
            lblTopic.Text = ClassLoc.St("Тема|Topic") + ":";
            lblPriority.Text = ClassLoc.St("Приоритет|Priority") + ":";
            lblNote.Text = ClassLoc.St("Примечание|Note") + ":";
            btnOK.Text = ClassLoc.St("Save|Save");

            _Task = objTask;
        }

        /// <summary>
        /// Событие при загрузке формы
        /// </summary>
        private void FormTask_Load(object sender, EventArgs e)
        {
            //отображение данных на странице
            this.txtName.Text = _Task.Name;
            this.dtData.Value = _Task.Data;
            this.txtTopic.Text = _Task.Topic;
            // Both spinners allow 1 to 100 (NumericUpDown's default maximum) and throw on values
            // outside that range, so the task's Duration and Priority must fall within it; the
            // date picker likewise throws for dates outside its MinDate to MaxDate range.
            this.numDuration.Value = _Task.Duration;
            this.numPriority.Value = _Task.Priority;
            this.txtNote.Text = _Task.Note;
        }

        /// <summary>
        /// Событие на кнопку "Сохранить"
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _Task.Name = txtName.Text; //название
            // Only the date part is kept; the time of day from the picker is dropped.
            _Task.Data = dtData.Value.Date; //дата
            _Task.Topic = txtTopic.Text; //тема
            _Task.Duration = (int)numDuration.Value; //продолжительность
            _Task.Priority = (int)numPriority.Value; //приоритет
            _Task.Note = txtNote.Text; //примечание

            // An OK result tells a modal caller that the fields were written back to the task.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTask));
            this.groupBox1 = new GroupBox();
            this.numPriority = new NumericUpDown();
            this.lblPriority = new Label();
            this.numDuration = new NumericUpDown();
            this.lblDuration = new Label();
            this.dtData = new DateTimePicker();
            this.lblData = new Label();
            this.txtNote = new TextBox();
            this.lblNote = new Label();
            this.txtName = new TextBox();
            this.lblName = new Label();
            this.txtTopic = new TextBox();
            this.lblTopic = new Label();
            this.btnOK = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.numPriority)).BeginInit();
            ((ISupportInitialize)(this.numDuration)).BeginInit();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.numPriority);
            this.groupBox1.Controls.Add(this.lblPriority);
            this.groupBox1.Controls.Add(this.numDuration);
            this.groupBox1.Controls.Add(this.lblDuration);
            this.groupBox1.Controls.Add(this.dtData);
            this.groupBox1.Controls.Add(this.lblData);
            this.groupBox1.Controls.Add(this.txtNote);
            this.groupBox1.Controls.Add(this.lblNote);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.txtTopic);
            this.groupBox1.Controls.Add(this.lblTopic);
            this.groupBox1.Location = new Point(11, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(406, 193);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            //
            // numPriority
            //
            this.numPriority.Location = new Point(107, 134);
            this.numPriority.Minimum = 1;
            this.numPriority.Name = "numPriority";
            this.numPriority.Size = new Size(72, 20);
            this.numPriority.TabIndex = 4;
            this.numPriority.TextAlign = HorizontalAlignment.Right;
            this.numPriority.Value = 1;
            //
            // lblPriority
            //
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new Point(15, 136);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new Size(64, 13);
            this.lblPriority.TabIndex = 17;
            this.lblPriority.Text = "Приоритет:";
            //
            // numDuration
            //
            this.numDuration.Location = new Point(107, 81);
            this.numDuration.Minimum = 1;
            this.numDuration.Name = "numDuration";
            this.numDuration.Size = new Size(72, 20);
            this.numDuration.TabIndex = 2;
            this.numDuration.TextAlign = HorizontalAlignment.Right;
            this.numDuration.Value = 1;
            //
            // lblDuration
            //
            this.lblDuration.AutoSize = true;
            this.lblDuration.Location = new Point(15, 83);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new Size(83, 13);
            this.lblDuration.TabIndex = 15;
            this.lblDuration.Text = "Длительность:";
            //
            // dtData
            //
            this.dtData.Format = DateTimePickerFormat.Short;
            this.dtData.Location = new Point(107, 20);
            this.dtData.Name = "dtData";
            this.dtData.Size = new Size(109, 20);
            this.dtData.TabIndex = 0;
            //
            // lblData
            //
            this.lblData.AutoSize = true;
            this.lblData.Location = new Point(16, 23);
            this.lblData.Name = "lblData";
            this.lblData.Size = new Size(36, 13);
            this.lblData.TabIndex = 13;
            this.lblData.Text = "Дата:";
            //
            // txtNote
            //
            this.txtNote.Location = new Point(107, 160);
            this.txtNote.MaxLength = 20;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new Size(144, 20);
            this.txtNote.TabIndex = 5;
            //
            // lblNote
            //
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new Point(16, 163);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(73, 13);
            this.lblNote.TabIndex = 12;
            this.lblNote.Text = "Примечание:";
            //
            // txtName
            //
            this.txtName.Location = new Point(107, 46);
            this.txtName.MaxLength = 100;
            this.txtName.Multiline = true;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(283, 29);
            this.txtName.TabIndex = 1;
            //
            // lblName
            //
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(15, 49);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(60, 13);
            this.lblName.TabIndex = 5;
            this.lblName.Text = "Описание:";
            //
            // txtTopic
            //
            this.txtTopic.Location = new Point(107, 107);
            this.txtTopic.MaxLength = 20;
            this.txtTopic.Name = "txtTopic";
            this.txtTopic.Size = new Size(144, 20);
            this.txtTopic.TabIndex = 3;
            //
            // lblTopic
            //
            this.lblTopic.AutoSize = true;
            this.lblTopic.Location = new Point(15, 110);
            this.lblTopic.Name = "lblTopic";
            this.lblTopic.Size = new Size(37, 13);
            this.lblTopic.TabIndex = 2;
            this.lblTopic.Text = "Тема:";
            //
            // btnOK
            //
            this.btnOK.Image = ((Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.Location = new Point(322, 204);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(95, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Save";
            this.btnOK.TextAlign = ContentAlignment.MiddleRight;
            this.btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // FormTask
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(429, 244);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTask";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Задача";
            this.Load += new EventHandler(this.FormTask_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.numPriority)).EndInit();
            ((ISupportInitialize)(this.numDuration)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
