/*
 * Collects the settings for adding a numbered run of sections: a text prefix, the first number and
 * how many to add. Every edit to the prefix or to either number recomputes the last number in the
 * range. It then picks a zero-padding pattern wide enough for that number and previews the first
 * and last full names. Save closes the form with OK. The caller then reads the prefix, first
 * number, count and padding pattern through the read-only properties, which read the controls or
 * the stored pattern at that moment.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comp
{
    /// <summary>
    /// Форма для добавления групп секций
    /// </summary>
    public class FormStoreAdd : Form
    {
        /// <summary>
        /// Zero-padding pattern shared by the preview labels and the Format property;
        /// RefreshExample rewrites it from the last number of the range.
        /// </summary>
        private string _Format; //формат форматирования

        private IContainer components;
        internal Button btnSave;
        private GroupBox gbOptions;
        private TextBox txtPrefix;
        private NumericUpDown numCount;
        private NumericUpDown numFirst;
        private Label lblQuantity;
        private Label lblFirst;
        private Label lblFixed;
        private GroupBox gbPreview;
        private Label lblLastSection;
        private Label lblFirstSection;
        private Label lblDefFirst;
        private Label lblDefLast;

        /// <summary>
        /// Возвращает префикс обозначения
        /// </summary>
        public string SectionPrefix { get { return txtPrefix.Text; } }

        /// <summary>
        /// Возвращает номер первого добавляемого контейнера
        /// </summary>
        public int SectionFirst { get { return (int)numFirst.Value; } }

        /// <summary>
        /// Возвращает число добавляемых контейнеров
        /// </summary>
        public int SectionCount { get { return (int)numCount.Value; } }

        /// <summary>
        /// Возвращает формат числа
        /// </summary>
        public string Format { get { return _Format; } }

        public FormStoreAdd ()
        {
            InitializeComponent();
            this.Text = ClassLoc.Str("AddNewSections");
            gbOptions.Text = ClassLoc.Str("OptionsAddArraySections");
            lblFixed.Text = ClassLoc.Str("FixedPartNameSections") + ":";
            lblFirst.Text = ClassLoc.Str("NumberFirstSectionAdded") + ":";
            lblQuantity.Text = ClassLoc.Str("QuantitySectionsAdded") + ":";
            gbPreview.Text = ClassLoc.Str("FullNameAddedSections");
            lblFirstSection.Text = ClassLoc.Str("FullNameFirstSection") + ":";
            lblLastSection.Text = ClassLoc.Str("FullNameLastSection") + ":";
            // Setting the prefix here fires txtPrefix_TextChanged, because InitializeComponent
            // attaches that handler only after assigning its own default text.
            txtPrefix.Text = ClassLoc.Str("Section") + "_";
            btnSave.Text = ClassLoc.Str("Save");
        }

        /// <summary>
        /// Событие при загрузке формы
        /// </summary>
        private void FormStoreAdd_Load(object sender, EventArgs e)
        {
            // The constructor's prefix has already run RefreshExample; the starting values (first 1,
            // count 1) give "0" there too, so Format and the preview agree until a value changes.
            _Format = "0"; //формат по умолчанию
        }
 
        /// <summary>
        /// Обновляет пример обозначений после изменения на странице
        /// </summary>
        private void RefreshExample ()
        {
            // Last number of the range, inclusive: first 5 with count 3 gives 5 + 3 - 1 = 7. The
            // spinner limits (first up to 900, count up to 99) keep it at most 998.
            int last = (int)numFirst.Value + (int)numCount.Value - 1;

            //формат числа
            _Format = "0";
            // The width follows the last number, so both names get the same padding: first 8 with
            // count 5 gives last 12 and pattern "00", and the preview shows prefix + "08" and
            // prefix + "12". Since the range never reaches 1000, three digits are enough.
            if (last >= 10) _Format = "00";
            if (last >= 100) _Format = "000";

            //префикс и обозначение
            lblDefFirst.Text = txtPrefix.Text + numFirst.Value.ToString(_Format);
            lblDefLast.Text = txtPrefix.Text + last.ToString(_Format);
        }

        /// <summary>
        /// Событие при изменении префикса
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            // All three change handlers go through RefreshExample, so the preview and the pattern
            // follow every edit.
            RefreshExample();
        }

        /// <summary>
        /// Событие при изменении номера первого контейнера
        /// </summary>
        private void numFirst_ValueChanged(object sender, EventArgs e)
        {
            RefreshExample();
        }

        /// <summary>
        /// Событие при изменении числа контейнеров
        /// </summary>
        private void numCount_ValueChanged(object sender, EventArgs e)
        {
            RefreshExample();
        }

        /// <summary>
        /// Событие на нажатие кнопки "Сохранить"
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a modal caller tell Save apart from closing
            // the window, which leaves the default result.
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormStoreAdd));
            this.btnSave = new Button();
            this.gbOptions = new GroupBox();
            this.txtPrefix = new TextBox();
            this.numCount = new NumericUpDown();
            this.numFirst = new NumericUpDown();
            this.lblQuantity = new Label();
            this.lblFirst = new Label();
            this.lblFixed = new Label();
            this.gbPreview = new GroupBox();
            this.lblDefLast = new Label();
            this.lblDefFirst = new Label();
            this.lblLastSection = new Label();
            this.lblFirstSection = new Label();
            this.gbOptions.SuspendLayout();
            ((ISupportInitialize)(this.numCount)).BeginInit();
            ((ISupportInitialize)(this.numFirst)).BeginInit();
            this.gbPreview.SuspendLayout();
            this.SuspendLayout();
            //
            // btnSave
            //
            this.btnSave.Image = ((Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new Point(365, 200);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(95, 30);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.TextAlign = ContentAlignment.MiddleRight;
            this.btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            //
            // gbOptions
            //
            this.gbOptions.Controls.Add(this.txtPrefix);
            this.gbOptions.Controls.Add(this.numCount);
            this.gbOptions.Controls.Add(this.numFirst);
            this.gbOptions.Controls.Add(this.lblQuantity);
            this.gbOptions.Controls.Add(this.lblFirst);
            this.gbOptions.Controls.Add(this.lblFixed);
            this.gbOptions.Location = new Point(12, 12);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new Size(448, 103);
            this.gbOptions.TabIndex = 22;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Параметры добавления группы секций";
            //
            // txtPrefix
            //
            this.txtPrefix.Location = new Point(229, 19);
            this.txtPrefix.MaxLength = 27;
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new Size(201, 20);
            this.txtPrefix.TabIndex = 1;
            this.txtPrefix.Text = "Секция_";
            this.txtPrefix.TextChanged += new EventHandler(this.txtPrefix_TextChanged);
            //
            // numCount
            //
            this.numCount.Location = new Point(229, 71);
            this.numCount.Maximum = 99;
            this.numCount.Minimum = 1;
            this.numCount.Name = "numCount";
            this.numCount.Size = new Size(45, 20);
            this.numCount.TabIndex = 3;
            this.numCount.Value = 1;
            this.numCount.ValueChanged += new EventHandler(this.numCount_ValueChanged);
            //
            // numFirst
            //
            this.numFirst.Location = new Point(229, 45);
            this.numFirst.Maximum = 900;
            this.numFirst.Minimum = 1;
            this.numFirst.Name = "numFirst";
            this.numFirst.Size = new Size(45, 20);
            this.numFirst.TabIndex = 2;
            this.numFirst.Value = 1;
            this.numFirst.ValueChanged += new EventHandler(this.numFirst_ValueChanged);
            //
            // lblQuantity
            //
            this.lblQuantity.AutoSize = true;
            this.lblQuantity.Location = new Point(14, 73);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new Size(153, 13);
            this.lblQuantity.TabIndex = 24;
            this.lblQuantity.Text = "Число добавляемых секций:";
            //
            // lblFirst
            //
            this.lblFirst.AutoSize = true;
            this.lblFirst.Location = new Point(14, 47);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Size = new Size(193, 13);
            this.lblFirst.TabIndex = 23;
            this.lblFirst.Text = "Номер первой добавляемой секции:";
            //
            // lblFixed
            //
            this.lblFixed.AutoSize = true;
            this.lblFixed.Location = new Point(14, 22);
            this.lblFixed.Name = "lblFixed";
            this.lblFixed.Size = new Size(209, 13);
            this.lblFixed.TabIndex = 22;
            this.lblFixed.Text = "Постоянная часть обозначения секций:";
            //
            // gbPreview
            //
            this.gbPreview.Controls.Add(this.lblDefLast);
            this.gbPreview.Controls.Add(this.lblDefFirst);
            this.gbPreview.Controls.Add(this.lblLastSection);
            this.gbPreview.Controls.Add(this.lblFirstSection);
            this.gbPreview.Location = new Point(12, 121);
            this.gbPreview.Name = "gbPreview";
            this.gbPreview.Size = new Size(448, 73);
            this.gbPreview.TabIndex = 23;
            this.gbPreview.TabStop = false;
            this.gbPreview.Text = "Полные обозначения добавляемых секций";
            //
            // lblDefLast
            //
            this.lblDefLast.AutoSize = true;
            this.lblDefLast.ForeColor = Color.Gray;
            this.lblDefLast.Location = new Point(226, 47);
            this.lblDefLast.Name = "lblDefLast";
            this.lblDefLast.Size = new Size(56, 13);
            this.lblDefLast.TabIndex = 26;
            this.lblDefLast.Text = "Секция_1";
            //
            // lblDefFirst
            //
            this.lblDefFirst.AutoSize = true;
            this.lblDefFirst.ForeColor = Color.Gray;
            this.lblDefFirst.Location = new Point(226, 25);
            this.lblDefFirst.Name = "lblDefFirst";
            this.lblDefFirst.Size = new Size(56, 13);
            this.lblDefFirst.TabIndex = 25;
            this.lblDefFirst.Text = "Секция_1";
            //
            // lblLastSection
            //
            this.lblLastSection.AutoSize = true;
            this.lblLastSection.Location = new Point(14, 47);
            this.lblLastSection.Name = "lblLastSection";
            this.lblLastSection.Size = new Size(173, 13);
            this.lblLastSection.TabIndex = 24;
            this.lblLastSection.Text = "Обозначение последней секции:";
            //
            // lblFirstSection
            //
            this.lblFirstSection.AutoSize = true;
            this.lblFirstSection.Location = new Point(14, 25);
            this.lblFirstSection.Name = "lblFirstSection";
            this.lblFirstSection.Size = new Size(155, 13);
            this.lblFirstSection.TabIndex = 23;
            this.lblFirstSection.Text = "Обозначение первой секции:";
            //
            // FormStoreAdd
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(471, 239);
            this.Controls.Add(this.gbPreview);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStoreAdd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Добавить группу секций";
            this.Load += new EventHandler(this.FormStoreAdd_Load);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            ((ISupportInitialize)(this.numCount)).EndInit();
            ((ISupportInitialize)(this.numFirst)).EndInit();
            this.gbPreview.ResumeLayout(false);
            this.gbPreview.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
