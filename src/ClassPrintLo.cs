/*
 * Prints or previews a table of records, one row per record, with a header showing a component
 * name and a date period taken from a filter. The constructor builds one Lorsarix.ClassDocument
 * and hooks two handlers that the document calls to fill named fields: one for header fields, one
 * for table cells addressed by field name and row index. Print hands the layout and row count to
 * that document and stores the filter and records for the handlers. It then opens either a preview
 * window or a printer dialog followed by printing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

//===============================================

namespace Comp
{
    public class ClassPrintLo: ClassPrint
    {
        private ClassConfig Config = null;
        /// <summary>
        /// Filter and Recs stay null until Print assigns them, and the handlers use them without
        /// checks, so they depend on Print having run first.
        /// </summary>
        private ClassFilterRec Filter;
        private List<ClassRec> Recs;

        // PRIVATE -------------------------------

        private Lorsarix.ClassDocument _Doc = null;
                
        //**************************************************
        //                      I N I T
        //**************************************************
        public ClassPrintLo(ClassConfig objConfig)
        {
            this.Config = objConfig;
            _Doc = new Lorsarix.ClassDocument();
            // The handlers are attached once, so every Print call on this instance reuses the same
            // document and handlers and only replaces the data they read.
            _Doc.EventFieldReport += new Lorsarix.ClassDocument.EventHandlerFieldReport(_Doc_EventFieldReport);
            _Doc.EventFieldTable  += new Lorsarix.ClassDocument.EventHandlerFieldTable (_Doc_EventFieldTable);
        }
                
        //**************************************************
        //                  E V E N T
        //**************************************************
        private void _Doc_EventFieldReport(string Field, ref string Value)
        {
            // Each line tests one exact field name; a field that matches no line keeps the Value
            // the document passed in.
            if (Field == "FilterComp") Value = Filter.CompName;
            // The caption is built as the localized "from" word, the begin date, the localized
            // "to" word and the end date, joined by single spaces, with dates in the current
            // culture's short format.
            if (Field == "Period")     Value = ClassLoc.St("Период с|From") + " " + Filter.DTBegin.ToShortDateString() + " " + ClassLoc.St("по|to") + " " + Filter.DTEnd.ToShortDateString();
        }
        // Таблица
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            // RowIndex is zero-based and indexes Recs directly; SN shows it one-based, so row 0
            // prints "1".
            if (Field == "SN")       Value = (RowIndex + 1).ToString();
            // Short date and short time are joined by one space, both in the current culture's
            // format.
            if (Field == "Data")     Value = Recs[RowIndex].DT.ToShortDateString() + " " + Recs[RowIndex].DT.ToShortTimeString();
            if (Field == "Action")   Value = Recs[RowIndex].EventName;
            if (Field == "CompName") Value = Recs[RowIndex].CompName;
            if (Field == "Size")     Value = Recs[RowIndex].BodyName;
            if (Field == "Manufact") Value = Recs[RowIndex].Manufact;
            if (Field == "Qty")      Value = Recs[RowIndex].Num.ToString();
            if (Field == "Price")    Value = Recs[RowIndex].sPrice;
            if (Field == "Amount")   Value = Recs[RowIndex].sSumma;
            if (Field == "Storage")  Value = Recs[RowIndex].StoreName2;
            if (Field == "Doc")      Value = Recs[RowIndex].DocNumber;
            if (Field == "User")     Value = Recs[RowIndex].UserName;
            if (Field == "Unit")     Value = Recs[RowIndex].UnitSymbol;
            if (Field == "CompCode") Value = Recs[RowIndex].CompCode;                                    
        }
        
        //**************************************************
        //                P R I N T
        //**************************************************
        public bool Print(bool OnlyPreview, Lorsarix.Report objReport, ClassFilterRec objFilter, List<ClassRec> objRecs)
        {
            // Передать данные
            _Doc.Rep      = objReport;                      
            // RowCount is taken from the same list that the table handler indexes, which keeps the
            // two in step; an empty list gives a row count of zero.
            _Doc.RowCount = objRecs.Count;
            Filter        = objFilter;
            Recs          = objRecs;
            
            // Preview uses a dialog that is disposed at the end of the block; the other branch
            // skips preview and goes straight to choosing a printer.
            if (OnlyPreview)
            {
                // PREV:
                using (PrintPreviewDialog dlg = new PrintPreviewDialog())
                {
                    dlg.UseAntiAlias = true;
                    dlg.Document = _Doc.Document;
                    // Landscape pages get a 950 by 670 pixel window at 80% zoom; portrait pages
                    // get 860 by 660 at 100%.
                    if (objReport.Page.Orientation == Lorsarix.ClassPage.ePage.Landscape)
                    {
                        dlg.Width = 950;
                        dlg.Height = 670;
                        dlg.PrintPreviewControl.Zoom = 0.8;
                    }
                    else
                    {
                        dlg.Width = 860;
                        dlg.Height = 660;
                        dlg.PrintPreviewControl.Zoom = 1.0;
                    }

                    try
                    {
                        // Invalid printer settings return false before anything is shown, and any
                        // exception while showing also gives false.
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
                // A cancelled printer dialog is not a failure: Print returns true and nothing is
                // printed. False is kept for invalid settings or an exception.
                if (result != DialogResult.OK) return true;

                try
                {
                    if (!dlg.Document.PrinterSettings.IsValid) return false;
                    // The dialog has written the chosen printer into this same PrintDocument, so
                    // printing goes to that printer.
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
