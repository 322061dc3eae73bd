/*
 * Prints an order statement: one row per component with manufacturer, part number, vendor and
 * order code, stock, required and ordered quantities, price and amount. It adds report fields for
 * the filter text and the totals. Print stores the filter and the components, and sums PurchaseNum
 * and PurchaseNum * Price into Num and Summa. It then sizes the preview by page orientation and
 * previews or prints, while the document reads cells and totals through the two callbacks during
 * layout.
 */
using System.Collections.Generic;


using Lorsarix;


namespace Comp
{
    #region Ведомость заказа

    public class ClassPrintVe : ClassPrint
    {
        private string sCriteria;
        private List<ClassComponentEx> Components;
        private ClassConfig Config;
        /// <summary>
        /// Totals are taken over the ordered quantity PurchaseNum, not over the stock or required
        /// quantity.
        /// </summary>
        private int Num;
        private float Summa;

        private ClassDocument _Doc;

        // Конструктор
        public ClassPrintVe(ClassConfig objConfig)
        {
            Config = objConfig;
            _Doc = new ClassDocument();
            _Doc.EventFieldReport += new ClassDocument.EventHandlerFieldReport(_Doc_EventFieldReport);
            _Doc.EventFieldTable += new ClassDocument.EventHandlerFieldTable(_Doc_EventFieldTable);
        }

        #region Формирование и печать ведомости заказа

        // Формирование
        private void _Doc_EventFieldReport(string Field, ref string Value)
        {
            // Filter prints the criteria text passed to Print without change.
            if (Field == "Filter") { Value = sCriteria; };
            if (Field == "TotalQty") { Value = Num.ToString(); };
            if (Field == "TotalAmount") { Value = Summa.ToString("0.00"); };
        }

        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            if (Field == "SN") { Value = (RowIndex + 1).ToString(); };
            if (Field == "CompName") { Value = Components[RowIndex].Name; };
            if (Field == "Size") { Value = Components[RowIndex].BodyName; };
            if (Field == "Manufact") { Value = Components[RowIndex].ManufactName; };
            if (Field == "PartNumber") { Value = Components[RowIndex].PartNumber; };
            if (Field == "Vendor") { Value = Components[RowIndex].ProviderName; };
            // The order code is looked up with the row's own ProviderName, so it follows whichever
            // vendor is set on the component.
            if (Field == "OrderCode") { Value = Components[RowIndex].GetOrderCodeByProvName(Components[RowIndex].ProviderName); };

            // Stock, required and ordered quantities are separate columns; only QtyOrder feeds the
            // Amount column and the totals.
            if (Field == "QtyStock") { Value = Components[RowIndex].StockQty.ToString(); };
            if (Field == "QtyReq") { Value = Components[RowIndex].RequiredQty.ToString(); };
            if (Field == "QtyOrder") { Value = Components[RowIndex].PurchaseNum.ToString(); };
            if (Field == "Price") { Value = Components[RowIndex].Price.ToString("0.00"); };
            // Amount is PurchaseNum × Price; for example 25 × 0.40 prints 10.00. Summing this
            // column gives TotalAmount, up to float rounding.
            if (Field == "Amount") { Value = (Components[RowIndex].PurchaseNum * Components[RowIndex].Price).ToString("0.00"); };
        }

        // Печать
        public bool Print(bool OnlyPreview, Report objReport, string newCriteria, List<ClassComponentEx> objComponents)
        {
            _Doc.Rep = objReport;
            _Doc.RowCount = objComponents.Count;
            sCriteria = newCriteria;            

            Components = objComponents;

            // Totals are reset before summing so a repeated Print does not add to the previous
            // run. An empty list gives 0 and 0.00.
            Num = 0;
            Summa = 0.0f;

            for (int i = 0; i < Components.Count; i++)
            {
                // PurchaseNum values 10 and 5 with prices 1.20 and 3.00 give Num 15 and Summa
                // 27.00.
                Num += Components[i].PurchaseNum;
                Summa += Components[i].PurchaseNum * Components[i].Price;
            }

            if (OnlyPreview)
            {
                using (System.Windows.Forms.PrintPreviewDialog objPreview = new System.Windows.Forms.PrintPreviewDialog())
                {
                    objPreview.UseAntiAlias = true;

                    objPreview.Document = _Doc.Document;

                    // Landscape uses a 950 by 670 preview at 80% zoom, portrait 860 by 660 at
                    // 100%.
                    if (objReport.Page.Orientation == Lorsarix.ClassPage.ePage.Landscape)
                    {
                        objPreview.Width = 950;
                        objPreview.Height = 670;
                        objPreview.PrintPreviewControl.Zoom = 0.8;
                    }
                    else
                    {
                        objPreview.Width = 860;
                        objPreview.Height = 660;
                        objPreview.PrintPreviewControl.Zoom = 1;
                    }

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

                // Cancel returns true without printing.
                if (Dialog != System.Windows.Forms.DialogResult.OK)
                {
                    return true;
                }

                try
                {
                    // Invalid printer settings or an exception during printing make Print return
                    // false.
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
