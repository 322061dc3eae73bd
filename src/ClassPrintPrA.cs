/*
 * Fills a ClassDocument table with one row per ClassRecPrim record and sends it either to a
 * preview window or to a printer. The constructor subscribes the row callback once. Print then
 * stores the records and the row count. The document pulls each cell through _Doc_EventFieldTable
 * while it lays out pages, so Recs must stay unchanged until the dialog closes. Print returns
 * false only when the printer settings are invalid or printing throws.
 */
using System.Collections.Generic;


using Lorsarix;


namespace Comp
{
    #region Применяемые компоненты

    /// <summary>
    /// Prints the used components report: one table row per record, with no report-level fields and no
    /// running totals.
    /// </summary>
    public class ClassPrintPrA : ClassPrint
    {
        private ClassConfig Config;
        private List<ClassRecPrim> Recs;

        private ClassDocument _Doc;

        // Конструктор
        public ClassPrintPrA(ClassConfig objConfig)
        {
            Config = objConfig;
            _Doc = new ClassDocument();
            // Only the table callback is wired, so this class supplies no value for report-level
            // fields in the template.
            _Doc.EventFieldTable += new ClassDocument.EventHandlerFieldTable(_Doc_EventFieldTable);
        }

        #region Формирование и печать справки о применяемых компонентах

        // Формирование
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            // Each field name is tested on its own, and a name that matches none of them leaves
            // Value as the document passed it. RowIndex indexes Recs directly, so it must lie
            // between 0 and Recs.Count - 1.
            if (Field == "SN") { Value = Recs[RowIndex].SN.ToString(); };
            if (Field == "Name") { Value = Recs[RowIndex].CompName; };
            if (Field == "Size") { Value = Recs[RowIndex].BodyName; };

            if (Field == "ProductQty") { Value = Recs[RowIndex].Products.ToString(); };
            if (Field == "Qty") { Value = Recs[RowIndex].Count.ToString(); };
        }
        // Печать
        public bool Print(bool OnlyPreview, Report objReport, List<ClassRecPrim> objRecs)
        {
            _Doc.Rep = objReport;
            _Doc.RowCount = objRecs.Count;

            Recs = objRecs;

            // Preview opens a modal window of 860 by 660 pixels at 100% zoom; otherwise the
            // standard print dialog chooses the printer first.
            if (OnlyPreview)
            {
                using (System.Windows.Forms.PrintPreviewDialog objPreview = new System.Windows.Forms.PrintPreviewDialog())
                {
                    objPreview.Width = 860;
                    objPreview.Height = 660;
                    objPreview.UseAntiAlias = true;
                    objPreview.PrintPreviewControl.Zoom = 1;

                    objPreview.Document = _Doc.Document;

                    try
                    {
                        if (objPreview.Document.PrinterSettings.IsValid)
                        {
                            objPreview.ShowDialog();
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch
                    { return false; }
                }
            }
            else
            {
                System.Windows.Forms.PrintDialog objPrint = new System.Windows.Forms.PrintDialog();

                objPrint.Document = _Doc.Document;

                System.Windows.Forms.DialogResult Dialog = objPrint.ShowDialog();

                if (Dialog != System.Windows.Forms.DialogResult.OK)
                {
                    // Cancelling the print dialog returns true, the same value as a finished
                    // print.
                    return true;
                }

                try
                {
                    // An invalid printer selection returns false before anything is printed, and
                    // an exception while printing also returns false.
                    if (objPrint.Document.PrinterSettings.IsValid)
                    {
                        _Doc.Document.Print();
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                { return false; }
            }

            return true;
        }
        #endregion
    }
    #endregion
}
