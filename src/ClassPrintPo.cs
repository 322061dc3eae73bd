/*
 * Prints or previews a table of ClassRecPrim records for a period, one row per record with its
 * vendor name, and shows a total quantity and amount in the header fields. Print stores the period
 * caption and records, and sums CountIn and SummaIn over all records into Count and Summa. It then
 * shows either a preview or a printer dialog followed by printing. The Lorsarix.ClassDocument
 * built in the constructor calls the two hooked handlers to fill header fields from the totals and
 * table cells from the records.
 */
using System.Collections.Generic;
using System.Windows.Forms;

//===============================================

namespace Comp
{
    public class ClassPrintPo: ClassPrint
    {
        private ClassConfig Config;    // Конфигурация компонентов
        private List<ClassRecPrim> Recs;

        private string CaptionPeriod;
        /// <summary>
        /// Count and Summa are rebuilt by each Print call; the header handler only formats them.
        /// </summary>
        private int Count;
        private float Summa;
                                
        // PRIVATE -------------------------------
        private Lorsarix.ClassDocument _Doc = null;
        
        //**************************************************
        //                      I N I T
        //**************************************************
        public ClassPrintPo(ClassConfig objConfig)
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
            if (Field == "Period") Value = CaptionPeriod;
            // TotalQty is the sum of each record's CountIn, the value in the Qty column, not the
            // Count shown under Pos.
            if (Field == "TotalQty") Value = Count.ToString();
            if (Field == "TotalAmount") Value = Summa.ToString("0.00");
        }
        // Таблица
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            if (Field == "SN")       Value = Recs[RowIndex].SN.ToString();
            if (Field == "Vendor")   Value = Recs[RowIndex].VendorName;
            // Pos shows the record's Count and Qty its CountIn; RowIndex is zero-based and indexes
            // Recs directly.
            if (Field == "Pos")      Value = Recs[RowIndex].Count.ToString();
            if (Field == "Qty")      Value = Recs[RowIndex].CountIn.ToString();
            if (Field == "Amount")    Value = Recs[RowIndex].SummaIn.ToString("0.00");
        }
        
        //**************************************************
        //                P R I N T
        //**************************************************
        public bool Print(bool OnlyPreview, Lorsarix.Report objReport, string newCaptionPeriod, List<ClassRecPrim> objRecs)
        {
            // Передать данные
            _Doc.Rep      = objReport;                      
            // RowCount and the table handler read the same list; an empty list gives zero rows and
            // totals of 0 and "0.00".
            _Doc.RowCount = objRecs.Count;

            CaptionPeriod   = newCaptionPeriod;
            Recs            = objRecs;
                        
            // Подсчет
            Count = 0;
            Summa     = 0.0f;
            // Example: CountIn 4 and 6 with SummaIn 12.5 and 7.5 give TotalQty "10" and
            // TotalAmount "20.00".
            for (int i = 0; i < Recs.Count; i++)
            {
                Count+= Recs[i].CountIn;
                Summa+= Recs[i].SummaIn;
            }
                        
            // Preview opens a dialog that is disposed when its block ends; otherwise the printer
            // dialog comes first, and printing follows only on OK.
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
                        // Invalid printer settings return false before the preview shows; an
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
                // Cancel returns true; only invalid settings or an exception give false.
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
