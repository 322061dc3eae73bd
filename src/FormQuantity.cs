/*
 * Shows a fixed small dialog with one number field limited to 1 through 2000000. Only the button
 * sets an OK result, so callers should read Num only after ShowDialog returns OK.
 */
namespace Comp
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for one whole number (for example the lot size of a product). After ShowDialog
    /// returns OK, the caller reads Num.
    /// </summary>
    public class FormQuantity : Form
    {
        private Label lblNum;
        private NumericUpDown numNum;
        private Button btnOK;

        /// <summary>
        /// Выбранное количество
        /// </summary>
        public int Num { get => (int)numNum.Value; }

        #region Designer
        private void InitializeComponent()
        {
            this.lblNum = new Label();
            this.numNum = new NumericUpDown();
            this.btnOK = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numNum)).BeginInit();
            this.SuspendLayout();
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(12, 17);
            this.lblNum.Name = "lblNum";
            this.lblNum.Text = "Количество:";
            this.numNum.Location = new System.Drawing.Point(120, 15);
            this.numNum.Maximum = new decimal(2000000);
            this.numNum.Minimum = new decimal(1);
            this.numNum.Name = "numNum";
            this.numNum.Size = new System.Drawing.Size(90, 20);
            this.numNum.TabIndex = 0;
            this.btnOK.Location = new System.Drawing.Point(225, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Выбрать";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 52);
            this.Controls.Add(this.lblNum);
            this.Controls.Add(this.numNum);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQuantity";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// caption is the window title; the number starts at num, but never below 1.
        /// </summary>
        public FormQuantity(string caption, int num)
        {
            this.InitializeComponent();
            Text = caption;
            lblNum.Text = ClassLoc.Str("Quantity");
            btnOK.Text = ClassLoc.Str("Select");
            // Math.Max raises zero or negative starting values to 1, which is the control's
            // Minimum, so for example a num of 0 shows as 1.
            numNum.Value = Math.Max(num, 1);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Closing the window any other way leaves the result at Cancel, which callers treat as
            // no choice.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
