/*
 * Prints or previews a list of ClassRecPrim records for one named component. Each row shows a
 * product name, a position string and a count, and the header shows the name and the largest
 * count. Print stores the name and records, scans the records for that largest count, and then
 * shows either a preview or a printer dialog followed by printing. The constructor's
 * Lorsarix.ClassDocument calls the two hooked handlers to fill the header and table cells from the
 * stored data.
 */
using System.Collections.Generic;
using System.Windows.Forms;

//===============================================

namespace Comp
{
    public class ClassPrintPr: ClassPrint
    {
        private ClassConfig Config;    // Конфигурация компонентов
        private string ComponentName;
        private List<ClassRecPrim> Recs;
        /// <summary>
        /// Largest Count among the records, recomputed by each Print call.
        /// </summary>
        private int MaxCount;
                
        // PRIVATE -------------------------------
        private Lorsarix.ClassDocument _Doc = null;
        
        //**************************************************
        //                      I N I T
        //**************************************************
        public ClassPrintPr(ClassConfig objConfig)
        {
            this.Config       = objConfig;
            _Doc              = new Lorsarix.ClassDocument();
            _Doc.EventFieldReport += new Lorsarix.ClassDocument.EventHandlerFieldReport(_Doc_EventFieldReport);
            _Doc.EventFieldTable  += new Lorsarix.ClassDocument.EventHandlerFieldTable (_Doc_EventFieldTable);
        }                
                
        //**************************************************
        //                  E V E N T
        //**************************************************
        private void _Doc_EventFieldReport(string Field, ref string Value)
        {
            // The component name comes unchanged from the Print caller.
            if (Field == "Name") Value = ComponentName;
            if (Field == "MaxQty") Value = MaxCount.ToString();
        }
        // Таблица
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            if (Field == "SN")       Value = Recs[RowIndex].SN.ToString();
            if (Field == "Product")  Value = Recs[RowIndex].ProductName;
            // Ref shows the record's Position string as it is.
            if (Field == "Ref")      Value = Recs[RowIndex].Position;
            if (Field == "Qty")      Value = Recs[RowIndex].Count.ToString();
        }
        
        //**************************************************
        //                P R I N T
        //**************************************************
        public bool Print(bool OnlyPreview, Lorsarix.Report objReport, string newComponentName, List<ClassRecPrim> objRecs)
        {
            // Передать данные
            _Doc.Rep      = objReport;                      
            // RowCount and the table handler read the same list, and RowIndex is zero-based into
            // it.
            _Doc.RowCount = objRecs.Count;

            ComponentName   = newComponentName;
            Recs            = objRecs;
                        
            // Подсчет
            MaxCount = 0;
            // Starting from 0, counts of 2, 5 and 3 give MaxQty "5"; an empty list, or one with no
            // count above 0, leaves 0.
            for (int i = 0; i < Recs.Count; i++)
            {
                if (Recs[i].Count > MaxCount) MaxCount = Recs[i].Count;
            }
                        
            // The preview dialog is disposed when its block ends; the print branch shows only the
            // printer dialog.
            if (OnlyPreview)
            {
                // PREV:
                using (PrintPreviewDialog dlg = new PrintPreviewDialog())
                {
                    dlg.Width = 860;
                    dlg.Height = 660;
                    dlg.UseAntiAlias = true;
                    dlg.PrintPreviewControl.Zoom = 1.0;
                    dlg.Document = _Doc.Document;

                    try
                    {
                        // Invalid printer settings return false before the preview opens; an
                        // exception while showing also returns false.
                        if (!dlg.Document.PrinterSettings.IsValid) return false;
                        dlg.ShowDialog();
                    }
                    catch
                    {
                        return false;
                    }
                }

            } else
            {
                // PRINT:
                PrintDialog dlg = new PrintDialog();
                dlg.Document = _Doc.Document;

                DialogResult result = dlg.ShowDialog();
                // A cancelled printer dialog returns true with nothing printed; false means
                // invalid settings or an exception.
                if (result != DialogResult.OK) return true;

                try
                {
                    if (!dlg.Document.PrinterSettings.IsValid) return false;
                    _Doc.Document.Print();
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }
    }
}
