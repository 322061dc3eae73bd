/*
 * Prints or previews a per-record summary of incoming and outgoing quantities and amounts for a
 * period, with grand totals in the header fields. Print stores the period caption and ClassRecPrim
 * records and sums the four per-record figures into CountIn, SummaIn, CountOut and SummaOut. It
 * then shows either a preview or a printer dialog followed by printing. The Lorsarix.ClassDocument
 * built in the constructor calls the two hooked handlers to fill header fields from those totals
 * and table cells from the records.
 */
using System.Collections.Generic;
using System.Windows.Forms;

//===============================================

namespace Comp
{
    public class ClassPrintOb: ClassPrint
    {
        private ClassConfig Config;    // Конфигурация компонентов

        private string CaptionPeriod;
        private List<ClassRecPrim> Recs;
        /// <summary>
        /// The four totals are zeroed and rebuilt by every Print call; the header handler only
        /// formats them.
        /// </summary>
        private int CountIn;
        private float SummaIn;
        private int CountOut;
        private float SummaOut;
                                
        // PRIVATE -------------------------------
        private Lorsarix.ClassDocument _Doc = null;
        
        //**************************************************
        //                      I N I T
        //**************************************************
        public ClassPrintOb(ClassConfig objConfig)
        {
            this.Config = objConfig;
            _Doc = new Lorsarix.ClassDocument();
            _Doc.EventFieldReport += new Lorsarix.ClassDocument.EventHandlerFieldReport(_Doc_EventFieldReport);
            _Doc.EventFieldTable  += new Lorsarix.ClassDocument.EventHandlerFieldTable (_Doc_EventFieldTable);
        }                
                
        //**************************************************
        //                  E V E N T
        //**************************************************
        private void _Doc_EventFieldReport(string Field, ref string Value)
        {
            if (Field == "Period") Value = CaptionPeriod;
            // Quantity totals print as plain integers and amount totals as floats with two
            // decimals.
            if (Field == "TotalInQty") Value = CountIn.ToString();
            if (Field == "TotalInAmount") Value = SummaIn.ToString("0.00");
            if (Field == "TotalOutQty") Value = CountOut.ToString();
            if (Field == "TotalOutAmount") Value = SummaOut.ToString("0.00");
        }
        // Таблица
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            if (Field == "SN")       Value = Recs[RowIndex].SN.ToString();
            if (Field == "CompName") Value = Recs[RowIndex].CompName;
            // Row cells show the record's own figures rather than values derived from the totals;
            // RowIndex is zero-based and indexes Recs directly.
            if (Field == "InQty")      Value = Recs[RowIndex].CountIn.ToString();
            if (Field == "InAmount")    Value = Recs[RowIndex].SummaIn.ToString("0.00");
            if (Field == "OutQty")     Value = Recs[RowIndex].CountOut.ToString();
            if (Field == "OutAmount")   Value = Recs[RowIndex].SummaOut.ToString("0.00");
        }
        
        //**************************************************
        //                P R I N T
        //**************************************************
        public bool Print(bool OnlyPreview, Lorsarix.Report objReport, string newCaptionPeriod, List<ClassRecPrim> objRecs)
        {
            // Передать данные
            _Doc.Rep      = objReport;                      
            // RowCount and the table handler read the same list; an empty list gives zero rows,
            // and the totals print as 0 and "0.00".
            _Doc.RowCount = objRecs.Count;

            CaptionPeriod   = newCaptionPeriod;
            Recs            = objRecs;
                        
            // Подсчет
            CountIn  = 0;
            SummaIn  = 0.0f;
            CountOut = 0;
            SummaOut = 0.0f;

            // Example: records with In 2 / 10.5 and 3 / 4.5 give TotalInQty "5" and TotalInAmount
            // "15.00"; the Out totals are summed the same way.
            for (int i = 0; i < Recs.Count; i++)
            {
                CountIn+= Recs[i].CountIn;
                SummaIn+= Recs[i].SummaIn;
                CountOut+= Recs[i].CountOut;
                SummaOut+= Recs[i].SummaOut;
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
                // Cancel returns true with nothing printed; false means invalid settings or an
                // exception while printing.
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
