/*
 * Previews a document's line items with a header and a grand total, and lets the user print from
 * the preview window. The header shows the document's product name, and each row also shows the
 * component's storage. Print stores the document and records, totals Num times Price into Summa,
 * and previews a Lorsarix.ClassDocument whose two hooked handlers read that data. btnPrint_Click,
 * registered through the base class's PrintButton, picks a printer and prints the same document,
 * showing a localized message if that fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

//=======================================================

namespace Comp
{
    public class ClassPrintNaR: ClassPrint
    {
        private ClassConfig Config;    // Конфигурация компонентов
        private ClassDoc Nacl;         // Ссылка на документ
        private List<ClassRec> Recs;
        /// <summary>
        /// Sum of Num * Price over all records, rebuilt by each Print call and printed as Total
        /// with two decimals.
        /// </summary>
        private float Summa;

        // PRIVATE -------------------------------
        private Lorsarix.ClassDocument _Doc = null;
    
        //**************************************************
        //                      I N I T
        //**************************************************
        public ClassPrintNaR(ClassConfig objConfig)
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
            // These fields read Nacl, which only Print assigns, so the document must not render
            // before Print has run.
            if (Field == "Num")      Value = Nacl.DocN;
            if (Field == "Product")  Value = Nacl.ProductName;
            if (Field == "Date")     Value = Nacl.Data.ToShortDateString();                                 
            if (Field == "Total")    Value = Summa.ToString("0.00");
        }
        // Таблица
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            // RowIndex is zero-based and indexes Recs directly; the SN shown comes from the record
            // itself.
            if (Field == "SN")       Value = Recs[RowIndex].SN.ToString();
            if (Field == "Name")     Value = Recs[RowIndex].Comp.Name;
            if (Field == "Vendor")   Value = Recs[RowIndex].Comp.ManufactName;
            if (Field == "Qty")      Value = Recs[RowIndex].Num.ToString();
            if (Field == "Price")    Value = Recs[RowIndex].Price.ToString("0.00");
            // Num 4 at Price 1.25 gives "5.00"; Summa in Print adds the same product for each row.
            if (Field == "Amount")   Value = (Recs[RowIndex].Num * Recs[RowIndex].Price).ToString("0.00");
            // The storage name is read from the component, not from the record.
            if (Field == "Storage")  Value = Recs[RowIndex].Comp.StoreName;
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
            // Zeroed first so a second Print call does not add to the previous total; with no
            // records Total prints "0.00".
            Summa         = 0;
            
            for (int i = 0; i < Recs.Count; i++) Summa += Recs[i].Num * Recs[i].Price;

            // Кнопка для печати в окне печати
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                // The base class's PrintButton receives btnPrint_Click so that printing can be
                // started from inside the preview.
                PrintButton(dlg, btnPrint_Click);

                // PREV
                dlg.Width = 860;
                dlg.Height = 660;
                dlg.UseAntiAlias = true;
                dlg.PrintPreviewControl.Zoom = 1.0;
                dlg.Document = _Doc.Document;

                try
                {
                    // Invalid printer settings or an exception while showing the preview return
                    // false; otherwise Print returns true once the modal dialog closes.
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
            // A cancelled printer dialog ends here silently.
            if (result != DialogResult.OK) return;

            try
            {
                // Only a successful Print returns early; invalid settings or an exception lead to
                // the warning below.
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
