/*
 * Prints a list of components broken into groups. The table handler gives each row's fields from
 * the component list. The group-header handler decides, row by row, whether a group heading goes
 * before that row. GroupID carries the previous row's group between those calls and is reset at
 * the start of each layout pass. Print stores the report, row count and list before opening the
 * preview or the printer, because the handlers read them while the document is laid out.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lorsarix;
namespace Comp {
    /// <summary>
    /// Класс печати перечня компонентов с разбивкой по группам
    /// </summary>
    public class ClassPrintCo : ClassPrint {
        //Настройки
        ClassConfig Config;
        //Перечень компонентов для справки
        private BindingList<ClassComponent> Comps;
        //Текущий идентификатор группы
        private int GroupID;
        //Семейство элементов печати
        ClassDocument _Doc;
        public ClassPrintCo(ClassConfig objConfig) {
            Config = objConfig;
            _Doc = new ClassDocument();
            _Doc.EventFieldTable += new ClassDocument.EventHandlerFieldTable(_Doc_EventFieldTable);
            _Doc.EventGroupHeader += new ClassDocument.EventHandlerGroupHeader(_Doc_EventGroupHeader);
            // Reset at the start of every layout pass so the first row again gets a group header; a
            // print from the preview lays the document out again and would otherwise skip it.
            _Doc.Document.BeginPrint += delegate { GroupID = -1; };
        }
        /// <summary>
        /// RowIndex is used directly as an index into Comps; unknown field names leave Value
        /// unchanged.
        /// </summary>
        void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value) {
            if (Field == "SN") { Value = (RowIndex + 1).ToString(); return; }
            if (Field == "CompName") { Value = Comps[RowIndex].Name; return; }
            if (Field == "ID") { Value = Comps[RowIndex].Code; return; }
            if (Field == "Size") { Value = Comps[RowIndex].BodyName; return; }
            if (Field == "Manufact") { Value = Comps[RowIndex].ManufactName; return; }
            if (Field == "PartNumber") { Value = Comps[RowIndex].PartNumber; return; }
            if (Field == "OrderCode") { Value = Comps[RowIndex].sOrderCodes; return; }
            if (Field == "Storage") { Value = Comps[RowIndex].StoreName; return; }
            if (Field == "Description") { Value = Comps[RowIndex].Description; return; }
            if (Field == "GroupName") { Value = Comps[RowIndex].Group.Name; return; }
        }
        /// <summary>
        /// A heading is asked for only when the row's group ID differs from the one before. The
        /// list therefore needs to be ordered by group to get one heading per group: groups 3, 3, 5
        /// give headings before rows 0 and 2, while 3, 5, 3 give three headings. The answer depends
        /// on these calls arriving in row order.
        /// </summary>
        void _Doc_EventGroupHeader(int RowIndex, out bool FlagPrint) {
            FlagPrint = false;
            if (Comps[RowIndex].Group.ID != GroupID) {
                GroupID = Comps[RowIndex].Group.ID;
                FlagPrint = true;
            }
        }
        /// <summary>
        /// Печать справки
        /// </summary>
        public bool Print(bool OnlyPreview, Lorsarix.Report objReport, BindingList<ClassComponent> objComponents) {

            _Doc.Rep = objReport;
            // One table row per component, indexed the same way as Comps in both handlers.
            _Doc.RowCount = objComponents.Count;
            Comps = objComponents;

            if (OnlyPreview) {
                using (PrintPreviewDialog dlg = new PrintPreviewDialog()) {
                    dlg.UseAntiAlias = true;
                    dlg.Document = _Doc.Document;

                    // Landscape pages get a wider window at 80% zoom; portrait pages show at 100%.
                    if (objReport.Page.Orientation == ClassPage.ePage.Landscape) {
                        dlg.Width = 950;
                        dlg.Height = 670;
                        dlg.PrintPreviewControl.Zoom = 0.8d;
                    }
                    else {
                        dlg.Width = 860;
                        dlg.Height = 660;
                        dlg.PrintPreviewControl.Zoom = 1d;
                    }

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
