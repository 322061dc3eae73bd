/*
 * Draws the caller's entries as a pie chart with a colour legend beside it. The constructor keeps
 * the list, and Load builds an eight-colour palette and adds every Summa into a total. Paint
 * relies on both of those and turns each entry's share of the total into a slice angle. Resize
 * invalidates the form so the chart and legend are redrawn to fit the new client area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comp {
    public class FormDiagram : Form {
        // Позиция и значение
        public class ClassDiagramData {
            public String Name { get; set; }   // Позиция в легенде
            public Single Summa { get; set; }  // Сумма
            public ClassDiagramData() {
            }
        }
        private List<ClassDiagramData> DiagramData;
        private List<Color> colors;
        /// <summary>
        /// Total of all entries' Summa, built once in Load; every sweep angle is a fraction of it.
        /// </summary>
        private Single Summa;
        private IContainer components;

        public FormDiagram(List<ClassDiagramData> newDiagramData) {
            InitializeComponent();
            Text = ClassLoc.St("Диаграмма|Chart");
            DiagramData = newDiagramData;
        }

        private void FormDiagram_Load(Object sender, EventArgs e) {
            // 8 цветов
            colors = new List<Color>();
            colors.Add(Color.Red);
            colors.Add(Color.Green);
            colors.Add(Color.Yellow);
            colors.Add(Color.Blue);
            colors.Add(Color.Magenta);
            colors.Add(Color.Lime);
            colors.Add(Color.Orange);
            colors.Add(Color.Gray);
            for (int i = 0; i < DiagramData.Count; i++) {
                Summa = Summa + DiagramData[i].Summa;
            }
        }

        private void FormDiagram_Paint(Object sender, PaintEventArgs e) {
            Brush brush = Brushes.White;
            e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
            Brush brushB = Brushes.Black;
            int Delta = 12; // Расстояние между краями формы и графиком
            // The pie is a square fitted to the shorter client side, less a Delta margin on each
            // side. At the initial 464 by 282 client size, Diametr is 282 - 24 = 258.
            int Diametr = this.ClientRectangle.Width >= this.ClientRectangle.Height ? this.ClientRectangle.Height : this.ClientRectangle.Width;
            Diametr = Diametr - 2 * Delta;
            Rectangle rect = new Rectangle(Delta, Delta, Diametr, Diametr);
            float startAngle = -90;// Начинем с 12 часов
            float sweptAngle = 0;
            for (int i = 0; i < DiagramData.Count; i++) {
                // Entries past the eighth all get Silver, so on the pie they look alike.
                if (i < colors.Count)
                    brushB = new SolidBrush(colors[i]);
                else
                    brushB = new SolidBrush(Color.Silver);
                Single DataSum = DiagramData[i].Summa;
                // Each slice covers DataSum/Summa of the circle and starts where the previous one
                // ended. Sums 30 and 90 give a total of 120, so the sweeps are 90 and 270 degrees,
                // and the first runs from -90 to 0.
                Single sweepAngle = DataSum * 360 / Summa;
                e.Graphics.FillPie(brushB, rect, startAngle + sweptAngle, sweepAngle);
                e.Graphics.DrawPie(Pens.Black, rect, startAngle + sweptAngle, sweepAngle);
                brushB.Dispose();
                sweptAngle = sweptAngle + sweepAngle;
            }
       
            // Делаем легенду
            brush = Brushes.Black;
            // The legend starts just right of the pie's square and both margins: 258 + 24 + 2 =
            // 284 at the initial size.
            int X = Diametr + 2 * Delta + 2;
            Rectangle rect1 = new Rectangle(X, Delta, this.ClientRectangle.Width - X, this.Font.Height * 2);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(ClassLoc.St("Легенда|Legend"), this.Font, brush, rect1, sf);
            sf.Dispose();
            for (int i = 0; i < DiagramData.Count; i++) {
                // Only the first eight entries get a legend row, since only they have their own
                // colour.
                if (i == colors.Count)
                    break;
                // Rows start below the two-line title band and step by the font height plus 3
                // pixels.
                int y = rect1.Height + 11 + i * (this.Font.Height + 3);
                Rectangle rect2 = new Rectangle(X, y, this.Font.Height, this.Font.Height - 1);
                using (Brush swatch = new SolidBrush(colors[i])) e.Graphics.FillRectangle(swatch, rect2);
                String SumVal = DiagramData[i].Name + " - " + DiagramData[i].Summa.ToString("0.00");
                e.Graphics.DrawString(SumVal, this.Font, brush, rect2.Left + rect2.Width * 2, y);
            }
        }

        private void FormDiagram_Resize(object sender, EventArgs e) {
            Invalidate();
        }

        protected override void Dispose(Boolean disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Этот метод вызыватся внутри конструктора
        private void InitializeComponent() {
            this.SuspendLayout();
            //
            // FormDiagram
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 282);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "FormDiagram";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Диаграмма";
            this.Load += new System.EventHandler(this.FormDiagram_Load);
            this.Paint += new PaintEventHandler(this.FormDiagram_Paint);
            Resize += new EventHandler(FormDiagram_Resize);
            this.ResumeLayout(false);

        }
    }
}
