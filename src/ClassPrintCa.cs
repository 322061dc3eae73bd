/*
 * Fills a cost certificate for one product. A ClassDocument built once in the constructor asks for
 * report fields by name, and the handler answers from the current product and the prices in the
 * config. Print stores the report layout and the product, then shows either a preview sized for
 * the page orientation or a printer dialog. The product must be set before any dialog opens,
 * because the document pulls values through the handler while it lays out pages.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using Lorsarix;
namespace Comp {
    /// <summary>
    /// Класс печати справки о стоимости элементов компонентов на складе - для одного изделия
    /// </summary>
    public class ClassPrintCa : ClassPrint {
        //Изделие
        ClassProduct Product;
        //Настройки
        ClassConfig Config;
        //Семейство элементов печати
        ClassDocument _Doc;
        public ClassPrintCa(ClassConfig objConfig) {
            Config = objConfig;
            _Doc = new ClassDocument();
            _Doc.EventFieldReport += new ClassDocument.EventHandlerFieldReport(_Doc_EventFieldReport);
        }
        /// <summary>
        /// Answers one field name per call by writing through Value. A name not listed here leaves
        /// Value as the caller passed it. Money and area use the "0.00" format, which follows the
        /// current culture's decimal separator.
        /// </summary>
        void _Doc_EventFieldReport(string Field, ref string Value) {
            if (Field == "Name") { Value = Product.Name; return; }
            if (Field == "Des") { Value = Product.Description; return; }
            if (Field == "QtyNom") { Value = Product.ElementsTypes.ToString(); return; }
            if (Field == "QtyComp") { Value = Product.ElementsQuantity.ToString(); return; }
            if (Field == "CostComp") { Value = Product.ElementsAmount.ToString("0.00"); return; }
            if (Field == "BoardSquare") { Value = Product.PlateSizeESI.ToString("0.00"); return; }
            if (Field == "BoardCost") { Value = (Product.PlateSizeESI * Config.PricePlate).ToString("0.00"); return; }
            if (Field == "SoldDIP") { Value = Product.PointsDIP.ToString(); return; }
            if (Field == "SoldSMD") { Value = Product.PointsSMD.ToString(); return; }
            if (Field == "SoldAll") { Value = Product.PointsAll.ToString(); return; }
            if (Field == "CostAsm") { Value = (Product.PointsDIP * Config.PriceDIP + Product.PointsSMD * Config.PriceSMD).ToString("0.00"); return; }
            // Total = components + board area × PricePlate + DIP points × PriceDIP + SMD points ×
            // PriceSMD. For example, 100 + 2 × 5 + 10 × 0.5 + 20 × 0.25 = 120.00. It repeats the
            // BoardCost and CostAsm formulas, so a change to one must be made in all three.
            if (Field == "TotalCost") { Value = (Product.ElementsAmount + Product.PlateSizeESI * Config.PricePlate + Product.PointsDIP * Config.PriceDIP + Product.PointsSMD * Config.PriceSMD).ToString("0.00"); return; }
        }
        /// <summary>
        /// Печать справки
        /// </summary>
        public bool Print(bool OnlyPreview, Lorsarix.Report objReport, ClassProduct objProduct) {

            _Doc.Rep = objReport;
            // Zero rows, since this report uses only report-level fields and no table handler is
            // attached.
            _Doc.RowCount = 0;
            Product = objProduct;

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
                // A cancelled printer dialog returns true, the same as a finished print. False is
                // returned only for invalid printer settings or an exception.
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
