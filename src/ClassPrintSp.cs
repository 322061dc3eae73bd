/*
 * Prints a specification: a table of products with their issued quantity and amount, plus report
 * fields for the period caption and the column totals. Print stores the records and the caption,
 * then sums CountOut and SummaOut into Count and Summa. Only after that does it open the preview
 * or print dialog, because the document reads those totals through _Doc_EventFieldReport while
 * laying out pages.
 */
using System.Collections.Generic;


using Lorsarix;


namespace Comp
{
    #region Спецификация

    public class ClassPrintSp : ClassPrint
    {
        private ClassConfig Config;
        private List<ClassRecPrim> Recs;
        private string CaptionPeriod;

        /// <summary>
        /// Totals over all rows. Every Print call rebuilds them, and only the report-field callback
        /// reads them.
        /// </summary>
        private int Count;
        private float Summa;

        private ClassDocument _Doc;

        // Конструктор
        public ClassPrintSp(ClassConfig objConfig)
        {
            Config = objConfig;
            _Doc = new ClassDocument();
            _Doc.EventFieldReport += new ClassDocument.EventHandlerFieldReport(_Doc_EventFieldReport);
            _Doc.EventFieldTable += new ClassDocument.EventHandlerFieldTable(_Doc_EventFieldTable);
        }

        #region Формирование и печать документа спецификации

        // Формирование
        private void _Doc_EventFieldReport(string Field, ref string Value)
        {
            if (Field == "Period") { Value = CaptionPeriod; };

            if (Field == "TotalQty") { Value = Count.ToString(); };
            // Amounts are formatted with two decimals in the current culture, so 1234.5 prints as
            // 1234.50, or 1234,50 where the comma is the decimal separator.
            if (Field == "TotalAmount") { Value = Summa.ToString("0.00"); };
        }

        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            if (Field == "SN") { Value = Recs[RowIndex].SN.ToString(); };
            if (Field == "Product") { Value = Recs[RowIndex].ProductName; };

            // The table shows CountOut and SummaOut, the same members that are summed into the
            // totals. The column sums therefore match TotalQty and TotalAmount, up to float
            // rounding.
            if (Field == "Qty") { Value = Recs[RowIndex].CountOut.ToString(); };
            if (Field == "Amount") { Value = Recs[RowIndex].SummaOut.ToString("0.00"); };
        }

        // Печать
        public bool Print(bool OnlyPreview, Report objReport, string newCaptionPeriod, List<ClassRecPrim> objRecs)
        {
            _Doc.Rep = objReport;
            _Doc.RowCount = objRecs.Count;

            CaptionPeriod = newCaptionPeriod;
            Recs = objRecs;

            // Resetting before the loop keeps totals from an earlier call from carrying over. With
            // an empty list both totals stay zero and the table has no rows.
            Count = 0;
            Summa = 0.0f;

            // Two rows with CountOut 3 and 5 and SummaOut 1.5 and 2.25 give Count 8 and Summa
            // 3.75.
            for (int i = 0; i < Recs.Count; i++)
            {
                Count += Recs[i].CountOut;
                Summa += Recs[i].SummaOut;
            }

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

                // Cancel returns true without printing; only an invalid printer or an exception
                // returns false.
                if (Dialog != System.Windows.Forms.DialogResult.OK)
                {
                    return true;
                }

                try
                {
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
