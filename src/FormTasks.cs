/*
 * Shows tasks from the database in a read-only grid filtered by description and topic, and lets
 * the user add, edit, delete and print them. Tasks is one list bound once to the grid. RefreshData
 * refills it through DB.TasksLoad after every search and every change, and also enables or
 * disables Edit and Delete. Add and edit both go through EditTask, which opens FormTask on a
 * ClassTask and hands it to SaveTask, the one place that decides between insert and update.
 * Printing loads the report named in Config and passes a copy of the loaded list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorsarix;

namespace Comp
{
    /// <summary>
    /// Список задач: новая или выбранная задача изменяется в окне FormTask и сохраняется в базе,
    /// список печатается
    /// </summary>
    public class FormTasks : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton toolAdd;
        private ToolStripButton toolEdit;
        private ToolStripButton toolDel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolView;
        private ToolStripButton toolPrint;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripTextBox txtTask;
        private ToolStripTextBox txtTopic;
        private ToolStripButton toolFind;
        private DataGridView grid;

        private ClassDB DB;                                                     //Подключение к базе данных
        private ClassConfig Config;                                             //Конфигурация
        /// <summary>
        /// DB.TasksLoad fills this list in place, and the grid stays bound to this same instance,
        /// so its rows are ClassTask objects.
        /// </summary>
        private ClassList<ClassTask> Tasks;                                     //Задачи

        public FormTasks(ClassDB objDB, ClassConfig objConfig)
        {
            InitializeComponent();
            this.Text = ClassLoc.St("Задачи|Tasks");
            toolAdd.Text = ClassLoc.Str("Add") + "...";
            toolEdit.Text = ClassLoc.St("Изменить|Edit") + "...";
            toolDel.Text = ClassLoc.Str("Delete");
            toolView.Text = ClassLoc.Str("Preview");
            toolPrint.Text = ClassLoc.Str("Print") + "...";
            txtTask.ToolTipText = ClassLoc.St("Описание|Description");
            txtTopic.ToolTipText = ClassLoc.St("Тема|Topic");
            toolFind.Text = ClassLoc.St("Найти|Find");
            txtTask.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
            txtTopic.TextBox.MinimumSize = new System.Drawing.Size(100, 0);

            DB = objDB;
            Config = objConfig;
            Tasks = new ClassList<ClassTask>();
            ClassKeyPressed.ControlForm(Config, this);                          //Управление с клавиатуры
        }

        private void FormTasks_Load(object sender, EventArgs e)
        {
            // Without this the grid would add a column for every public property; each column
            // added below binds to the property of the same name.
            grid.AutoGenerateColumns = false;
            AddColumn("SN", ClassLoc.Str("NoP"), 40);
            AddColumn("Data", ClassLoc.Str("Date"), 80);
            AddColumn("Name", ClassLoc.St("Описание|Description"), 250);
            AddColumn("Duration", ClassLoc.St("Длительность|Duration"), 80);
            AddColumn("Topic", ClassLoc.St("Тема|Topic"), 120);
            AddColumn("Priority", ClassLoc.St("Приоритет|Priority"), 70);
            AddColumn("Note", ClassLoc.St("Примечание|Note"), 120);
            AddColumn("StateName", ClassLoc.St("Состояние|State"), 100);
            // "d" shows the Data column as a short date in the current culture.
            grid.Columns["Data"].DefaultCellStyle.Format = "d";
            grid.DataSource = Tasks;
            RefreshData();
        }

        private void AddColumn(string Name, string Header, int Width)
        {
            grid.Columns.Add(Name, Header);
            grid.Columns[Name].DataPropertyName = Name;
            grid.Columns[Name].Width = Width;
        }

        //Загрузка задач по условиям поиска
        private void RefreshData()
        {
            DB.TasksLoad(Tasks, txtTask.Text, txtTopic.Text);
            // An empty result, for example after a search with no matches, disables Edit and
            // Delete.
            toolEdit.Enabled = toolDel.Enabled = Tasks.Count > 0;
        }

        /// <summary>
        /// Сохраняет задачу в базе: новую (ID = 0) добавляет, иначе изменяет; затем список
        /// загружается заново
        /// </summary>
        public bool SaveTask(ClassTask Task)
        {
            // A new task has ID 0: TaskAdd returns its new ID, say 17, which is stored on the
            // task. Success therefore means a nonzero ID, and a later save of the same object is
            // an update. The list is reloaded whether or not the save succeeded.
            bool Res = Task.ID == 0 ? (Task.ID = DB.TaskAdd(Task)) != 0 : DB.TaskEdit(Task);
            RefreshData();
            return Res;
        }

        //Задача изменяется в окне FormTask и сохраняется
        private void EditTask(ClassTask Task)
        {
            // Cancelling FormTask saves nothing. A failed save is reported, and SaveTask has
            // already reloaded the list by then.
            if (new FormTask(Task).ShowDialog(this) == DialogResult.OK && !SaveTask(Task))
                MessageBox.Show(ClassLoc.Str("FailedSaveData"), ClassLoc.Str("Save"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void toolAdd_Click(object sender, EventArgs e)
        {
            EditTask(new ClassTask());
        }

        private void toolEdit_Click(object sender, EventArgs e)
        {
            // The bound item is the ClassTask object from Tasks, so the editor works on that
            // instance.
            if (grid.CurrentRow != null) EditTask((ClassTask)grid.CurrentRow.DataBoundItem);
        }

        private void toolDel_Click(object sender, EventArgs e)
        {
            if (grid.CurrentRow == null) return;
            if (MessageBox.Show(ClassLoc.Str("DeleteRecord") + "?", ClassLoc.Str("ConfirmationRequired"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            // Delete is given the whole ClassTask, not its ID, and the list is reloaded whether or
            // not it succeeds.
            if (!DB.TaskDel((ClassTask)grid.CurrentRow.DataBoundItem))
                MessageBox.Show(ClassLoc.Str("FailedSaveData"), ClassLoc.Str("Delete"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            RefreshData();
        }

        private void toolFind_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so double-clicking a header does not open the
            // editor.
            if (e.RowIndex >= 0) toolEdit_Click(sender, e);
        }

        private void toolView_Click(object sender, EventArgs e)
        {
            // Print returns false both when the report cannot be loaded and when printing fails;
            // both cases are reported as no printer available.
            if (!Print(true))
                MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Preview"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            if (!Print(false))
                MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        //Печать списка задач; OnlyPreview - только предварительный просмотр
        private bool Print(bool OnlyPreview)
        {
            Report R = ClassPrint.LoadReport(Config.ReportTaskList);
            if (R == null) return false;
            // ToList passes a copy of the tasks from the last load, with the filter used by that
            // load.
            return new ClassPrintTL(Config).Print(OnlyPreview, R, Tasks.ToList());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolAdd = new System.Windows.Forms.ToolStripButton();
            this.toolEdit = new System.Windows.Forms.ToolStripButton();
            this.toolDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolView = new System.Windows.Forms.ToolStripButton();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.txtTask = new System.Windows.Forms.ToolStripTextBox();
            this.txtTopic = new System.Windows.Forms.ToolStripTextBox();
            this.toolFind = new System.Windows.Forms.ToolStripButton();
            this.grid = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAdd,
            this.toolEdit,
            this.toolDel,
            this.toolStripSeparator1,
            this.toolView,
            this.toolPrint,
            this.toolStripSeparator2,
            this.txtTask,
            this.txtTopic,
            this.toolFind});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(844, 39);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolAdd
            // 
            this.toolAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAdd.Image = global::Comp.Properties.Resources.Document_2_Add;
            this.toolAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAdd.Name = "toolAdd";
            this.toolAdd.Size = new System.Drawing.Size(36, 36);
            this.toolAdd.Text = "Добавить...";
            this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
            // 
            // toolEdit
            // 
            this.toolEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolEdit.Image = global::Comp.Properties.Resources.Document_2_Check;
            this.toolEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEdit.Name = "toolEdit";
            this.toolEdit.Size = new System.Drawing.Size(36, 36);
            this.toolEdit.Text = "Изменить...";
            this.toolEdit.Click += new System.EventHandler(this.toolEdit_Click);
            // 
            // toolDel
            // 
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new System.Drawing.Size(55, 36);
            this.toolDel.Text = "Удалить";
            this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolView
            // 
            this.toolView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolView.Image = global::Comp.Properties.Resources.Document_2_Search;
            this.toolView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolView.Name = "toolView";
            this.toolView.Size = new System.Drawing.Size(36, 36);
            this.toolView.Text = "Просмотр";
            this.toolView.Click += new System.EventHandler(this.toolView_Click);
            // 
            // toolPrint
            // 
            this.toolPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPrint.Image = global::Comp.Properties.Resources.Document_Print;
            this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new System.Drawing.Size(36, 36);
            this.toolPrint.Text = "Печать...";
            this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // txtTask
            // 
            this.txtTask.Name = "txtTask";
            this.txtTask.Size = new System.Drawing.Size(150, 25);
            // 
            // txtTopic
            // 
            this.txtTopic.Name = "txtTopic";
            this.txtTopic.Size = new System.Drawing.Size(100, 25);
            // 
            // toolFind
            // 
            this.toolFind.Name = "toolFind";
            this.toolFind.Size = new System.Drawing.Size(45, 36);
            this.toolFind.Text = "Найти";
            this.toolFind.Click += new System.EventHandler(this.toolFind_Click);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 39);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(844, 266);
            this.grid.TabIndex = 1;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            // 
            // FormTasks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 305);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.toolStrip1);
            this.MinimizeBox = false;
            this.Name = "FormTasks";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Задачи";
            this.Load += new System.EventHandler(this.FormTasks_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
