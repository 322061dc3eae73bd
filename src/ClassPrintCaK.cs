/*
 * Builds a cost certificate for a kit, with one table row per party plus a kit total. Each row is
 * priced from its product and the config prices, then multiplied by the party size. Print first
 * stores the report, row count and kit, then sums the total into Cost, and only then opens the
 * preview or the printer. The document reads both values through the two field handlers during
 * layout. The table handler recomputes the same per-row figures that Print sums, so the row values
 * add up to the printed total.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lorsarix;
namespace Comp {
    public class ClassPrintCaK : ClassPrint {

        private ClassKit Kit;
        private ClassConfig Config;
        /// <summary>
        /// Kit total, recalculated on every Print call before the document is shown; the
        /// "TotalCost" field reads it.
        /// </summary>
        private float Cost;

        private ClassDocument _Doc;

        public ClassPrintCaK(ClassConfig objConfig) {
            Config = objConfig;
            _Doc = new ClassDocument();
            _Doc.EventFieldReport+= new ClassDocument.EventHandlerFieldReport(this._Doc_EventFieldReport);
            _Doc.EventFieldTable+= new ClassDocument.EventHandlerFieldTable(this._Doc_EventFieldTable);
        }

        private void _Doc_EventFieldReport(string Field, ref string Value) {
            if (Field == "Kit") { Value = Kit.Name; return; }
            if (Field == "TotalCost") { Value = Cost.ToString("0.00"); return; }
        }
        /// <summary>
        /// RowIndex is used directly as an index into Kit.Parties, whose count Print passes on as
        /// RowCount. All five costs are computed before the field check, so every field request
        /// recomputes them.
        /// </summary>
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value) {
            ClassProduct Prod = Kit.Parties[RowIndex].Product;
            float PlateCost = Prod.PlateSizeESI * Config.PricePlate;
            float AsmCost = Prod.PointsDIP * Config.PriceDIP + Prod.PointsSMD * Config.PriceSMD;
            float ProdCost = Prod.ElementsAmount + PlateCost + AsmCost;
            // Party cost is the cost of one product times the party size. For example, a product
            // costing 120.00 in a party of 3 gives 360.00.
            float PartyCost = ProdCost * Kit.Parties[RowIndex].Size;

            // Row numbers shown on paper start at 1.
            if (Field == "SN") { Value = (RowIndex + 1).ToString(); return; }
            if (Field == "Product") { Value = Prod.Name; return; }
            if (Field == "QtyNom") { Value = Prod.ElementsTypes.ToString(); return; }
            if (Field == "QtyComp") { Value = Prod.ElementsQuantity.ToString(); return; }
            if (Field == "CostComp") { Value = Prod.ElementsAmount.ToString("0.00"); return; }
            if (Field == "BoardSquare") { Value = Prod.PlateSizeESI.ToString("0.00"); return; }
            if (Field == "BoardCost") { Value = PlateCost.ToString("0.00"); return; }
            if (Field == "SoldAll") { Value = Prod.PointsAll.ToString(); return; }
            if (Field == "CostAsm") { Value = AsmCost.ToString("0.00"); return; }
            if (Field == "ProductCost") { Value = ProdCost.ToString("0.00"); return; }
            if (Field == "ProductQty") { Value = Kit.Parties[RowIndex].Size.ToString(); return; }
            if (Field == "PartyCost") { Value = PartyCost.ToString("0.00"); return; }

        }

        /// <summary>
        /// Печать справки
        /// </summary>
        public bool Print(bool OnlyPreview, Report objReport, ClassKit objKit) {

            _Doc.Rep = objReport;
            _Doc.RowCount = objKit.Parties.Count;
            Kit = objKit;

            // Reset before summing, since the same instance is reused for each kit printed.
            Cost = 0f;
            for (int j = 0; j < Kit.Parties.Count; j++) {
                ClassProduct Prod = Kit.Parties[j].Product;
                float PlateCost = Prod.PlateSizeESI * Config.PricePlate;
                float AsmCost = Prod.PointsDIP * Config.PriceDIP + Prod.PointsSMD * Config.PriceSMD;
                float ProdCost = Prod.ElementsAmount + PlateCost + AsmCost;
                // Same formula as the table handler; keep both in step or the printed total will
                // not match the rows.
                float PartyCost = ProdCost * Kit.Parties[j].Size;
                Cost += PartyCost;
            }


            if (OnlyPreview) {
                using (PrintPreviewDialog dlg = new PrintPreviewDialog()) {
                    dlg.UseAntiAlias = true;
                    dlg.Document = _Doc.Document;

                    if (objReport.Page.Orientation == ClassPage.ePage.Landscape) {
                        dlg.Width = 950;
                        dlg.Height = 670;
                        dlg.PrintPreviewControl.Zoom = 0.8d;
                    }
                    else {
                        dlg.Width = 860;
                        dlg.Height = 660;
                        dlg.PrintPreviewControl.Zoom = 1d;
                    }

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
