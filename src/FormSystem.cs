/*
 * Builds a plain-text report of software, operating system, hardware and licence details, fetching
 * one item per timer tick, and then lets the user save it. Load resets the step counter and
 * disables Save. Each Tick advances the counter, fetches one value and appends it as a new line of
 * the read-only text box. After the last item, the next tick stops the timer and enables Save.
 * Save hands the whole text and a fixed file path beside the executable to the encryption helper.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using LorsaRix.Common;

namespace Comp
{
    /// <summary>
    /// Форма для создания и просмотра информации о системе
    /// </summary>
    public class FormSystem : Form
    {
        /// <summary>
        /// Number of the report item being fetched; values 1 to 17 each select one query, and any
        /// higher value ends collection.
        /// </summary>
        private int step;

        private IContainer components;
        private Timer timer1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolSave;
        private TextBox txtInfo;

        public FormSystem ()
        {
            InitializeComponent();
            this.Text = ClassLoc.Str("SystemInformation");
            toolSave.Text = ClassLoc.Str("Save");
        }
        
        /// <summary>
        /// Событие при открытии формы
        /// </summary>
        private void FormSystem_Load(object sender, EventArgs e)
        {
            toolSave.Enabled = false;
            step = 0;
        }

        /// <summary>
        /// Событие при очередном интервале
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Incrementing before the switch means the first tick handles case 1 and the
            // eighteenth reaches default. Because each tick runs only one query, the form
            // processes its messages between calls instead of waiting for all seventeen.
            step++;
            string stepStr = "";
            switch (step)
            {
                case 1:
                    stepStr = "SoftName: " + ClassSoftware.Soft;
                    break;
                case 2:
                    stepStr = "SoftVersion: " + ClassSoftware.Version;
                    break;
                case 3:
                    stepStr = "SystemName: " + ClassSoftware.OSName;
                    break;
                case 4:
                    stepStr = "SystemVersion: " + ClassSoftware.OSVersion;
                    break;
                case 5:
                    stepStr = "SystemSN: " + ClassSoftware.SN;
                    break;

                case 6:
                    stepStr = "BoardManufacturer: " + ClassHardware.GetBoardManufacturer();
                    break;

                case 7:
                    stepStr = "BoardModel: " + ClassHardware.GetBoardModel();
                    break;
                case 8:
                    stepStr = "BoardSN: " + ClassHardware.GetBoardSN();
                    break;
                case 9:
                    stepStr = "BiosSN: " + ClassHardware.GetBIOSSerialNumber();
                    break;
                case 10:
                    stepStr = "BiosDate: " + ClassHardware.GetBIOSReleaseDate();
                    break;
                case 11:
                    stepStr = "DiskSignature: " + ClassHardware.GetDiskDriveSignature();
                    break;
                case 12:
                    stepStr = "DiskSN: " + ClassHardware.GetVolumeSerialNumber();
                    break;
                case 13:
                    stepStr = "VideoCard: " + ClassHardware.GetVideoCard();
                    break;
                case 14:
                    stepStr = "ProcName: " + ClassHardware.GetProcessorName();
                    break;
                case 15:
                    stepStr = "ProcID: " + ClassHardware.GetProcessorID();
                    break;
                case 16:
                    // The list is read after the call, so the addresses come back through it. With
                    // no addresses the line has an empty value, and with one it is unnumbered.
                    // With more, each gets its own line numbered from 1, so two give "MacAddress
                    // #1: …" and "MacAddress #2: …" joined by a line break.
                    List<String> adds = new List<String>();
                    ClassHardware.GetMACAddressList(adds);
                    if (adds.Count == 0)
                        stepStr = "MacAddress: ";
                    else if (adds.Count == 1)
                        stepStr = "MacAddress: " + adds[0];
                    else
                    {
                        for (int i = 0; i < adds.Count; i++)
                        {
                            if (i > 0) stepStr += Environment.NewLine;
                            stepStr += "MacAddress #" + (i + 1).ToString() + ": " + adds[i];
                        }
                    }
                    break;
                
                case 17:
                    stepStr = "ActivationCode: " + ClassLic.ActivationCode;
                    break;
                
                default:
                    // Stopping the timer ends the sequence. Save is enabled only at this point, so
                    // the saved text contains every item.
                    timer1.Enabled = false;
                    toolSave.Enabled = true;
                    return;
            }

            // A line break is added only when text already exists, so the report has no leading
            // blank line; a multi-line MAC entry is appended as one block.
            if (txtInfo.Text != "") txtInfo.Text += Environment.NewLine;
            txtInfo.Text += stepStr;
        }

        /// <summary>
        /// Событие на кнопку "Сохранить"
        /// </summary>
        private void toolSave_Click(object sender, EventArgs e)
        {
            // The file sits in the application's startup folder under a fixed name, and the
            // confirmation appears once Encrypt returns.
            string file = Application.StartupPath + "\\System.dat";
            ClassCrypt.Encrypt(file, txtInfo.Text);
            MessageBox.Show(ClassLoc.Str("OperationComplete"), ClassLoc.Str("Save"),
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSystem));
            this.timer1 = new Timer(this.components);
            this.toolStrip1 = new ToolStrip();
            this.toolSave = new ToolStripButton();
            this.txtInfo = new TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // timer1
            //
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            //
            // toolStrip1
            //
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolSave });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(324, 39);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            //
            // toolSave
            //
            this.toolSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolSave.Image = Properties.Resources.Document_Disk;
            this.toolSave.ImageTransparentColor = Color.Magenta;
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new Size(36, 36);
            this.toolSave.Text = "Генерировать идентификационный код";
            this.toolSave.Click += new EventHandler(this.toolSave_Click);
            //
            // txtInfo
            //
            this.txtInfo.Dock = DockStyle.Fill;
            this.txtInfo.Location = new Point(0, 39);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = ScrollBars.Vertical;
            this.txtInfo.Size = new Size(324, 285);
            this.txtInfo.TabIndex = 4;
            //
            // FormSystem
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(324, 324);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSystem";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Сведения о системе";
            this.Load += new EventHandler(this.FormSystem_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
