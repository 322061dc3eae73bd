/*
 * Prints or previews a table of records under a vendor caption and a period caption, with header
 * totals for positions, quantity and amount. Print stores the captions and records and walks the
 * records once to compute Positions, Count and Summa. It then shows either a preview or a printer
 * dialog followed by printing. The constructor's Lorsarix.ClassDocument calls the two hooked
 * handlers, which fill header fields from the captions and totals and table cells from the
 * records.
 */
using System.Collections.Generic;
using System.Windows.Forms;

//===============================================

namespace Comp
{
    public class ClassPrintNo: ClassPrint
    {
        private ClassConfig Config;    // Конфигурация компонентов
        private List<ClassRec> Recs;

        /// <summary>
        /// Both captions come ready-made from the caller and are printed unchanged.
        /// </summary>
        private string CaptionProvider;
        private string CaptionPeriod;
        private int Positions;
        /// <summary>
        /// Positions, Count and Summa are zeroed and rebuilt by each Print call; the header handler
        /// only formats them.
        /// </summary>
        private int Count;
        private float Summa;
                        
        // PRIVATE -------------------------------
        private Lorsarix.ClassDocument _Doc = null;
        
        //**************************************************
        //                      I N I T
        //**************************************************
        public ClassPrintNo(ClassConfig objConfig)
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
            if (Field == "Vendor") Value = CaptionProvider;
            if (Field == "Period") Value = CaptionPeriod;
            if (Field == "TotalPos") Value = Positions.ToString();
            if (Field == "TotalQty") Value = Count.ToString();
            if (Field == "TotalAmount") Value = Summa.ToString("0.00");
        }
        // Таблица
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            if (Field == "SN")       Value = Recs[RowIndex].SN.ToString();
            if (Field == "CompName") Value = Recs[RowIndex].CompName;
            if (Field == "Qty")      Value = Recs[RowIndex].Num.ToString();
            // The Price and Amount cells use the record's preformatted strings, while the header
            // total is computed in Print from Num and Price.
            if (Field == "Price")    Value = Recs[RowIndex].sPrice;
            if (Field == "Amount")   Value = Recs[RowIndex].sSumma;
        }
        
        //**************************************************
        //                P R I N T
        //**************************************************
        public bool Print(bool OnlyPreview, Lorsarix.Report objReport, string newCaptionPeriod, string newCaptionProvider, List<ClassRec> objRecs)
        {
            // Передать данные
            _Doc.Rep      = objReport;                      
            // RowCount and the table handler read the same list, and RowIndex is zero-based into
            // it; an empty list gives zero rows and all totals stay 0.
            _Doc.RowCount = objRecs.Count;

            CaptionPeriod   = newCaptionPeriod;
            CaptionProvider = newCaptionProvider;
            Recs            = objRecs;
                        
            // Подсчет
            Positions = 0;
            Count     = 0;
            Summa     = 0.0f;
            string CompName = "";
            for (int i = 0; i < Recs.Count; i++)
            {
                // Positions grows whenever a record's Comp.Name differs from the name kept at the
                // last increase, so the result depends on the order of the records.
                if (Recs[i].Comp.Name != CompName) {CompName = Recs[i].CompName;Positions++;}
                Count+= Recs[i].Num;
                // Example: Num 2 at Price 1.5 and Num 1 at Price 4 give TotalQty "3" and
                // TotalAmount "7.00".
                Summa+= Recs[i].Num * Recs[i].Price;
            }
                        
            // The preview dialog is disposed at the end of its block; the print branch goes
            // straight to choosing a printer.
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
                        // Invalid printer settings return false before anything is shown, as does
                        // any exception from the dialog.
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
                // Cancel returns true with nothing printed; false is reserved for invalid settings
                // or a print exception.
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
