/*
 * Prints a bill of materials for one product through a ClassDocument. The table handler gives the
 * position, name, quantity and note for each BOM row. The report handler gives the product name
 * and the total piece count. Print stores the lists and sums the count before the dialog opens,
 * because both handlers read them during layout.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lorsarix;
namespace Comp {
    /// <summary>
    /// Класс печати перечня элементов - формат А4
    /// </summary>
    public class ClassPrintEl : ClassPrint {
        //Перечень элементов
        ClassProduct Product;
        //Компоненты (детали)
        List<ClassBOM> Complects;
        //Настройки
        ClassConfig Config;
        // Счетчик компонентов
        private int Count;
        //Семейство элементов печати
        ClassDocument _Doc;
        public ClassPrintEl(ClassConfig objConfig) {
            Config = objConfig;
            _Doc = new ClassDocument();
            _Doc.EventFieldReport+= new ClassDocument.EventHandlerFieldReport(this._Doc_EventFieldReport);
            _Doc.EventFieldTable+= new ClassDocument.EventHandlerFieldTable(this._Doc_EventFieldTable);
        }

        private void _Doc_EventFieldReport(string Field, ref string Value) {
            if (Field == "Product") { Value = Product.Name; return; }
            // Count is the sum of all quantities, not the number of rows.
            if (Field == "Total") { Value = Count.ToString(); return; }
        }
        /// <summary>
        /// RowIndex indexes Complects directly; SN comes from each BOM entry rather than from the
        /// row index.
        /// </summary>
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value) {
            if (Field == "SN") { Value = Complects[RowIndex].SN.ToString(); return; }
            if (Field == "Pos") { Value = Complects[RowIndex].Position; return; }
            if (Field == "Name") { Value = Complects[RowIndex].PartName; return; }
            if (Field == "Qty") { Value = Complects[RowIndex].Num.ToString(); return; }
            if (Field == "Note") { Value = Complects[RowIndex].Note; return; }
        }

        /// <summary>
        /// Печать перечня элементов
        /// </summary>
        public bool Print(bool OnlyPreview, Report objReport, ClassProduct objProduct, List<ClassBOM> objComplects) {

            _Doc.Rep = objReport;
            // One table row per BOM entry.
            _Doc.RowCount = objComplects.Count;
            Product = objProduct;
            Complects = objComplects;

            Count = 0;
            // Recomputed from zero on each call. For example, quantities 2, 1 and 4 give a total
            // of 7.
            for (int j = 0; j < Complects.Count; j++) Count += Complects[j].Num;

            if (OnlyPreview) {
                using (PrintPreviewDialog dlg = new PrintPreviewDialog()) {
                    // Preview window and zoom are fixed, whatever the report's page orientation.
                    dlg.Width = 860;
                    dlg.Height = 660;
                    dlg.UseAntiAlias = true;
                    dlg.PrintPreviewControl.Zoom = 1d;
                    dlg.Document = _Doc.Document;

                    try {
                        if (dlg.Document.PrinterSettings.IsValid) dlg.ShowDialog();
                        else return false;
                    }
                    catch {
                        return false;
                    }
                }

            }
            else {
                PrintDialog dlg = new PrintDialog();
                dlg.Document = _Doc.Document;
                DialogResult result = dlg.ShowDialog();
                // Cancelling the printer dialog still returns true. False is returned only for
                // invalid printer settings or an exception.
                if (result != DialogResult.OK) return true;
                try {
                    if (dlg.Document.PrinterSettings.IsValid) _Doc.Document.Print();
                    else return false;
                }
                catch {
                    return false;
                }
            }

            return true;

        }
    }
}
