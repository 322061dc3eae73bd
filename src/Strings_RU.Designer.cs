namespace Comp {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings_RU {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings_RU() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comp.Strings-RU", typeof(Strings_RU).Assembly);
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
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствуют:.
        /// </summary>
        internal static string AbsentComponents {
            get {
                return ResourceManager.GetString("AbsentComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Включена.
        /// </summary>
        internal static string ActiveLicense {
            get {
                return ResourceManager.GetString("ActiveLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Актуальные данные:.
        /// </summary>
        internal static string ActualData {
            get {
                return ResourceManager.GetString("ActualData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить.
        /// </summary>
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить в дерево.
        /// </summary>
        internal static string AddBOM {
            get {
                return ResourceManager.GetString("AddBOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить компонент.
        /// </summary>
        internal static string AddComponent {
            get {
                return ResourceManager.GetString("AddComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить компоненты (несколько).
        /// </summary>
        internal static string AddComponents {
            get {
                return ResourceManager.GetString("AddComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить новую категорию.
        /// </summary>
        internal static string AddNewCategory {
            get {
                return ResourceManager.GetString("AddNewCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить новый компонент.
        /// </summary>
        internal static string AddNewComponent {
            get {
                return ResourceManager.GetString("AddNewComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить новый компонент на основе выделенного.
        /// </summary>
        internal static string AddNewComponentBasedSelected {
            get {
                return ResourceManager.GetString("AddNewComponentBasedSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить новый продукт.
        /// </summary>
        internal static string AddNewProduct {
            get {
                return ResourceManager.GetString("AddNewProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить новую секцию.
        /// </summary>
        internal static string AddNewSection {
            get {
                return ResourceManager.GetString("AddNewSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить новые секции.
        /// </summary>
        internal static string AddNewSections {
            get {
                return ResourceManager.GetString("AddNewSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Адрес.
        /// </summary>
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Администрирование.
        /// </summary>
        internal static string Administration {
            get {
                return ResourceManager.GetString("Administration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расширенная лицензия.
        /// </summary>
        internal static string AdvancedLicense {
            get {
                return ResourceManager.GetString("AdvancedLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Все.
        /// </summary>
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Все компоненты.
        /// </summary>
        internal static string AllComponents {
            get {
                return ResourceManager.GetString("AllComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы CSV (*.csv)|*.csv|Все файлы (*.*)|*.*.
        /// </summary>
        internal static string AllFilesCsv {
            get {
                return ResourceManager.GetString("AllFilesCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы изображений |*.bmp;*.jpg;*.jpeg;*.tif;*.tiff;*.gif;*.png|Все файлы (*.*)|*.*.
        /// </summary>
        internal static string AllFilesImg {
            get {
                return ResourceManager.GetString("AllFilesImg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Все склады.
        /// </summary>
        internal static string AllStocks {
            get {
                return ResourceManager.GetString("AllStocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Аналитика.
        /// </summary>
        internal static string Analytics {
            get {
                return ResourceManager.GetString("Analytics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применить лицензию....
        /// </summary>
        internal static string ApplyLicense {
            get {
                return ResourceManager.GetString("ApplyLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применить ключ лицензии.
        /// </summary>
        internal static string ApplyLicenseKey {
            get {
                return ResourceManager.GetString("ApplyLicenseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Авторизация.
        /// </summary>
        internal static string Authorization {
            get {
                return ResourceManager.GetString("Authorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Детали авторизации.
        /// </summary>
        internal static string AuthorizationDetails {
            get {
                return ResourceManager.GetString("AuthorizationDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ср. цена поставки.
        /// </summary>
        internal static string AveragePrice {
            get {
                return ResourceManager.GetString("AveragePrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата начала:.
        /// </summary>
        internal static string BeginningDate {
            get {
                return ResourceManager.GetString("BeginningDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на BOM.
        /// </summary>
        internal static string BOM {
            get {
                return ResourceManager.GetString("BOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнение отмены невозможно, так как это приведет к ошибкам и потере данных.
        /// </summary>
        internal static string CancelOperationNotPossible {
            get {
                return ResourceManager.GetString("CancelOperationNotPossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База данных компонентов.
        /// </summary>
        internal static string Catalogs {
            get {
                return ResourceManager.GetString("Catalogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Классификация компонентов.
        /// </summary>
        internal static string CategoriesOfComponents {
            get {
                return ResourceManager.GetString("CategoriesOfComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Категория.
        /// </summary>
        internal static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение цены.
        /// </summary>
        internal static string ChangeInPrice {
            get {
                return ResourceManager.GetString("ChangeInPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Путь к папке доступен.
        /// </summary>
        internal static string CheckPath {
            get {
                return ResourceManager.GetString("CheckPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Слова уникальны.
        /// </summary>
        internal static string CheckUnique {
            get {
                return ResourceManager.GetString("CheckUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версии разные.
        /// </summary>
        internal static string CheckVersion {
            get {
                return ResourceManager.GetString("CheckVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Город.
        /// </summary>
        internal static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистить все.
        /// </summary>
        internal static string ClearAll {
            get {
                return ResourceManager.GetString("ClearAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть.
        /// </summary>
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть окно.
        /// </summary>
        internal static string CloseDialog {
            get {
                return ResourceManager.GetString("CloseDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть программу.
        /// </summary>
        internal static string CloseProgram {
            get {
                return ResourceManager.GetString("CloseProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Свернуть все.
        /// </summary>
        internal static string CollapseAll {
            get {
                return ResourceManager.GetString("CollapseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компонент.
        /// </summary>
        internal static string Component {
            get {
                return ResourceManager.GetString("Component", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компонент отсутствует.
        /// </summary>
        internal static string ComponentAbsent {
            get {
                return ResourceManager.GetString("ComponentAbsent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Детали компонента.
        /// </summary>
        internal static string ComponentDetails {
            get {
                return ResourceManager.GetString("ComponentDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя компонента.
        /// </summary>
        internal static string ComponentName {
            get {
                return ResourceManager.GetString("ComponentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цена компонента.
        /// </summary>
        internal static string ComponentPrice {
            get {
                return ResourceManager.GetString("ComponentPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компоненты.
        /// </summary>
        internal static string Components {
            get {
                return ResourceManager.GetString("Components", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База данных компонентов.
        /// </summary>
        internal static string ComponentsCatalog {
            get {
                return ResourceManager.GetString("ComponentsCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компоненты не найдены.
        /// </summary>
        internal static string ComponentsNotFound {
            get {
                return ResourceManager.GetString("ComponentsNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурация.
        /// </summary>
        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение.
        /// </summary>
        internal static string ConfirmationRequired {
            get {
                return ResourceManager.GetString("ConfirmationRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтвердить включение режима авторизации пользователей?.
        /// </summary>
        internal static string ConfirmAuthorizationMode {
            get {
                return ResourceManager.GetString("ConfirmAuthorizationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтвердить пароль:.
        /// </summary>
        internal static string ConfirmPassword {
            get {
                return ResourceManager.GetString("ConfirmPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение к базе данных....
        /// </summary>
        internal static string ConnectingDB {
            get {
                return ResourceManager.GetString("ConnectingDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расход компонентов на продукт.
        /// </summary>
        internal static string ConsumptionForProducts {
            get {
                return ResourceManager.GetString("ConsumptionForProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Продолжить?.
        /// </summary>
        internal static string ContinueAnyway {
            get {
                return ResourceManager.GetString("ContinueAnyway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Copyright.
        /// </summary>
        internal static string CopyRight {
            get {
                return ResourceManager.GetString("CopyRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Калькуляция себестоимости.
        /// </summary>
        internal static string CostCalculation {
            get {
                return ResourceManager.GetString("CostCalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Приход.
        /// </summary>
        internal static string Credit {
            get {
                return ResourceManager.GetString("Credit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База данных.
        /// </summary>
        internal static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные не сохранятся.
        /// </summary>
        internal static string DataNotKept {
            get {
                return ResourceManager.GetString("DataNotKept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата.
        /// </summary>
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не доступна.
        /// </summary>
        internal static string DBNotAvailable {
            get {
                return ResourceManager.GetString("DBNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База данных обновлена.
        /// </summary>
        internal static string DBUpdated {
            get {
                return ResourceManager.GetString("DBUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версии БД и программы разные....
        /// </summary>
        internal static string DBVersionDifferent {
            get {
                return ResourceManager.GetString("DBVersionDifferent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расход.
        /// </summary>
        internal static string Debit {
            get {
                return ResourceManager.GetString("Debit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Секция:.
        /// </summary>
        internal static string DefaultStoreSection {
            get {
                return ResourceManager.GetString("DefaultStoreSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользователь:.
        /// </summary>
        internal static string DefaultUser {
            get {
                return ResourceManager.GetString("DefaultUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить.
        /// </summary>
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаление данных.
        /// </summary>
        internal static string DeleteData {
            get {
                return ResourceManager.GetString("DeleteData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаленные документы будут удалены безвозвратно. Отменить это действие нельзя..
        /// </summary>
        internal static string DeletedPermanently {
            get {
                return ResourceManager.GetString("DeletedPermanently", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить запись.
        /// </summary>
        internal static string DeleteRecord {
            get {
                return ResourceManager.GetString("DeleteRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Описание.
        /// </summary>
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Указывать корпус при добавлении упаковки в компонент.
        /// </summary>
        internal static string DisplayPackageWithComponent {
            get {
                return ResourceManager.GetString("DisplayPackageWithComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поставщики.
        /// </summary>
        internal static string Distributors {
            get {
                return ResourceManager.GetString("Distributors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаленные документы будут удалены безвозвратно. Отменить это действие нельзя..
        /// </summary>
        internal static string DocDeletePermanently {
            get {
                return ResourceManager.GetString("DocDeletePermanently", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер.
        /// </summary>
        internal static string DocNumber {
            get {
                return ResourceManager.GetString("DocNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Детали документа.
        /// </summary>
        internal static string DocumentDetails {
            get {
                return ResourceManager.GetString("DocumentDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документы.
        /// </summary>
        internal static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документы содержат записи со ссылками на удаляемые компоненты.
        /// </summary>
        internal static string DocumentsContainRecords {
            get {
                return ResourceManager.GetString("DocumentsContainRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер документа.
        /// </summary>
        internal static string DocumentsN {
            get {
                return ResourceManager.GetString("DocumentsN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Динамика цен.
        /// </summary>
        internal static string DynamicsOfPrices {
            get {
                return ResourceManager.GetString("DynamicsOfPrices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактировать.
        /// </summary>
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактирование.
        /// </summary>
        internal static string EditDetails {
            get {
                return ResourceManager.GetString("EditDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата окончания:.
        /// </summary>
        internal static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Введите название....
        /// </summary>
        internal static string EnterName {
            get {
                return ResourceManager.GetString("EnterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Введите имя или начало названия компонента для поиска....
        /// </summary>
        internal static string EnterNameComponentSearch {
            get {
                return ResourceManager.GetString("EnterNameComponentSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход в программу без пароля.
        /// </summary>
        internal static string EntranceProgramWithoutPassword {
            get {
                return ResourceManager.GetString("EntranceProgramWithoutPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Журнал событий.
        /// </summary>
        internal static string EventLog {
            get {
                return ResourceManager.GetString("EventLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить обновление сейчас?.
        /// </summary>
        internal static string ExecuteUpdatingNow {
            get {
                return ResourceManager.GetString("ExecuteUpdatingNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход.
        /// </summary>
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Развернуть все.
        /// </summary>
        internal static string ExpandAll {
            get {
                return ResourceManager.GetString("ExpandAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экспортировать.
        /// </summary>
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экспорт завершен.
        /// </summary>
        internal static string ExportIsCompleted {
            get {
                return ResourceManager.GetString("ExportIsCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экспортировать в файл.
        /// </summary>
        internal static string ExportToFile {
            get {
                return ResourceManager.GetString("ExportToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось прочитать данные из файла.
        /// </summary>
        internal static string FailedLoad {
            get {
                return ResourceManager.GetString("FailedLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось создать презентацию.
        /// </summary>
        internal static string FailedSave {
            get {
                return ResourceManager.GetString("FailedSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось сохранить данные.
        /// </summary>
        internal static string FailedSaveData {
            get {
                return ResourceManager.GetString("FailedSaveData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось открыть изображение.
        /// </summary>
        internal static string FailedSaveImage {
            get {
                return ResourceManager.GetString("FailedSaveImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл:.
        /// </summary>
        internal static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фильтр:.
        /// </summary>
        internal static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск.
        /// </summary>
        internal static string Find {
            get {
                return ResourceManager.GetString("Find", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фиксированная часть имени:.
        /// </summary>
        internal static string FixedPartNameSections {
            get {
                return ResourceManager.GetString("FixedPartNameSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фиксированная цена.
        /// </summary>
        internal static string FixedPrice {
            get {
                return ResourceManager.GetString("FixedPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Oк.
        /// </summary>
        internal static string FormFilter_OK {
            get {
                return ResourceManager.GetString("FormFilter_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Исходные данные:.
        /// </summary>
        internal static string FormFilter_text {
            get {
                return ResourceManager.GetString("FormFilter_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &amp;ОК.
        /// </summary>
        internal static string FormLogin_btnOK {
            get {
                return ResourceManager.GetString("FormLogin_btnOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользователь:.
        /// </summary>
        internal static string FormLogin_lblUser {
            get {
                return ResourceManager.GetString("FormLogin_lblUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 4. Журнал.
        /// </summary>
        internal static string FormMain_menuLog {
            get {
                return ResourceManager.GetString("FormMain_menuLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 3. Пользователи.
        /// </summary>
        internal static string FormMain_menuUsers {
            get {
                return ResourceManager.GetString("FormMain_menuUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Включить.
        /// </summary>
        internal static string FormParam_cbAutoNo {
            get {
                return ResourceManager.GetString("FormParam_cbAutoNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на - закрыть программу.
        /// </summary>
        internal static string FormParam_cbStartup_1 {
            get {
                return ResourceManager.GetString("FormParam_cbStartup_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на - установить "Разработка и изменение документов".
        /// </summary>
        internal static string FormParam_cbStartup_2 {
            get {
                return ResourceManager.GetString("FormParam_cbStartup_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документы.
        /// </summary>
        internal static string FormParam_gbDocs {
            get {
                return ResourceManager.GetString("FormParam_gbDocs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на При запуске программы:.
        /// </summary>
        internal static string FormParam_LabelStartup {
            get {
                return ResourceManager.GetString("FormParam_LabelStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поступление.
        /// </summary>
        internal static string FormStocks_tabSel_1 {
            get {
                return ResourceManager.GetString("FormStocks_tabSel_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отгрузка.
        /// </summary>
        internal static string FormStocks_tabSel_2 {
            get {
                return ResourceManager.GetString("FormStocks_tabSel_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменить.
        /// </summary>
        internal static string FormStocks_toolEdit {
            get {
                return ResourceManager.GetString("FormStocks_toolEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фильтр документов.
        /// </summary>
        internal static string FormStocks_toolFilter {
            get {
                return ResourceManager.GetString("FormStocks_toolFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск документа.
        /// </summary>
        internal static string FormStocks_toolFind {
            get {
                return ResourceManager.GetString("FormStocks_toolFind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на С печатью.
        /// </summary>
        internal static string FormWithStamp {
            get {
                return ResourceManager.GetString("FormWithStamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фамилия Имя Отчество.
        /// </summary>
        internal static string FullName {
            get {
                return ResourceManager.GetString("FullName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полное имя добавляемых секций:.
        /// </summary>
        internal static string FullNameAddedSections {
            get {
                return ResourceManager.GetString("FullNameAddedSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полное имя первой секции:.
        /// </summary>
        internal static string FullNameFirstSection {
            get {
                return ResourceManager.GetString("FullNameFirstSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полное имя последней секции:.
        /// </summary>
        internal static string FullNameLastSection {
            get {
                return ResourceManager.GetString("FullNameLastSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общие.
        /// </summary>
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сгенерировать код идентификации.
        /// </summary>
        internal static string GenerateIdentificationCode {
            get {
                return ResourceManager.GetString("GenerateIdentificationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группировать по категориям.
        /// </summary>
        internal static string GroupByCategory {
            get {
                return ResourceManager.GetString("GroupByCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Помощь.
        /// </summary>
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Одинаковые компоненты объединены.
        /// </summary>
        internal static string IdenticalComponentsMerged {
            get {
                return ResourceManager.GetString("IdenticalComponentsMerged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Одинаковые компоненты не найдены.
        /// </summary>
        internal static string IdenticalComponentsNotFound {
            get {
                return ResourceManager.GetString("IdenticalComponentsNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Идентиф. номер.
        /// </summary>
        internal static string IDNumber {
            get {
                return ResourceManager.GetString("IDNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фото.
        /// </summary>
        internal static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применение невозможно, так как в выбранную Секцию уже помещены компоненты.
        /// </summary>
        internal static string ImpossibleApply {
            get {
                return ResourceManager.GetString("ImpossibleApply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применение невозможно. Количество доступных компонентов на складе меньше выбранного для перемещения..
        /// </summary>
        internal static string ImpossibleAvailable {
            get {
                return ResourceManager.GetString("ImpossibleAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применение невозможно. В выбранной секции уже присутствуют компоненты..
        /// </summary>
        internal static string ImpossibleEmptyStorage {
            get {
                return ResourceManager.GetString("ImpossibleEmptyStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применение невозможно. В выбранном складе уже присутствуют другие компоненты..
        /// </summary>
        internal static string ImpossibleNotEmpty {
            get {
                return ResourceManager.GetString("ImpossibleNotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно разместить компоненты в выбранную секцию, в ней уже установлены другие.
        /// </summary>
        internal static string ImpossiblePlaceComponentsSection {
            get {
                return ResourceManager.GetString("ImpossiblePlaceComponentsSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно удалить изделия, так как он содержит их.
        /// </summary>
        internal static string ImpossibleRemoveProduct {
            get {
                return ResourceManager.GetString("ImpossibleRemoveProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно удалить, так как содержит другие.
        /// </summary>
        internal static string ImpossibleRemoveWith {
            get {
                return ResourceManager.GetString("ImpossibleRemoveWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применение невозможно. В выбранном складе уже присутствуют другие компоненты..
        /// </summary>
        internal static string ImpossibleStorageComponents {
            get {
                return ResourceManager.GetString("ImpossibleStorageComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0} невозможно, так как содержит компоненты.
        /// </summary>
        internal static string ImpossibleWithComponents {
            get {
                return ResourceManager.GetString("ImpossibleWithComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Входящая накладная.
        /// </summary>
        internal static string IncomingInvoice {
            get {
                return ResourceManager.GetString("IncomingInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Входящие накладные.
        /// </summary>
        internal static string IncomingInvoices {
            get {
                return ResourceManager.GetString("IncomingInvoices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация недоступна.
        /// </summary>
        internal static string InformationInaccessible {
            get {
                return ResourceManager.GetString("InformationInaccessible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Инициализация данных.
        /// </summary>
        internal static string InitializationData {
            get {
                return ResourceManager.GetString("InitializationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Итог:.
        /// </summary>
        internal static string InTotal {
            get {
                return ResourceManager.GetString("InTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всего:.
        /// </summary>
        internal static string InTotalCategory {
            get {
                return ResourceManager.GetString("InTotalCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отпускной счет.
        /// </summary>
        internal static string Invoice {
            get {
                return ResourceManager.GetString("Invoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цена комплекта.
        /// </summary>
        internal static string ItemPrice {
            get {
                return ResourceManager.GetString("ItemPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Позиций в списке:.
        /// </summary>
        internal static string Items_ {
            get {
                return ResourceManager.GetString("Items_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Позиций в дереве:.
        /// </summary>
        internal static string Items_BOM {
            get {
                return ResourceManager.GetString("Items_BOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Комплект продукции.
        /// </summary>
        internal static string KitOfProducts {
            get {
                return ResourceManager.GetString("KitOfProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Состав комплекта.
        /// </summary>
        internal static string KitsContents {
            get {
                return ResourceManager.GetString("KitsContents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Посл. цена поставки.
        /// </summary>
        internal static string LastPrice {
            get {
                return ResourceManager.GetString("LastPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация О Лицензии.
        /// </summary>
        internal static string LicenseInfo {
            get {
                return ResourceManager.GetString("LicenseInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ограничения лицензии.
        /// </summary>
        internal static string LicenseRestrictions {
            get {
                return ResourceManager.GetString("LicenseRestrictions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компоненты.
        /// </summary>
        internal static string LimitComponents {
            get {
                return ResourceManager.GetString("LimitComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Достигнут лимит.
        /// </summary>
        internal static string LimitIsReached {
            get {
                return ResourceManager.GetString("LimitIsReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Продукты.
        /// </summary>
        internal static string LimitProducts {
            get {
                return ResourceManager.GetString("LimitProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество:.
        /// </summary>
        internal static string LimitQuantity {
            get {
                return ResourceManager.GetString("LimitQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Склады.
        /// </summary>
        internal static string LimitStorages {
            get {
                return ResourceManager.GetString("LimitStorages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка приложения.
        /// </summary>
        internal static string LoadingApplication {
            get {
                return ResourceManager.GetString("LoadingApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка конфигурации....
        /// </summary>
        internal static string LoadingConfiguration {
            get {
                return ResourceManager.GetString("LoadingConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка данных...
        /// </summary>
        internal static string LoadingData {
            get {
                return ResourceManager.GetString("LoadingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Опции входа.
        /// </summary>
        internal static string LoginOptions {
            get {
                return ResourceManager.GetString("LoginOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Логины и пароли.
        /// </summary>
        internal static string LoginsAndPasswords {
            get {
                return ResourceManager.GetString("LoginsAndPasswords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер лота.
        /// </summary>
        internal static string LotSize {
            get {
                return ResourceManager.GetString("LotSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Производитель.
        /// </summary>
        internal static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на № производителя.
        /// </summary>
        internal static string ManufacturerPartNumber {
            get {
                return ResourceManager.GetString("ManufacturerPartNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Производители.
        /// </summary>
        internal static string Manufacturers {
            get {
                return ResourceManager.GetString("Manufacturers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на MDB.
        /// </summary>
        internal static string MDB {
            get {
                return ResourceManager.GetString("MDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объединить.
        /// </summary>
        internal static string Merge {
            get {
                return ResourceManager.GetString("Merge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перемещение.
        /// </summary>
        internal static string Move {
            get {
                return ResourceManager.GetString("Move", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переместить доступное количество.
        /// </summary>
        internal static string MoveAllAvailableQuantity {
            get {
                return ResourceManager.GetString("MoveAllAvailableQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перемещение компонентов.
        /// </summary>
        internal static string MoveComponents {
            get {
                return ResourceManager.GetString("MoveComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переместить только указанное количество.
        /// </summary>
        internal static string MoveOnlySelectedQuantity {
            get {
                return ResourceManager.GetString("MoveOnlySelectedQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на №.
        /// </summary>
        internal static string N {
            get {
                return ResourceManager.GetString("N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Название.
        /// </summary>
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Название.
        /// </summary>
        internal static string Name_BOM {
            get {
                return ResourceManager.GetString("Name_BOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимое количество.
        /// </summary>
        internal static string NecessarySearchData {
            get {
                return ResourceManager.GetString("NecessarySearchData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новая категория...
        /// </summary>
        internal static string NewCategory {
            get {
                return ResourceManager.GetString("NewCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый компонент.
        /// </summary>
        internal static string NewComponent {
            get {
                return ResourceManager.GetString("NewComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый комплект.
        /// </summary>
        internal static string NewKit {
            get {
                return ResourceManager.GetString("NewKit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый производитель...
        /// </summary>
        internal static string NewManufacturer {
            get {
                return ResourceManager.GetString("NewManufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый корпус.
        /// </summary>
        internal static string NewPackage {
            get {
                return ResourceManager.GetString("NewPackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый пароль:.
        /// </summary>
        internal static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый продукт...
        /// </summary>
        internal static string NewProduct {
            get {
                return ResourceManager.GetString("NewProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новая группа складов...
        /// </summary>
        internal static string NewStorage {
            get {
                return ResourceManager.GetString("NewStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый поставщик...
        /// </summary>
        internal static string NewVendor {
            get {
                return ResourceManager.GetString("NewVendor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные для предпросмотра отсутствуют.
        /// </summary>
        internal static string NoDataForPreview {
            get {
                return ResourceManager.GetString("NoDataForPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные для распечатки отсутствуют.
        /// </summary>
        internal static string NoDataForPrint {
            get {
                return ResourceManager.GetString("NoDataForPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документ отсутствует.
        /// </summary>
        internal static string NoDocument {
            get {
                return ResourceManager.GetString("NoDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на № п\п.
        /// </summary>
        internal static string NoP {
            get {
                return ResourceManager.GetString("NoP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Примечание.
        /// </summary>
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Недостаточно компонентов.
        /// </summary>
        internal static string NotEnoughComponents {
            get {
                return ResourceManager.GetString("NotEnoughComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер:.
        /// </summary>
        internal static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер первой добавленной секции:.
        /// </summary>
        internal static string NumberFirstSectionAdded {
            get {
                return ResourceManager.GetString("NumberFirstSectionAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество комплектов:.
        /// </summary>
        internal static string NumberKitsSet {
            get {
                return ResourceManager.GetString("NumberKitsSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всего поставщиков:.
        /// </summary>
        internal static string NumberOfDistributors {
            get {
                return ResourceManager.GetString("NumberOfDistributors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номера документов:.
        /// </summary>
        internal static string NumberOfDocuments {
            get {
                return ResourceManager.GetString("NumberOfDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество продуктов:.
        /// </summary>
        internal static string NumberOfProducts {
            get {
                return ResourceManager.GetString("NumberOfProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество секций:.
        /// </summary>
        internal static string NumberOfSections {
            get {
                return ResourceManager.GetString("NumberOfSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество продуктов:.
        /// </summary>
        internal static string NumberProductsSet {
            get {
                return ResourceManager.GetString("NumberProductsSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всего пользователей:.
        /// </summary>
        internal static string NumberUsers {
            get {
                return ResourceManager.GetString("NumberUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открыть категорию.
        /// </summary>
        internal static string OpenCategory {
            get {
                return ResourceManager.GetString("OpenCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция выполнена успешно.
        /// </summary>
        internal static string OperationComplete {
            get {
                return ResourceManager.GetString("OperationComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось выполнить операцию..
        /// </summary>
        internal static string OperationFailed {
            get {
                return ResourceManager.GetString("OperationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция невозможна.
        /// </summary>
        internal static string OperationImpossible {
            get {
                return ResourceManager.GetString("OperationImpossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры добавления массива секций:.
        /// </summary>
        internal static string OptionsAddArraySections {
            get {
                return ResourceManager.GetString("OptionsAddArraySections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Код заказа.
        /// </summary>
        internal static string OrderCode {
            get {
                return ResourceManager.GetString("OrderCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма заказа.
        /// </summary>
        internal static string OrderValue {
            get {
                return ResourceManager.GetString("OrderValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отпускная накладная.
        /// </summary>
        internal static string OutgoingInvoice {
            get {
                return ResourceManager.GetString("OutgoingInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отпускные накладные.
        /// </summary>
        internal static string OutgoingInvoices {
            get {
                return ResourceManager.GetString("OutgoingInvoices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Корпус.
        /// </summary>
        internal static string Package {
            get {
                return ResourceManager.GetString("Package", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Корпус:.
        /// </summary>
        internal static string Package_ {
            get {
                return ResourceManager.GetString("Package_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Корпуса.
        /// </summary>
        internal static string Packages {
            get {
                return ResourceManager.GetString("Packages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Страница.
        /// </summary>
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Партномер:.
        /// </summary>
        internal static string PartNumber {
            get {
                return ResourceManager.GetString("PartNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль:.
        /// </summary>
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение:.
        /// </summary>
        internal static string PasswordConfirmation {
            get {
                return ResourceManager.GetString("PasswordConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль неверен!.
        /// </summary>
        internal static string PasswordIncorrect {
            get {
                return ResourceManager.GetString("PasswordIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль пустой!.
        /// </summary>
        internal static string PasswordNotEntered {
            get {
                return ResourceManager.GetString("PasswordNotEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароли не совпадают!.
        /// </summary>
        internal static string PasswordsNotMatch {
            get {
                return ResourceManager.GetString("PasswordsNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Путь к папке изменен..
        /// </summary>
        internal static string PathChanged {
            get {
                return ResourceManager.GetString("PathChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Путь к файлу базы данных:.
        /// </summary>
        internal static string PathDatabaseFile {
            get {
                return ResourceManager.GetString("PathDatabaseFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Себест. PCB.
        /// </summary>
        internal static string PCBCost {
            get {
                return ResourceManager.GetString("PCBCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на шт.
        /// </summary>
        internal static string PCS {
            get {
                return ResourceManager.GetString("PCS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Период: c.
        /// </summary>
        internal static string PeriodFrom {
            get {
                return ResourceManager.GetString("PeriodFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на по.
        /// </summary>
        internal static string PeriodTo {
            get {
                return ResourceManager.GetString("PeriodTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выводы.
        /// </summary>
        internal static string Pins {
            get {
                return ResourceManager.GetString("Pins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применение невозможно. В процессе размещения компонентов произошла ошибка..
        /// </summary>
        internal static string PlacementIsBlocked {
            get {
                return ResourceManager.GetString("PlacementIsBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просмотр.
        /// </summary>
        internal static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цена.
        /// </summary>
        internal static string Price {
            get {
                return ResourceManager.GetString("Price", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пайка DIP.
        /// </summary>
        internal static string PriceSolderingDIP {
            get {
                return ResourceManager.GetString("PriceSolderingDIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пайка SMD.
        /// </summary>
        internal static string PriceSolderingSMD {
            get {
                return ResourceManager.GetString("PriceSolderingSMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ценовая политика.
        /// </summary>
        internal static string PricingPolicy {
            get {
                return ResourceManager.GetString("PricingPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать.
        /// </summary>
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принтер не доступен..
        /// </summary>
        internal static string PrinterNotAvailable {
            get {
                return ResourceManager.GetString("PrinterNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Продукт.
        /// </summary>
        internal static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя изделия.
        /// </summary>
        internal static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изделия.
        /// </summary>
        internal static string Products {
            get {
                return ResourceManager.GetString("Products", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Продукты и комплекты.
        /// </summary>
        internal static string ProductsAndKits {
            get {
                return ResourceManager.GetString("ProductsAndKits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Программа закрыта. Можно изменить путь к папке.
        /// </summary>
        internal static string ProgramClosed {
            get {
                return ResourceManager.GetString("ProgramClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заказ на покупку.
        /// </summary>
        internal static string PurchaseOrder {
            get {
                return ResourceManager.GetString("PurchaseOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кол-во.
        /// </summary>
        internal static string Qty {
            get {
                return ResourceManager.GetString("Qty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество:.
        /// </summary>
        internal static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество добавляемых секций:.
        /// </summary>
        internal static string QuantitySectionsAdded {
            get {
                return ResourceManager.GetString("QuantitySectionsAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ассортимент поставок.
        /// </summary>
        internal static string RangeOfSupplies {
            get {
                return ResourceManager.GetString("RangeOfSupplies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поступление с поставщиков.
        /// </summary>
        internal static string ReceiptsComponentsSuppliers {
            get {
                return ResourceManager.GetString("ReceiptsComponentsSuppliers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поступление компонентов.
        /// </summary>
        internal static string ReceiptsFromSuppliers {
            get {
                return ResourceManager.GetString("ReceiptsFromSuppliers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Рекомендуем сохранить резервную копию базы данных..
        /// </summary>
        internal static string RecommendedBackup {
            get {
                return ResourceManager.GetString("RecommendedBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Рекомендуем приобрести полную версию лицензии..
        /// </summary>
        internal static string RecommendedPurchaseLicense {
            get {
                return ResourceManager.GetString("RecommendedPurchaseLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запишите пароль! Без него будет невозможно войти в программу..
        /// </summary>
        internal static string RecordAdministratorPassword {
            get {
                return ResourceManager.GetString("RecordAdministratorPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Найдено записей:.
        /// </summary>
        internal static string RecordsFound {
            get {
                return ResourceManager.GetString("RecordsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Позиции.
        /// </summary>
        internal static string RefDes {
            get {
                return ResourceManager.GetString("RefDes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Справочные данные.
        /// </summary>
        internal static string ReferenceData {
            get {
                return ResourceManager.GetString("ReferenceData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обновить.
        /// </summary>
        internal static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Критери.
        /// </summary>
        internal static string ReportCriteria {
            get {
                return ResourceManager.GetString("ReportCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчеты.
        /// </summary>
        internal static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрашивать пароль при запуске программы.
        /// </summary>
        internal static string RequirePasswordStartup {
            get {
                return ResourceManager.GetString("RequirePasswordStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перезапустить программу.
        /// </summary>
        internal static string RestartProgram {
            get {
                return ResourceManager.GetString("RestartProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбраны одинаковые склады или секции. Перемещение невозможно.
        /// </summary>
        internal static string SameStorageSelected {
            get {
                return ResourceManager.GetString("SameStorageSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить.
        /// </summary>
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Все равно сохранить.
        /// </summary>
        internal static string SaveAnyway {
            get {
                return ResourceManager.GetString("SaveAnyway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить как новый документ.
        /// </summary>
        internal static string SaveAsNewDocument {
            get {
                return ResourceManager.GetString("SaveAsNewDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить документ в файл.
        /// </summary>
        internal static string SaveDocumentToFile {
            get {
                return ResourceManager.GetString("SaveDocumentToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить в существующий документ.
        /// </summary>
        internal static string SaveToExistingDocument {
            get {
                return ResourceManager.GetString("SaveToExistingDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Окно поиска BOM.
        /// </summary>
        internal static string SearchBOM {
            get {
                return ResourceManager.GetString("SearchBOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Критерий поиска.
        /// </summary>
        internal static string SearchCriteria {
            get {
                return ResourceManager.GetString("SearchCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Период:.
        /// </summary>
        internal static string SearchPeriod {
            get {
                return ResourceManager.GetString("SearchPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Секция.
        /// </summary>
        internal static string Section {
            get {
                return ResourceManager.GetString("Section", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать.
        /// </summary>
        internal static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выделить все.
        /// </summary>
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выделить по критерию поиска.
        /// </summary>
        internal static string SelectBySearchCriteria {
            get {
                return ResourceManager.GetString("SelectBySearchCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выделить секцию и ее содержимое.
        /// </summary>
        internal static string SelectByStoreSection {
            get {
                return ResourceManager.GetString("SelectByStoreSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать компонент....
        /// </summary>
        internal static string SelectComponent {
            get {
                return ResourceManager.GetString("SelectComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите базу данных.
        /// </summary>
        internal static string SelectDatabase {
            get {
                return ResourceManager.GetString("SelectDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выделенное количество:.
        /// </summary>
        internal static string SelectedQuantity {
            get {
                return ResourceManager.GetString("SelectedQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать комплект для производства.
        /// </summary>
        internal static string SelectKit {
            get {
                return ResourceManager.GetString("SelectKit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите новую категорию.
        /// </summary>
        internal static string SelectNewCategory {
            get {
                return ResourceManager.GetString("SelectNewCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите новый родительский компонент.
        /// </summary>
        internal static string SelectNewParent {
            get {
                return ResourceManager.GetString("SelectNewParent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите комплект—родитель.
        /// </summary>
        internal static string SelectParentProduct {
            get {
                return ResourceManager.GetString("SelectParentProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать родительскую группу складов.
        /// </summary>
        internal static string SelectParentStorage {
            get {
                return ResourceManager.GetString("SelectParentStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать продукт.
        /// </summary>
        internal static string SelectProduct {
            get {
                return ResourceManager.GetString("SelectProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цена реализации.
        /// </summary>
        internal static string SellingPrice {
            get {
                return ResourceManager.GetString("SellingPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Символ-разделитель.
        /// </summary>
        internal static string SeparatorCharacter {
            get {
                return ResourceManager.GetString("SeparatorCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры.
        /// </summary>
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Краткое название.
        /// </summary>
        internal static string ShortName {
            get {
                return ResourceManager.GetString("ShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оставить распределение по секциям..
        /// </summary>
        internal static string ShowAssignmentOfSections {
            get {
                return ResourceManager.GetString("ShowAssignmentOfSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Близкие по имени.
        /// </summary>
        internal static string SimilarityName {
            get {
                return ResourceManager.GetString("SimilarityName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Описание:.
        /// </summary>
        internal static string SoftDescription {
            get {
                return ResourceManager.GetString("SoftDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия программы:.
        /// </summary>
        internal static string SoftName {
            get {
                return ResourceManager.GetString("SoftName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наценка спеццены.
        /// </summary>
        internal static string SpecialMarkupPercentage {
            get {
                return ResourceManager.GetString("SpecialMarkupPercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наценка.
        /// </summary>
        internal static string StandardMarkup {
            get {
                return ResourceManager.GetString("StandardMarkup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наценка станд. цены.
        /// </summary>
        internal static string StandardMarkupPercentage {
            get {
                return ResourceManager.GetString("StandardMarkupPercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Корректировка.
        /// </summary>
        internal static string StockAdjustment {
            get {
                return ResourceManager.GetString("StockAdjustment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остаток компонентов.
        /// </summary>
        internal static string StockSheet {
            get {
                return ResourceManager.GetString("StockSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остатки компонентов.
        /// </summary>
        internal static string StocksOfComponents {
            get {
                return ResourceManager.GetString("StocksOfComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оборот.
        /// </summary>
        internal static string StockTurnover {
            get {
                return ResourceManager.GetString("StockTurnover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Склад.
        /// </summary>
        internal static string Storage {
            get {
                return ResourceManager.GetString("Storage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компонентов на складе недостаточно..
        /// </summary>
        internal static string StorageNotEnough {
            get {
                return ResourceManager.GetString("StorageNotEnough", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Склад.
        /// </summary>
        internal static string Store {
            get {
                return ResourceManager.GetString("Store", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Секции склада.
        /// </summary>
        internal static string StoreSections {
            get {
                return ResourceManager.GetString("StoreSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суммировать позиции одного типа и номинала.
        /// </summary>
        internal static string SumPositionsIdenticalType {
            get {
                return ResourceManager.GetString("SumPositionsIdenticalType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация о системе.
        /// </summary>
        internal static string SystemInformation {
            get {
                return ResourceManager.GetString("SystemInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройка таблицы.
        /// </summary>
        internal static string TableCustomization {
            get {
                return ResourceManager.GetString("TableCustomization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Инструменты.
        /// </summary>
        internal static string Tools {
            get {
                return ResourceManager.GetString("Tools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всего:.
        /// </summary>
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всего:.
        /// </summary>
        internal static string Total_BOM {
            get {
                return ResourceManager.GetString("Total_BOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма документа.
        /// </summary>
        internal static string TotalAmount {
            get {
                return ResourceManager.GetString("TotalAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всего компонентов:.
        /// </summary>
        internal static string TotalComponents {
            get {
                return ResourceManager.GetString("TotalComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всего позиций:.
        /// </summary>
        internal static string TotalItems {
            get {
                return ResourceManager.GetString("TotalItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общее количество не может превышать количество доступных компонентов..
        /// </summary>
        internal static string TotalQuantityExceed {
            get {
                return ResourceManager.GetString("TotalQuantityExceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оборот.
        /// </summary>
        internal static string Turnover {
            get {
                return ResourceManager.GetString("Turnover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось обновить базу данных.
        /// </summary>
        internal static string UpdateDBFailed {
            get {
                return ResourceManager.GetString("UpdateDBFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Исходная база данных отличается по версии. Необходимо ее проверить на наличие ошибок и обновить..
        /// </summary>
        internal static string UpdateDBRequired {
            get {
                return ResourceManager.GetString("UpdateDBRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользователь.
        /// </summary>
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Будет запрашиваться пароль при входе в программу..
        /// </summary>
        internal static string UserAuthorizationModeActivated {
            get {
                return ResourceManager.GetString("UserAuthorizationModeActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя пользователя:.
        /// </summary>
        internal static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Доступ к операциям.
        /// </summary>
        internal static string UserPermissions {
            get {
                return ResourceManager.GetString("UserPermissions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользователи.
        /// </summary>
        internal static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поставщик.
        /// </summary>
        internal static string Vendor {
            get {
                return ResourceManager.GetString("Vendor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия.
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объем заполнен.
        /// </summary>
        internal static string VolumeIsFull {
            get {
                return ResourceManager.GetString("VolumeIsFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет!;Да, обновить базу данных.
        /// </summary>
        internal static string YesNoUpdate {
            get {
                return ResourceManager.GetString("YesNoUpdate", resourceCulture);
            }
        }
    }
}
