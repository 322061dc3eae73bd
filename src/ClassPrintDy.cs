/*
 * Prints the price history of one component. The output is a table of purchase records plus a
 * header giving the component, the period and the minimum, maximum and spread of prices. Print
 * stores the captions and records and derives the three price figures in one pass over the
 * records. Only then does it open the preview or printer dialog, since the two field handlers read
 * these fields while the document is laid out.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lorsarix;
namespace Comp {
    /// <summary>
    /// Класс печати изменения цен на компонент
    /// </summary>
    public class ClassPrintDy : ClassPrint {

        private ClassConfig Config;

        private List<ClassRec> Recs;
        private string CaptionComponent;
        private string CaptionPeriod;
        private float PriceMin;
        private float PriceMax;
        private float Delta;

        //Семейство элементов печати
        ClassDocument _Doc;

        public ClassPrintDy(ClassConfig objConfig) {
            Config = objConfig;
            _Doc = new ClassDocument();
            _Doc.EventFieldReport+= new ClassDocument.EventHandlerFieldReport(this._Doc_EventFieldReport);
            _Doc.EventFieldTable+= new ClassDocument.EventHandlerFieldTable(this._Doc_EventFieldTable);
        }

        private void _Doc_EventFieldReport(string Field, ref string Value) {
            if (Field == "Comp") { Value = CaptionComponent; return; }
            if (Field == "Period") { Value = CaptionPeriod; return; }
            if (Field == "MinPrice") { Value = PriceMin.ToString("0.00"); return; }
            if (Field == "MaxPrice") { Value = PriceMax.ToString("0.00"); return; }
            if (Field == "DeltaPrice") { Value = Delta.ToString("0.00"); return; }
        }
        /// <summary>
        /// The row number comes from each record's own SN, not from RowIndex. Price and amount are
        /// printed as the record's own strings, with no formatting here. The date uses the current
        /// culture's short date pattern.
        /// </summary>
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value) {
            if (Field == "SN") { Value = Recs[RowIndex].SN.ToString(); return; }
            if (Field == "Date") { Value = Recs[RowIndex].DT.ToShortDateString(); return; }
            if (Field == "Vendor") { Value = Recs[RowIndex].VendorName; return; }
            if (Field == "Qty") { Value = Recs[RowIndex].Num.ToString(); return; }
            if (Field == "Price") { Value = Recs[RowIndex].sPrice; return; }
            if (Field == "Amount") { Value = Recs[RowIndex].sSumma; return; }
        }
        /// <summary>
        /// Печать справки
        /// </summary>
        public bool Print(bool OnlyPreview, Report objReport, string newCaptionPeriod, string newCaptionComponent, List<ClassRec> objRecs) {

            _Doc.Rep = objReport;
            // One table row per record; RowIndex in the table handler indexes Recs directly.
            _Doc.RowCount = objRecs.Count;
            CaptionPeriod = newCaptionPeriod;
            CaptionComponent = newCaptionComponent;
            Recs = objRecs;

            // Start values make any real price replace them; with no records both print as 0.
            PriceMin = Int32.MaxValue;
            PriceMax = 0;
            Delta = 0;
            for (int i = 0; i < Recs.Count; i++) {
                // Both comparisons run on every record, so a single record sets both min and max
                // to its price.
                if (Recs[i].Price < PriceMin) PriceMin = Recs[i].Price;
                if (Recs[i].Price > PriceMax) PriceMax = Recs[i].Price;
            }
            // Delta stays 0 when all prices are equal. For example, prices 10.50, 12.00 and 9.00
            // give min 9.00, max 12.00 and delta 3.00.
            if (PriceMax > PriceMin) Delta = PriceMax - PriceMin;
            if (Recs.Count == 0) PriceMin = 0;

            if (OnlyPreview) {
                using (PrintPreviewDialog dlg = new PrintPreviewDialog()) {
                    // Fixed portrait-sized window and zoom, whatever the report's page
                    // orientation.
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
