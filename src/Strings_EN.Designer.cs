namespace Comp {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings_EN {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings_EN() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comp.Strings-EN", typeof(Strings_EN).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AbsentComponents {
            get {
                return ResourceManager.GetString("AbsentComponents", resourceCulture);
            }
        }
        
        internal static string ActiveLicense {
            get {
                return ResourceManager.GetString("ActiveLicense", resourceCulture);
            }
        }
        
        internal static string ActualData {
            get {
                return ResourceManager.GetString("ActualData", resourceCulture);
            }
        }
        
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        internal static string AddBOM {
            get {
                return ResourceManager.GetString("AddBOM", resourceCulture);
            }
        }
        
        internal static string AddComponent {
            get {
                return ResourceManager.GetString("AddComponent", resourceCulture);
            }
        }
        
        internal static string AddComponents {
            get {
                return ResourceManager.GetString("AddComponents", resourceCulture);
            }
        }
        
        internal static string AddNewCategory {
            get {
                return ResourceManager.GetString("AddNewCategory", resourceCulture);
            }
        }
        
        internal static string AddNewComponent {
            get {
                return ResourceManager.GetString("AddNewComponent", resourceCulture);
            }
        }
        
        internal static string AddNewComponentBasedSelected {
            get {
                return ResourceManager.GetString("AddNewComponentBasedSelected", resourceCulture);
            }
        }
        
        internal static string AddNewProduct {
            get {
                return ResourceManager.GetString("AddNewProduct", resourceCulture);
            }
        }
        
        internal static string AddNewSection {
            get {
                return ResourceManager.GetString("AddNewSection", resourceCulture);
            }
        }
        
        internal static string AddNewSections {
            get {
                return ResourceManager.GetString("AddNewSections", resourceCulture);
            }
        }
        
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        internal static string Administration {
            get {
                return ResourceManager.GetString("Administration", resourceCulture);
            }
        }
        
        internal static string AdvancedLicense {
            get {
                return ResourceManager.GetString("AdvancedLicense", resourceCulture);
            }
        }
        
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        internal static string AllComponents {
            get {
                return ResourceManager.GetString("AllComponents", resourceCulture);
            }
        }
        
        internal static string AllFilesCsv {
            get {
                return ResourceManager.GetString("AllFilesCsv", resourceCulture);
            }
        }
        
        internal static string AllFilesImg {
            get {
                return ResourceManager.GetString("AllFilesImg", resourceCulture);
            }
        }
        
        internal static string AllStocks {
            get {
                return ResourceManager.GetString("AllStocks", resourceCulture);
            }
        }
        
        internal static string Analytics {
            get {
                return ResourceManager.GetString("Analytics", resourceCulture);
            }
        }
        
        internal static string ApplyLicense {
            get {
                return ResourceManager.GetString("ApplyLicense", resourceCulture);
            }
        }
        
        internal static string ApplyLicenseKey {
            get {
                return ResourceManager.GetString("ApplyLicenseKey", resourceCulture);
            }
        }
        
        internal static string Authorization {
            get {
                return ResourceManager.GetString("Authorization", resourceCulture);
            }
        }
        
        internal static string AuthorizationDetails {
            get {
                return ResourceManager.GetString("AuthorizationDetails", resourceCulture);
            }
        }
        
        internal static string AveragePrice {
            get {
                return ResourceManager.GetString("AveragePrice", resourceCulture);
            }
        }
        
        internal static string BeginningDate {
            get {
                return ResourceManager.GetString("BeginningDate", resourceCulture);
            }
        }
        
        internal static string BOM {
            get {
                return ResourceManager.GetString("BOM", resourceCulture);
            }
        }
        
        internal static string CancelOperationNotPossible {
            get {
                return ResourceManager.GetString("CancelOperationNotPossible", resourceCulture);
            }
        }
        
        internal static string Catalogs {
            get {
                return ResourceManager.GetString("Catalogs", resourceCulture);
            }
        }
        
        internal static string CategoriesOfComponents {
            get {
                return ResourceManager.GetString("CategoriesOfComponents", resourceCulture);
            }
        }
        
        internal static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        internal static string ChangeInPrice {
            get {
                return ResourceManager.GetString("ChangeInPrice", resourceCulture);
            }
        }
        
        internal static string CheckPath {
            get {
                return ResourceManager.GetString("CheckPath", resourceCulture);
            }
        }
        
        internal static string CheckUnique {
            get {
                return ResourceManager.GetString("CheckUnique", resourceCulture);
            }
        }
        
        internal static string CheckVersion {
            get {
                return ResourceManager.GetString("CheckVersion", resourceCulture);
            }
        }
        
        internal static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }
        
        internal static string ClearAll {
            get {
                return ResourceManager.GetString("ClearAll", resourceCulture);
            }
        }
        
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        internal static string CloseDialog {
            get {
                return ResourceManager.GetString("CloseDialog", resourceCulture);
            }
        }
        
        internal static string CloseProgram {
            get {
                return ResourceManager.GetString("CloseProgram", resourceCulture);
            }
        }
        
        internal static string CollapseAll {
            get {
                return ResourceManager.GetString("CollapseAll", resourceCulture);
            }
        }
        
        internal static string Component {
            get {
                return ResourceManager.GetString("Component", resourceCulture);
            }
        }
        
        internal static string ComponentAbsent {
            get {
                return ResourceManager.GetString("ComponentAbsent", resourceCulture);
            }
        }
        
        internal static string ComponentDetails {
            get {
                return ResourceManager.GetString("ComponentDetails", resourceCulture);
            }
        }
        
        internal static string ComponentName {
            get {
                return ResourceManager.GetString("ComponentName", resourceCulture);
            }
        }
        
        internal static string ComponentPrice {
            get {
                return ResourceManager.GetString("ComponentPrice", resourceCulture);
            }
        }
        
        internal static string Components {
            get {
                return ResourceManager.GetString("Components", resourceCulture);
            }
        }
        
        internal static string ComponentsCatalog {
            get {
                return ResourceManager.GetString("ComponentsCatalog", resourceCulture);
            }
        }
        
        internal static string ComponentsNotFound {
            get {
                return ResourceManager.GetString("ComponentsNotFound", resourceCulture);
            }
        }
        
        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        internal static string ConfirmationRequired {
            get {
                return ResourceManager.GetString("ConfirmationRequired", resourceCulture);
            }
        }
        
        internal static string ConfirmAuthorizationMode {
            get {
                return ResourceManager.GetString("ConfirmAuthorizationMode", resourceCulture);
            }
        }
        
        internal static string ConfirmPassword {
            get {
                return ResourceManager.GetString("ConfirmPassword", resourceCulture);
            }
        }
        
        internal static string ConnectingDB {
            get {
                return ResourceManager.GetString("ConnectingDB", resourceCulture);
            }
        }
        
        internal static string ConsumptionForProducts {
            get {
                return ResourceManager.GetString("ConsumptionForProducts", resourceCulture);
            }
        }
        
        internal static string ContinueAnyway {
            get {
                return ResourceManager.GetString("ContinueAnyway", resourceCulture);
            }
        }
        
        internal static string CopyRight {
            get {
                return ResourceManager.GetString("CopyRight", resourceCulture);
            }
        }
        
        internal static string CostCalculation {
            get {
                return ResourceManager.GetString("CostCalculation", resourceCulture);
            }
        }
        
        internal static string Credit {
            get {
                return ResourceManager.GetString("Credit", resourceCulture);
            }
        }
        
        internal static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        
        internal static string DataNotKept {
            get {
                return ResourceManager.GetString("DataNotKept", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string DBNotAvailable {
            get {
                return ResourceManager.GetString("DBNotAvailable", resourceCulture);
            }
        }
        
        internal static string DBUpdated {
            get {
                return ResourceManager.GetString("DBUpdated", resourceCulture);
            }
        }
        
        internal static string DBVersionDifferent {
            get {
                return ResourceManager.GetString("DBVersionDifferent", resourceCulture);
            }
        }
        
        internal static string Debit {
            get {
                return ResourceManager.GetString("Debit", resourceCulture);
            }
        }
        
        internal static string DefaultStoreSection {
            get {
                return ResourceManager.GetString("DefaultStoreSection", resourceCulture);
            }
        }
        
        internal static string DefaultUser {
            get {
                return ResourceManager.GetString("DefaultUser", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string DeleteData {
            get {
                return ResourceManager.GetString("DeleteData", resourceCulture);
            }
        }
        
        internal static string DeletedPermanently {
            get {
                return ResourceManager.GetString("DeletedPermanently", resourceCulture);
            }
        }
        
        internal static string DeleteRecord {
            get {
                return ResourceManager.GetString("DeleteRecord", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string DisplayPackageWithComponent {
            get {
                return ResourceManager.GetString("DisplayPackageWithComponent", resourceCulture);
            }
        }
        
        internal static string Distributors {
            get {
                return ResourceManager.GetString("Distributors", resourceCulture);
            }
        }
        
        internal static string DocDeletePermanently {
            get {
                return ResourceManager.GetString("DocDeletePermanently", resourceCulture);
            }
        }
        
        internal static string DocNumber {
            get {
                return ResourceManager.GetString("DocNumber", resourceCulture);
            }
        }
        
        internal static string DocumentDetails {
            get {
                return ResourceManager.GetString("DocumentDetails", resourceCulture);
            }
        }
        
        internal static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }
        
        internal static string DocumentsContainRecords {
            get {
                return ResourceManager.GetString("DocumentsContainRecords", resourceCulture);
            }
        }
        
        internal static string DocumentsN {
            get {
                return ResourceManager.GetString("DocumentsN", resourceCulture);
            }
        }
        
        internal static string DynamicsOfPrices {
            get {
                return ResourceManager.GetString("DynamicsOfPrices", resourceCulture);
            }
        }
        
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        internal static string EditDetails {
            get {
                return ResourceManager.GetString("EditDetails", resourceCulture);
            }
        }
        
        internal static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }
        
        internal static string EnterName {
            get {
                return ResourceManager.GetString("EnterName", resourceCulture);
            }
        }
        
        internal static string EnterNameComponentSearch {
            get {
                return ResourceManager.GetString("EnterNameComponentSearch", resourceCulture);
            }
        }
        
        internal static string EntranceProgramWithoutPassword {
            get {
                return ResourceManager.GetString("EntranceProgramWithoutPassword", resourceCulture);
            }
        }
        
        internal static string EventLog {
            get {
                return ResourceManager.GetString("EventLog", resourceCulture);
            }
        }
        
        internal static string ExecuteUpdatingNow {
            get {
                return ResourceManager.GetString("ExecuteUpdatingNow", resourceCulture);
            }
        }
        
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        internal static string ExpandAll {
            get {
                return ResourceManager.GetString("ExpandAll", resourceCulture);
            }
        }
        
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        internal static string ExportIsCompleted {
            get {
                return ResourceManager.GetString("ExportIsCompleted", resourceCulture);
            }
        }
        
        internal static string ExportToFile {
            get {
                return ResourceManager.GetString("ExportToFile", resourceCulture);
            }
        }
        
        internal static string FailedLoad {
            get {
                return ResourceManager.GetString("FailedLoad", resourceCulture);
            }
        }
        
        internal static string FailedSave {
            get {
                return ResourceManager.GetString("FailedSave", resourceCulture);
            }
        }
        
        internal static string FailedSaveData {
            get {
                return ResourceManager.GetString("FailedSaveData", resourceCulture);
            }
        }
        
        internal static string FailedSaveImage {
            get {
                return ResourceManager.GetString("FailedSaveImage", resourceCulture);
            }
        }
        
        internal static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        internal static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        internal static string Find {
            get {
                return ResourceManager.GetString("Find", resourceCulture);
            }
        }
        
        internal static string FixedPartNameSections {
            get {
                return ResourceManager.GetString("FixedPartNameSections", resourceCulture);
            }
        }
        
        internal static string FixedPrice {
            get {
                return ResourceManager.GetString("FixedPrice", resourceCulture);
            }
        }
        
        internal static string FormFilter_OK {
            get {
                return ResourceManager.GetString("FormFilter_OK", resourceCulture);
            }
        }
        
        internal static string FormFilter_text {
            get {
                return ResourceManager.GetString("FormFilter_text", resourceCulture);
            }
        }
        
        internal static string FormLogin_btnOK {
            get {
                return ResourceManager.GetString("FormLogin_btnOK", resourceCulture);
            }
        }
        
        internal static string FormLogin_lblUser {
            get {
                return ResourceManager.GetString("FormLogin_lblUser", resourceCulture);
            }
        }
        
        internal static string FormMain_menuLog {
            get {
                return ResourceManager.GetString("FormMain_menuLog", resourceCulture);
            }
        }
        
        internal static string FormMain_menuUsers {
            get {
                return ResourceManager.GetString("FormMain_menuUsers", resourceCulture);
            }
        }
        
        internal static string FormParam_cbAutoNo {
            get {
                return ResourceManager.GetString("FormParam_cbAutoNo", resourceCulture);
            }
        }
        
        internal static string FormParam_cbStartup_1 {
            get {
                return ResourceManager.GetString("FormParam_cbStartup_1", resourceCulture);
            }
        }
        
        internal static string FormParam_cbStartup_2 {
            get {
                return ResourceManager.GetString("FormParam_cbStartup_2", resourceCulture);
            }
        }
        
        internal static string FormParam_gbDocs {
            get {
                return ResourceManager.GetString("FormParam_gbDocs", resourceCulture);
            }
        }
        
        internal static string FormParam_LabelStartup {
            get {
                return ResourceManager.GetString("FormParam_LabelStartup", resourceCulture);
            }
        }
        
        internal static string FormStocks_tabSel_1 {
            get {
                return ResourceManager.GetString("FormStocks_tabSel_1", resourceCulture);
            }
        }
        
        internal static string FormStocks_tabSel_2 {
            get {
                return ResourceManager.GetString("FormStocks_tabSel_2", resourceCulture);
            }
        }
        
        internal static string FormStocks_toolEdit {
            get {
                return ResourceManager.GetString("FormStocks_toolEdit", resourceCulture);
            }
        }
        
        internal static string FormStocks_toolFilter {
            get {
                return ResourceManager.GetString("FormStocks_toolFilter", resourceCulture);
            }
        }
        
        internal static string FormStocks_toolFind {
            get {
                return ResourceManager.GetString("FormStocks_toolFind", resourceCulture);
            }
        }
        
        internal static string FormWithStamp {
            get {
                return ResourceManager.GetString("FormWithStamp", resourceCulture);
            }
        }
        
        internal static string FullName {
            get {
                return ResourceManager.GetString("FullName", resourceCulture);
            }
        }
        
        internal static string FullNameAddedSections {
            get {
                return ResourceManager.GetString("FullNameAddedSections", resourceCulture);
            }
        }
        
        internal static string FullNameFirstSection {
            get {
                return ResourceManager.GetString("FullNameFirstSection", resourceCulture);
            }
        }
        
        internal static string FullNameLastSection {
            get {
                return ResourceManager.GetString("FullNameLastSection", resourceCulture);
            }
        }
        
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        internal static string GenerateIdentificationCode {
            get {
                return ResourceManager.GetString("GenerateIdentificationCode", resourceCulture);
            }
        }
        
        internal static string GroupByCategory {
            get {
                return ResourceManager.GetString("GroupByCategory", resourceCulture);
            }
        }
        
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        internal static string IdenticalComponentsMerged {
            get {
                return ResourceManager.GetString("IdenticalComponentsMerged", resourceCulture);
            }
        }
        
        internal static string IdenticalComponentsNotFound {
            get {
                return ResourceManager.GetString("IdenticalComponentsNotFound", resourceCulture);
            }
        }
        
        internal static string IDNumber {
            get {
                return ResourceManager.GetString("IDNumber", resourceCulture);
            }
        }
        
        internal static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        internal static string ImpossibleApply {
            get {
                return ResourceManager.GetString("ImpossibleApply", resourceCulture);
            }
        }
        
        internal static string ImpossibleAvailable {
            get {
                return ResourceManager.GetString("ImpossibleAvailable", resourceCulture);
            }
        }
        
        internal static string ImpossibleEmptyStorage {
            get {
                return ResourceManager.GetString("ImpossibleEmptyStorage", resourceCulture);
            }
        }
        
        internal static string ImpossibleNotEmpty {
            get {
                return ResourceManager.GetString("ImpossibleNotEmpty", resourceCulture);
            }
        }
        
        internal static string ImpossiblePlaceComponentsSection {
            get {
                return ResourceManager.GetString("ImpossiblePlaceComponentsSection", resourceCulture);
            }
        }
        
        internal static string ImpossibleRemoveProduct {
            get {
                return ResourceManager.GetString("ImpossibleRemoveProduct", resourceCulture);
            }
        }
        
        internal static string ImpossibleRemoveWith {
            get {
                return ResourceManager.GetString("ImpossibleRemoveWith", resourceCulture);
            }
        }
        
        internal static string ImpossibleStorageComponents {
            get {
                return ResourceManager.GetString("ImpossibleStorageComponents", resourceCulture);
            }
        }
        
        internal static string ImpossibleWithComponents {
            get {
                return ResourceManager.GetString("ImpossibleWithComponents", resourceCulture);
            }
        }
        
        internal static string IncomingInvoice {
            get {
                return ResourceManager.GetString("IncomingInvoice", resourceCulture);
            }
        }
        
        internal static string IncomingInvoices {
            get {
                return ResourceManager.GetString("IncomingInvoices", resourceCulture);
            }
        }
        
        internal static string InformationInaccessible {
            get {
                return ResourceManager.GetString("InformationInaccessible", resourceCulture);
            }
        }
        
        internal static string InitializationData {
            get {
                return ResourceManager.GetString("InitializationData", resourceCulture);
            }
        }
        
        internal static string InTotal {
            get {
                return ResourceManager.GetString("InTotal", resourceCulture);
            }
        }
        
        internal static string InTotalCategory {
            get {
                return ResourceManager.GetString("InTotalCategory", resourceCulture);
            }
        }
        
        internal static string Invoice {
            get {
                return ResourceManager.GetString("Invoice", resourceCulture);
            }
        }
        
        internal static string ItemPrice {
            get {
                return ResourceManager.GetString("ItemPrice", resourceCulture);
            }
        }
        
        internal static string Items_ {
            get {
                return ResourceManager.GetString("Items_", resourceCulture);
            }
        }
        
        internal static string Items_BOM {
            get {
                return ResourceManager.GetString("Items_BOM", resourceCulture);
            }
        }
        
        internal static string KitOfProducts {
            get {
                return ResourceManager.GetString("KitOfProducts", resourceCulture);
            }
        }
        
        internal static string KitsContents {
            get {
                return ResourceManager.GetString("KitsContents", resourceCulture);
            }
        }
        
        internal static string LastPrice {
            get {
                return ResourceManager.GetString("LastPrice", resourceCulture);
            }
        }
        
        internal static string LicenseInfo {
            get {
                return ResourceManager.GetString("LicenseInfo", resourceCulture);
            }
        }
        
        internal static string LicenseRestrictions {
            get {
                return ResourceManager.GetString("LicenseRestrictions", resourceCulture);
            }
        }
        
        internal static string LimitComponents {
            get {
                return ResourceManager.GetString("LimitComponents", resourceCulture);
            }
        }
        
        internal static string LimitIsReached {
            get {
                return ResourceManager.GetString("LimitIsReached", resourceCulture);
            }
        }
        
        internal static string LimitProducts {
            get {
                return ResourceManager.GetString("LimitProducts", resourceCulture);
            }
        }
        
        internal static string LimitQuantity {
            get {
                return ResourceManager.GetString("LimitQuantity", resourceCulture);
            }
        }
        
        internal static string LimitStorages {
            get {
                return ResourceManager.GetString("LimitStorages", resourceCulture);
            }
        }
        
        internal static string LoadingApplication {
            get {
                return ResourceManager.GetString("LoadingApplication", resourceCulture);
            }
        }
        
        internal static string LoadingConfiguration {
            get {
                return ResourceManager.GetString("LoadingConfiguration", resourceCulture);
            }
        }
        
        internal static string LoadingData {
            get {
                return ResourceManager.GetString("LoadingData", resourceCulture);
            }
        }
        
        internal static string LoginOptions {
            get {
                return ResourceManager.GetString("LoginOptions", resourceCulture);
            }
        }
        
        internal static string LoginsAndPasswords {
            get {
                return ResourceManager.GetString("LoginsAndPasswords", resourceCulture);
            }
        }
        
        internal static string LotSize {
            get {
                return ResourceManager.GetString("LotSize", resourceCulture);
            }
        }
        
        internal static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        internal static string ManufacturerPartNumber {
            get {
                return ResourceManager.GetString("ManufacturerPartNumber", resourceCulture);
            }
        }
        
        internal static string Manufacturers {
            get {
                return ResourceManager.GetString("Manufacturers", resourceCulture);
            }
        }
        
        internal static string MDB {
            get {
                return ResourceManager.GetString("MDB", resourceCulture);
            }
        }
        
        internal static string Merge {
            get {
                return ResourceManager.GetString("Merge", resourceCulture);
            }
        }
        
        internal static string Move {
            get {
                return ResourceManager.GetString("Move", resourceCulture);
            }
        }
        
        internal static string MoveAllAvailableQuantity {
            get {
                return ResourceManager.GetString("MoveAllAvailableQuantity", resourceCulture);
            }
        }
        
        internal static string MoveComponents {
            get {
                return ResourceManager.GetString("MoveComponents", resourceCulture);
            }
        }
        
        internal static string MoveOnlySelectedQuantity {
            get {
                return ResourceManager.GetString("MoveOnlySelectedQuantity", resourceCulture);
            }
        }
        
        internal static string N {
            get {
                return ResourceManager.GetString("N", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string Name_BOM {
            get {
                return ResourceManager.GetString("Name_BOM", resourceCulture);
            }
        }
        
        internal static string NecessarySearchData {
            get {
                return ResourceManager.GetString("NecessarySearchData", resourceCulture);
            }
        }
        
        internal static string NewCategory {
            get {
                return ResourceManager.GetString("NewCategory", resourceCulture);
            }
        }
        
        internal static string NewComponent {
            get {
                return ResourceManager.GetString("NewComponent", resourceCulture);
            }
        }
        
        internal static string NewKit {
            get {
                return ResourceManager.GetString("NewKit", resourceCulture);
            }
        }
        
        internal static string NewManufacturer {
            get {
                return ResourceManager.GetString("NewManufacturer", resourceCulture);
            }
        }
        
        internal static string NewPackage {
            get {
                return ResourceManager.GetString("NewPackage", resourceCulture);
            }
        }
        
        internal static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }
        
        internal static string NewProduct {
            get {
                return ResourceManager.GetString("NewProduct", resourceCulture);
            }
        }
        
        internal static string NewStorage {
            get {
                return ResourceManager.GetString("NewStorage", resourceCulture);
            }
        }
        
        internal static string NewVendor {
            get {
                return ResourceManager.GetString("NewVendor", resourceCulture);
            }
        }
        
        internal static string NoDataForPreview {
            get {
                return ResourceManager.GetString("NoDataForPreview", resourceCulture);
            }
        }
        
        internal static string NoDataForPrint {
            get {
                return ResourceManager.GetString("NoDataForPrint", resourceCulture);
            }
        }
        
        internal static string NoDocument {
            get {
                return ResourceManager.GetString("NoDocument", resourceCulture);
            }
        }
        
        internal static string NoP {
            get {
                return ResourceManager.GetString("NoP", resourceCulture);
            }
        }
        
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        internal static string NotEnoughComponents {
            get {
                return ResourceManager.GetString("NotEnoughComponents", resourceCulture);
            }
        }
        
        internal static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        internal static string NumberFirstSectionAdded {
            get {
                return ResourceManager.GetString("NumberFirstSectionAdded", resourceCulture);
            }
        }
        
        internal static string NumberKitsSet {
            get {
                return ResourceManager.GetString("NumberKitsSet", resourceCulture);
            }
        }
        
        internal static string NumberOfDistributors {
            get {
                return ResourceManager.GetString("NumberOfDistributors", resourceCulture);
            }
        }
        
        internal static string NumberOfDocuments {
            get {
                return ResourceManager.GetString("NumberOfDocuments", resourceCulture);
            }
        }
        
        internal static string NumberOfProducts {
            get {
                return ResourceManager.GetString("NumberOfProducts", resourceCulture);
            }
        }
        
        internal static string NumberOfSections {
            get {
                return ResourceManager.GetString("NumberOfSections", resourceCulture);
            }
        }
        
        internal static string NumberProductsSet {
            get {
                return ResourceManager.GetString("NumberProductsSet", resourceCulture);
            }
        }
        
        internal static string NumberUsers {
            get {
                return ResourceManager.GetString("NumberUsers", resourceCulture);
            }
        }
        
        internal static string OpenCategory {
            get {
                return ResourceManager.GetString("OpenCategory", resourceCulture);
            }
        }
        
        internal static string OperationComplete {
            get {
                return ResourceManager.GetString("OperationComplete", resourceCulture);
            }
        }
        
        internal static string OperationFailed {
            get {
                return ResourceManager.GetString("OperationFailed", resourceCulture);
            }
        }
        
        internal static string OperationImpossible {
            get {
                return ResourceManager.GetString("OperationImpossible", resourceCulture);
            }
        }
        
        internal static string OptionsAddArraySections {
            get {
                return ResourceManager.GetString("OptionsAddArraySections", resourceCulture);
            }
        }
        
        internal static string OrderCode {
            get {
                return ResourceManager.GetString("OrderCode", resourceCulture);
            }
        }
        
        internal static string OrderValue {
            get {
                return ResourceManager.GetString("OrderValue", resourceCulture);
            }
        }
        
        internal static string OutgoingInvoice {
            get {
                return ResourceManager.GetString("OutgoingInvoice", resourceCulture);
            }
        }
        
        internal static string OutgoingInvoices {
            get {
                return ResourceManager.GetString("OutgoingInvoices", resourceCulture);
            }
        }
        
        internal static string Package {
            get {
                return ResourceManager.GetString("Package", resourceCulture);
            }
        }
        
        internal static string Package_ {
            get {
                return ResourceManager.GetString("Package_", resourceCulture);
            }
        }
        
        internal static string Packages {
            get {
                return ResourceManager.GetString("Packages", resourceCulture);
            }
        }
        
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        internal static string PartNumber {
            get {
                return ResourceManager.GetString("PartNumber", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string PasswordConfirmation {
            get {
                return ResourceManager.GetString("PasswordConfirmation", resourceCulture);
            }
        }
        
        internal static string PasswordIncorrect {
            get {
                return ResourceManager.GetString("PasswordIncorrect", resourceCulture);
            }
        }
        
        internal static string PasswordNotEntered {
            get {
                return ResourceManager.GetString("PasswordNotEntered", resourceCulture);
            }
        }
        
        internal static string PasswordsNotMatch {
            get {
                return ResourceManager.GetString("PasswordsNotMatch", resourceCulture);
            }
        }
        
        internal static string PathChanged {
            get {
                return ResourceManager.GetString("PathChanged", resourceCulture);
            }
        }
        
        internal static string PathDatabaseFile {
            get {
                return ResourceManager.GetString("PathDatabaseFile", resourceCulture);
            }
        }
        
        internal static string PCBCost {
            get {
                return ResourceManager.GetString("PCBCost", resourceCulture);
            }
        }
        
        internal static string PCS {
            get {
                return ResourceManager.GetString("PCS", resourceCulture);
            }
        }
        
        internal static string PeriodFrom {
            get {
                return ResourceManager.GetString("PeriodFrom", resourceCulture);
            }
        }
        
        internal static string PeriodTo {
            get {
                return ResourceManager.GetString("PeriodTo", resourceCulture);
            }
        }
        
        internal static string Pins {
            get {
                return ResourceManager.GetString("Pins", resourceCulture);
            }
        }
        
        internal static string PlacementIsBlocked {
            get {
                return ResourceManager.GetString("PlacementIsBlocked", resourceCulture);
            }
        }
        
        internal static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        internal static string Price {
            get {
                return ResourceManager.GetString("Price", resourceCulture);
            }
        }
        
        internal static string PriceSolderingDIP {
            get {
                return ResourceManager.GetString("PriceSolderingDIP", resourceCulture);
            }
        }
        
        internal static string PriceSolderingSMD {
            get {
                return ResourceManager.GetString("PriceSolderingSMD", resourceCulture);
            }
        }
        
        internal static string PricingPolicy {
            get {
                return ResourceManager.GetString("PricingPolicy", resourceCulture);
            }
        }
        
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        internal static string PrinterNotAvailable {
            get {
                return ResourceManager.GetString("PrinterNotAvailable", resourceCulture);
            }
        }
        
        internal static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        internal static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        internal static string Products {
            get {
                return ResourceManager.GetString("Products", resourceCulture);
            }
        }
        
        internal static string ProductsAndKits {
            get {
                return ResourceManager.GetString("ProductsAndKits", resourceCulture);
            }
        }
        
        internal static string ProgramClosed {
            get {
                return ResourceManager.GetString("ProgramClosed", resourceCulture);
            }
        }
        
        internal static string PurchaseOrder {
            get {
                return ResourceManager.GetString("PurchaseOrder", resourceCulture);
            }
        }
        
        internal static string Qty {
            get {
                return ResourceManager.GetString("Qty", resourceCulture);
            }
        }
        
        internal static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        internal static string QuantitySectionsAdded {
            get {
                return ResourceManager.GetString("QuantitySectionsAdded", resourceCulture);
            }
        }
        
        internal static string RangeOfSupplies {
            get {
                return ResourceManager.GetString("RangeOfSupplies", resourceCulture);
            }
        }
        
        internal static string ReceiptsComponentsSuppliers {
            get {
                return ResourceManager.GetString("ReceiptsComponentsSuppliers", resourceCulture);
            }
        }
        
        internal static string ReceiptsFromSuppliers {
            get {
                return ResourceManager.GetString("ReceiptsFromSuppliers", resourceCulture);
            }
        }
        
        internal static string RecommendedBackup {
            get {
                return ResourceManager.GetString("RecommendedBackup", resourceCulture);
            }
        }
        
        internal static string RecommendedPurchaseLicense {
            get {
                return ResourceManager.GetString("RecommendedPurchaseLicense", resourceCulture);
            }
        }
        
        internal static string RecordAdministratorPassword {
            get {
                return ResourceManager.GetString("RecordAdministratorPassword", resourceCulture);
            }
        }
        
        internal static string RecordsFound {
            get {
                return ResourceManager.GetString("RecordsFound", resourceCulture);
            }
        }
        
        internal static string RefDes {
            get {
                return ResourceManager.GetString("RefDes", resourceCulture);
            }
        }
        
        internal static string ReferenceData {
            get {
                return ResourceManager.GetString("ReferenceData", resourceCulture);
            }
        }
        
        internal static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        internal static string ReportCriteria {
            get {
                return ResourceManager.GetString("ReportCriteria", resourceCulture);
            }
        }
        
        internal static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        internal static string RequirePasswordStartup {
            get {
                return ResourceManager.GetString("RequirePasswordStartup", resourceCulture);
            }
        }
        
        internal static string RestartProgram {
            get {
                return ResourceManager.GetString("RestartProgram", resourceCulture);
            }
        }
        
        internal static string SameStorageSelected {
            get {
                return ResourceManager.GetString("SameStorageSelected", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string SaveAnyway {
            get {
                return ResourceManager.GetString("SaveAnyway", resourceCulture);
            }
        }
        
        internal static string SaveAsNewDocument {
            get {
                return ResourceManager.GetString("SaveAsNewDocument", resourceCulture);
            }
        }
        
        internal static string SaveDocumentToFile {
            get {
                return ResourceManager.GetString("SaveDocumentToFile", resourceCulture);
            }
        }
        
        internal static string SaveToExistingDocument {
            get {
                return ResourceManager.GetString("SaveToExistingDocument", resourceCulture);
            }
        }
        
        internal static string SearchBOM {
            get {
                return ResourceManager.GetString("SearchBOM", resourceCulture);
            }
        }
        
        internal static string SearchCriteria {
            get {
                return ResourceManager.GetString("SearchCriteria", resourceCulture);
            }
        }
        
        internal static string SearchPeriod {
            get {
                return ResourceManager.GetString("SearchPeriod", resourceCulture);
            }
        }
        
        internal static string Section {
            get {
                return ResourceManager.GetString("Section", resourceCulture);
            }
        }
        
        internal static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        internal static string SelectBySearchCriteria {
            get {
                return ResourceManager.GetString("SelectBySearchCriteria", resourceCulture);
            }
        }
        
        internal static string SelectByStoreSection {
            get {
                return ResourceManager.GetString("SelectByStoreSection", resourceCulture);
            }
        }
        
        internal static string SelectComponent {
            get {
                return ResourceManager.GetString("SelectComponent", resourceCulture);
            }
        }
        
        internal static string SelectDatabase {
            get {
                return ResourceManager.GetString("SelectDatabase", resourceCulture);
            }
        }
        
        internal static string SelectedQuantity {
            get {
                return ResourceManager.GetString("SelectedQuantity", resourceCulture);
            }
        }
        
        internal static string SelectKit {
            get {
                return ResourceManager.GetString("SelectKit", resourceCulture);
            }
        }
        
        internal static string SelectNewCategory {
            get {
                return ResourceManager.GetString("SelectNewCategory", resourceCulture);
            }
        }
        
        internal static string SelectNewParent {
            get {
                return ResourceManager.GetString("SelectNewParent", resourceCulture);
            }
        }
        
        internal static string SelectParentProduct {
            get {
                return ResourceManager.GetString("SelectParentProduct", resourceCulture);
            }
        }
        
        internal static string SelectParentStorage {
            get {
                return ResourceManager.GetString("SelectParentStorage", resourceCulture);
            }
        }
        
        internal static string SelectProduct {
            get {
                return ResourceManager.GetString("SelectProduct", resourceCulture);
            }
        }
        
        internal static string SellingPrice {
            get {
                return ResourceManager.GetString("SellingPrice", resourceCulture);
            }
        }
        
        internal static string SeparatorCharacter {
            get {
                return ResourceManager.GetString("SeparatorCharacter", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string ShortName {
            get {
                return ResourceManager.GetString("ShortName", resourceCulture);
            }
        }
        
        internal static string ShowAssignmentOfSections {
            get {
                return ResourceManager.GetString("ShowAssignmentOfSections", resourceCulture);
            }
        }
        
        internal static string SimilarityName {
            get {
                return ResourceManager.GetString("SimilarityName", resourceCulture);
            }
        }
        
        internal static string SoftDescription {
            get {
                return ResourceManager.GetString("SoftDescription", resourceCulture);
            }
        }
        
        internal static string SoftName {
            get {
                return ResourceManager.GetString("SoftName", resourceCulture);
            }
        }
        
        internal static string SpecialMarkupPercentage {
            get {
                return ResourceManager.GetString("SpecialMarkupPercentage", resourceCulture);
            }
        }
        
        internal static string StandardMarkup {
            get {
                return ResourceManager.GetString("StandardMarkup", resourceCulture);
            }
        }
        
        internal static string StandardMarkupPercentage {
            get {
                return ResourceManager.GetString("StandardMarkupPercentage", resourceCulture);
            }
        }
        
        internal static string StockAdjustment {
            get {
                return ResourceManager.GetString("StockAdjustment", resourceCulture);
            }
        }
        
        internal static string StockSheet {
            get {
                return ResourceManager.GetString("StockSheet", resourceCulture);
            }
        }
        
        internal static string StocksOfComponents {
            get {
                return ResourceManager.GetString("StocksOfComponents", resourceCulture);
            }
        }
        
        internal static string StockTurnover {
            get {
                return ResourceManager.GetString("StockTurnover", resourceCulture);
            }
        }
        
        internal static string Storage {
            get {
                return ResourceManager.GetString("Storage", resourceCulture);
            }
        }
        
        internal static string StorageNotEnough {
            get {
                return ResourceManager.GetString("StorageNotEnough", resourceCulture);
            }
        }
        
        internal static string Store {
            get {
                return ResourceManager.GetString("Store", resourceCulture);
            }
        }
        
        internal static string StoreSections {
            get {
                return ResourceManager.GetString("StoreSections", resourceCulture);
            }
        }
        
        internal static string SumPositionsIdenticalType {
            get {
                return ResourceManager.GetString("SumPositionsIdenticalType", resourceCulture);
            }
        }
        
        internal static string SystemInformation {
            get {
                return ResourceManager.GetString("SystemInformation", resourceCulture);
            }
        }
        
        internal static string TableCustomization {
            get {
                return ResourceManager.GetString("TableCustomization", resourceCulture);
            }
        }
        
        internal static string Tools {
            get {
                return ResourceManager.GetString("Tools", resourceCulture);
            }
        }
        
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        internal static string Total_BOM {
            get {
                return ResourceManager.GetString("Total_BOM", resourceCulture);
            }
        }
        
        internal static string TotalAmount {
            get {
                return ResourceManager.GetString("TotalAmount", resourceCulture);
            }
        }
        
        internal static string TotalComponents {
            get {
                return ResourceManager.GetString("TotalComponents", resourceCulture);
            }
        }
        
        internal static string TotalItems {
            get {
                return ResourceManager.GetString("TotalItems", resourceCulture);
            }
        }
        
        internal static string TotalQuantityExceed {
            get {
                return ResourceManager.GetString("TotalQuantityExceed", resourceCulture);
            }
        }
        
        internal static string Turnover {
            get {
                return ResourceManager.GetString("Turnover", resourceCulture);
            }
        }
        
        internal static string UpdateDBFailed {
            get {
                return ResourceManager.GetString("UpdateDBFailed", resourceCulture);
            }
        }
        
        internal static string UpdateDBRequired {
            get {
                return ResourceManager.GetString("UpdateDBRequired", resourceCulture);
            }
        }
        
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        internal static string UserAuthorizationModeActivated {
            get {
                return ResourceManager.GetString("UserAuthorizationModeActivated", resourceCulture);
            }
        }
        
        internal static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
        
        internal static string UserPermissions {
            get {
                return ResourceManager.GetString("UserPermissions", resourceCulture);
            }
        }
        
        internal static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }
        
        internal static string Vendor {
            get {
                return ResourceManager.GetString("Vendor", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static string VolumeIsFull {
            get {
                return ResourceManager.GetString("VolumeIsFull", resourceCulture);
            }
        }
        
        internal static string YesNoUpdate {
            get {
                return ResourceManager.GetString("YesNoUpdate", resourceCulture);
            }
        }
    }
}
