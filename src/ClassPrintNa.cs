/*
 * Previews a document's line items with a header and a grand total, and lets the user print from
 * the preview window. Print stores the document and its records, sums Num times Price over all
 * records into Summa, and then previews a Lorsarix.ClassDocument. The document's two hooked
 * handlers fill header fields and table cells from that stored data. The print button registered
 * through the base class's PrintButton runs btnPrint_Click, which asks for a printer and prints
 * the same document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

//=======================================================

namespace Comp
{
    public class ClassPrintNa: ClassPrint
    {
        private ClassConfig Config;    // Конфигурация компонентов
        private ClassDoc Nacl;         // Ссылка на документ
        private List<ClassRec> Recs;
        /// <summary>
        /// Grand total of Num * Price over Recs; each Print call recomputes it, and the Total field
        /// shows it with two decimals.
        /// </summary>
        private float Summa;

        // PRIVATE -------------------------------
        private Lorsarix.ClassDocument _Doc = null;
    
        //**************************************************
        //                      I N I T
        //**************************************************
        public ClassPrintNa(ClassConfig objConfig)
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
            // Nacl is assigned only by Print, so these lookups depend on Print having run before
            // the document renders.
            if (Field == "Num")      Value = Nacl.DocN;
            if (Field == "Vendor")   Value = Nacl.ProviderName;
            if (Field == "Date")     Value = Nacl.Data.ToShortDateString();                                 
            if (Field == "Total")    Value = Summa.ToString("0.00");
        }
        // Таблица
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            // SN is taken from the record rather than from RowIndex; rows appear in the order of
            // Recs.
            if (Field == "SN")       Value = Recs[RowIndex].SN.ToString();
            if (Field == "Name")     Value = Recs[RowIndex].Comp.Name;
            if (Field == "Vendor")   Value = Recs[RowIndex].Comp.ManufactName;
            if (Field == "Qty")      Value = Recs[RowIndex].Num.ToString();
            if (Field == "Price")    Value = Recs[RowIndex].Price.ToString("0.00");
            // The amount is computed here, not read from the record: Num 3 at Price 2.5 gives
            // "7.50". This is the same product that Print adds into Summa.
            if (Field == "Amount")   Value = (Recs[RowIndex].Num * Recs[RowIndex].Price).ToString("0.00");
            if (Field == "PartNumber") Value = Recs[RowIndex].Comp.PartNumber;
            if (Field == "UOM")      Value = Recs[RowIndex].UnitSymbol;            
        }
        
        //**************************************************
        //              P R I N T
        //**************************************************
        public bool Print(Lorsarix.Report objReport, ClassDoc objNacl, List<ClassRec> objRecs)
        {
            // Передать данные
            _Doc.Rep      = objReport;
            _Doc.RowCount = objRecs.Count;
            Nacl          = objNacl;
            Recs          = objRecs;
            // Summa is reset before summing, so repeated Print calls do not add to an earlier
            // total; an empty list leaves 0 and Total shows "0.00".
            Summa         = 0;
            
            for (int i = 0; i < Recs.Count; i++) Summa += Recs[i].Num * Recs[i].Price;

            // Кнопка для печати в окне печати
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                // Registers btnPrint_Click on the preview dialog through the base class before the
                // dialog is shown.
                PrintButton(dlg, btnPrint_Click);

                // PREV
                dlg.Width = 860;
                dlg.Height = 660;
                dlg.UseAntiAlias = true;
                dlg.PrintPreviewControl.Zoom = 1.0;
                dlg.Document = _Doc.Document;

                try
                {
                    // Returns false without showing anything when the printer settings are
                    // invalid, and also when showing throws; otherwise it returns true after the
                    // modal preview closes.
                    if (!dlg.Document.PrinterSettings.IsValid) return false;
                    dlg.ShowDialog();
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }
        
        // ПЕЧАТЬ
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintDialog dlg = new PrintDialog();
            dlg.Document = _Doc.Document;

            DialogResult result = dlg.ShowDialog();
            // Cancelling the printer dialog simply returns, with no message.
            if (result != DialogResult.OK) return;

            try
            {
                // An invalid printer and an exception from Print both fall through to the message
                // below; only a successful Print returns early.
                if (dlg.Document.PrinterSettings.IsValid) { _Doc.Document.Print(); return; }
            }
            catch
            {
            }
            // Принтер недоступен или печать не удалась
            MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str("Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
