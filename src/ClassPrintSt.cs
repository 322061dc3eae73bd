/*
 * Prints a component statement: one row per ClassComponentEx with stock, price, storage and group
 * data. It adds report fields for the filter text and the totals, and optional group header rows.
 * Print sets the filter, the grouping flag and the components, and sums Num and Num * Price into
 * the totals. It then picks a preview size from the page orientation and either previews or
 * prints. During each layout pass the document asks the group-header callback about every row, and
 * the callback compares that row's group with GroupID, the group whose header was printed last.
 */
using System.ComponentModel;

using Lorsarix;


namespace Comp
{
    #region Ведомость компонентов

    public class ClassPrintSt : ClassPrint
    {
        private string sCriteria;
        private BindingList<ClassComponentEx> Components;
        private ClassConfig Config;
        /// <summary>
        /// Num is the total of all component quantities and Summa their total value; Print
        /// recalculates both.
        /// </summary>
        private int Num;
        private float Summa;

        /// <summary>
        /// FlagGroup is set by Print; GroupID is reset on each layout pass and kept by the
        /// group-header callback.
        /// </summary>
        private bool FlagGroup = false;
        private int GroupID;

        private ClassDocument _Doc;

        // Конструктор
        public ClassPrintSt(ClassConfig objConfig)
        {
            Config = objConfig;
            _Doc = new ClassDocument();
            _Doc.EventFieldReport += new ClassDocument.EventHandlerFieldReport(_Doc_EventFieldReport);
            _Doc.EventFieldTable += new ClassDocument.EventHandlerFieldTable(_Doc_EventFieldTable);
            _Doc.EventGroupHeader += new ClassDocument.EventHandlerGroupHeader(_Doc_EventGroupHeader);
            // -1 is taken to be no real group ID, so the first row always opens a group; reset at
            // the start of every layout pass, since a preview lays the document out again to print it.
            _Doc.Document.BeginPrint += delegate { GroupID = -1; };
        }

        #region Формирование и печать ведомости компонентов

        // Формирование
        private void _Doc_EventFieldReport(string Field, ref string Value)
        {
            if (Field == "Filter") { Value = sCriteria; };
            if (Field == "TotalQty") { Value = Num.ToString(); };
            if (Field == "TotalAmount") { Value = Summa.ToString("0.00"); };
        }

        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            // The serial number is derived from the row position, so row 0 prints as 1.
            if (Field == "SN") { Value = (RowIndex + 1).ToString(); };
            if (Field == "CompName") { Value = Components[RowIndex].Name; };
            if (Field == "Size") { Value = Components[RowIndex].BodyName; };
            if (Field == "Manufact") { Value = Components[RowIndex].ManufactName; };

            // MinQty, and ReservedQty below, are written only when above zero. For zero or
            // negative values the cell keeps the value the document passed in, so this callback
            // never prints a zero for them.
            if (Field == "MinQty" && Components[RowIndex].MinQty > 0) { Value = Components[RowIndex].MinQty.ToString(); };
            if (Field == "Qty") { Value = Components[RowIndex].Num.ToString(); };
            if (Field == "Price") { Value = Components[RowIndex].Price.ToString("0.00"); };
            // Amount is quantity times price, the same product that is summed into Summa; for
            // example 4 × 2.50 prints 10.00.
            if (Field == "Amount") { Value = (Components[RowIndex].Num * Components[RowIndex].Price).ToString("0.00"); };

            if (Field == "Storage") { Value = Components[RowIndex].StoreName; };
            if (Field == "DateInv") { Value = Components[RowIndex].sInventoryDate; };

            // Group must be non-null for every row whenever the template requests GroupName.
            if (Field == "GroupName") { Value = Components[RowIndex].Group.Name; };

            if (Field == "ReservedQty" && Components[RowIndex].ReservedQty>0) { Value = Components[RowIndex].ReservedQty.ToString(); };
        }

        private void _Doc_EventGroupHeader(int RowIndex, out bool FlagPrint)
        {
            // An out parameter must be assigned on every path; false means no header before this
            // row.
            FlagPrint = false;

            if (FlagGroup == false) return;

            // A header is requested each time the group ID differs from the previous row's, so
            // rows must be ordered by group to get one header per group. For example, IDs 3, 3, 5,
            // 3 give headers before rows 0, 2 and 3.
            if (Components[RowIndex].Group.ID != GroupID)
            {
                GroupID = Components[RowIndex].Group.ID;
                FlagPrint = true;
            }

        }

        // Печать
        public bool Print(bool OnlyPreview, Report objReport, string Criteria, bool newFlagGroup, BindingList<ClassComponentEx> objComponents)
        {
            _Doc.Rep = objReport;
            _Doc.RowCount = objComponents.Count;
            sCriteria = Criteria;

            // With grouping off the header callback returns at once, so no group headers are
            // printed.
            FlagGroup = newFlagGroup;

            Components = objComponents;

            Num = 0;
            Summa = 0.0f;

            for (int i = 0; i < Components.Count; i++)
            {
                Num += Components[i].Num;
                Summa += Components[i].Num * Components[i].Price;
            }

            if (OnlyPreview)
            {
                using (System.Windows.Forms.PrintPreviewDialog objPreview = new System.Windows.Forms.PrintPreviewDialog())
                {
                    objPreview.UseAntiAlias = true;

                    objPreview.Document = _Doc.Document;

                    // Landscape pages get a 950 by 670 preview window at 80% zoom; portrait pages
                    // use 860 by 660 at 100%.
                    if (objReport.Page.Orientation == ClassPage.ePage.Landscape)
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

                if (Dialog != System.Windows.Forms.DialogResult.OK)
                {
                    // Cancelling the dialog returns true without printing.
                    return true;
                }

                try
                {
                    // False is returned when the selected printer settings are invalid or when
                    // printing throws.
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
