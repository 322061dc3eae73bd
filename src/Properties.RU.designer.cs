namespace Comp {
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически с помощью StronglyTypedResourceBuilder
    // с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Properties_RU {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Properties_RU() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comp.Properties-RU", typeof(Properties_RU).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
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
        ///   Ищет локализованную строку, похожую на &quot;Модель корпуса.&quot;.
        /// </summary>
        internal static string ClassBody_Description {
            get {
                return ResourceManager.GetString("ClassBody_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassBody_Description_Cat {
            get {
                return ResourceManager.GetString("ClassBody_Description_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Модель корпуса&quot;.
        /// </summary>
        internal static string ClassBody_Description_Des {
            get {
                return ResourceManager.GetString("ClassBody_Description_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Идентификатор корпуса.&quot;.
        /// </summary>
        internal static string ClassBody_ID {
            get {
                return ResourceManager.GetString("ClassBody_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassBody_ID_Cat {
            get {
                return ResourceManager.GetString("ClassBody_ID_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Идентификатор&quot;.
        /// </summary>
        internal static string ClassBody_ID_Des {
            get {
                return ResourceManager.GetString("ClassBody_ID_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Миниатюра фотографии корпуса.&quot;.
        /// </summary>
        internal static string ClassBody_miniPhoto {
            get {
                return ResourceManager.GetString("ClassBody_miniPhoto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassBody_miniPhoto_Cat {
            get {
                return ResourceManager.GetString("ClassBody_miniPhoto_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Миниатюра фотографии&quot;.
        /// </summary>
        internal static string ClassBody_miniPhoto_Des {
            get {
                return ResourceManager.GetString("ClassBody_miniPhoto_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Название модели корпуса.&quot;.
        /// </summary>
        internal static string ClassBody_Name {
            get {
                return ResourceManager.GetString("ClassBody_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassBody_Name_Cat {
            get {
                return ResourceManager.GetString("ClassBody_Name_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Название модели корпуса&quot;.
        /// </summary>
        internal static string ClassBody_Name_Des {
            get {
                return ResourceManager.GetString("ClassBody_Name_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;количество контактов корпуса.&quot;.
        /// </summary>
        internal static string ClassBody_Pins {
            get {
                return ResourceManager.GetString("ClassBody_Pins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassBody_Pins_Cat {
            get {
                return ResourceManager.GetString("ClassBody_Pins_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Количество контактов&quot;.
        /// </summary>
        internal static string ClassBody_Pins_Des {
            get {
                return ResourceManager.GetString("ClassBody_Pins_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Признак SMD корпуса.&quot;.
        /// </summary>
        internal static string ClassBody_SMD {
            get {
                return ResourceManager.GetString("ClassBody_SMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassBody_SMD_Cat {
            get {
                return ResourceManager.GetString("ClassBody_SMD_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Признак SMD&quot;.
        /// </summary>
        internal static string ClassBody_SMD_Des {
            get {
                return ResourceManager.GetString("ClassBody_SMD_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Описание группы.&quot;.
        /// </summary>
        internal static string ClassGroup_Description {
            get {
                return ResourceManager.GetString("ClassGroup_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassGroup_Description_Cat {
            get {
                return ResourceManager.GetString("ClassGroup_Description_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Описание группы&quot;.
        /// </summary>
        internal static string ClassGroup_Description_Des {
            get {
                return ResourceManager.GetString("ClassGroup_Description_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Идентификатор группы.&quot;.
        /// </summary>
        internal static string ClassGroup_ID {
            get {
                return ResourceManager.GetString("ClassGroup_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassGroup_ID_Cat {
            get {
                return ResourceManager.GetString("ClassGroup_ID_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Идентификатор&quot;.
        /// </summary>
        internal static string ClassGroup_ID_Des {
            get {
                return ResourceManager.GetString("ClassGroup_ID_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Название группы.&quot;.
        /// </summary>
        internal static string ClassGroup_Name {
            get {
                return ResourceManager.GetString("ClassGroup_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassGroup_Name_Cat {
            get {
                return ResourceManager.GetString("ClassGroup_Name_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Название группы&quot;.
        /// </summary>
        internal static string ClassGroup_Name_Des {
            get {
                return ResourceManager.GetString("ClassGroup_Name_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Полное имя.&quot;.
        /// </summary>
        internal static string ClassManufacturer_FullName {
            get {
                return ResourceManager.GetString("ClassManufacturer_FullName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassManufacturer_FullName_Cat {
            get {
                return ResourceManager.GetString("ClassManufacturer_FullName_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Полное имя&quot;.
        /// </summary>
        internal static string ClassManufacturer_FullName_Des {
            get {
                return ResourceManager.GetString("ClassManufacturer_FullName_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Идентификатор поставщика.&quot;.
        /// </summary>
        internal static string ClassManufacturer_ID {
            get {
                return ResourceManager.GetString("ClassManufacturer_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassManufacturer_ID_Cat {
            get {
                return ResourceManager.GetString("ClassManufacturer_ID_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Идентификатор&quot;.
        /// </summary>
        internal static string ClassManufacturer_ID_Des {
            get {
                return ResourceManager.GetString("ClassManufacturer_ID_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Короткое имя.&quot;.
        /// </summary>
        internal static string ClassManufacturer_Name {
            get {
                return ResourceManager.GetString("ClassManufacturer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassManufacturer_Name_Cat {
            get {
                return ResourceManager.GetString("ClassManufacturer_Name_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Короткое имя&quot;.
        /// </summary>
        internal static string ClassManufacturer_Name_Des {
            get {
                return ResourceManager.GetString("ClassManufacturer_Name_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Заметка.&quot;.
        /// </summary>
        internal static string ClassManufacturer_Note {
            get {
                return ResourceManager.GetString("ClassManufacturer_Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Дополнительное поле&quot;.
        /// </summary>
        internal static string ClassManufacturer_Note_Cat {
            get {
                return ResourceManager.GetString("ClassManufacturer_Note_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Заметка&quot;.
        /// </summary>
        internal static string ClassManufacturer_Note_Des {
            get {
                return ResourceManager.GetString("ClassManufacturer_Note_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Сайт организации.&quot;.
        /// </summary>
        internal static string ClassManufacturer_Site {
            get {
                return ResourceManager.GetString("ClassManufacturer_Site", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassManufacturer_Site_Cat {
            get {
                return ResourceManager.GetString("ClassManufacturer_Site_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Сайт организации&quot;.
        /// </summary>
        internal static string ClassManufacturer_Site_Des {
            get {
                return ResourceManager.GetString("ClassManufacturer_Site_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Блок размещения.&quot;.
        /// </summary>
        internal static string ClassStore_Block {
            get {
                return ResourceManager.GetString("ClassStore_Block", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Размещение&quot;.
        /// </summary>
        internal static string ClassStore_Block_Cat {
            get {
                return ResourceManager.GetString("ClassStore_Block_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Блок размещения&quot;.
        /// </summary>
        internal static string ClassStore_Block_Des {
            get {
                return ResourceManager.GetString("ClassStore_Block_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Графическое отоброжение Оснастки.&quot;.
        /// </summary>
        internal static string ClassStore_Description {
            get {
                return ResourceManager.GetString("ClassStore_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Размещение&quot;.
        /// </summary>
        internal static string ClassStore_Description_Cat {
            get {
                return ResourceManager.GetString("ClassStore_Description_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Графическое отоброжение&quot;.
        /// </summary>
        internal static string ClassStore_Description_Des {
            get {
                return ResourceManager.GetString("ClassStore_Description_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Полное имя.&quot;.
        /// </summary>
        internal static string ClassStore_Full {
            get {
                return ResourceManager.GetString("ClassStore_Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Каталогизация&quot;.
        /// </summary>
        internal static string ClassStore_Full_Cat {
            get {
                return ResourceManager.GetString("ClassStore_Full_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Полное имя&quot;.
        /// </summary>
        internal static string ClassStore_Full_Des {
            get {
                return ResourceManager.GetString("ClassStore_Full_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Название размещения.&quot;.
        /// </summary>
        internal static string ClassStore_Name {
            get {
                return ResourceManager.GetString("ClassStore_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Данные&quot;.
        /// </summary>
        internal static string ClassStore_Name_Cat {
            get {
                return ResourceManager.GetString("ClassStore_Name_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Название местоположения&quot;.
        /// </summary>
        internal static string ClassStore_Name_Des {
            get {
                return ResourceManager.GetString("ClassStore_Name_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Объём размещения.&quot;.
        /// </summary>
        internal static string ClassStore_Volume {
            get {
                return ResourceManager.GetString("ClassStore_Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Размещение&quot;.
        /// </summary>
        internal static string ClassStore_Volume_Cat {
            get {
                return ResourceManager.GetString("ClassStore_Volume_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Объём размещения&quot;.
        /// </summary>
        internal static string ClassStore_Volume_Des {
            get {
                return ResourceManager.GetString("ClassStore_Volume_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Описание состава.&quot;.
        /// </summary>
        internal static string ClassStructure_Description {
            get {
                return ResourceManager.GetString("ClassStructure_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Структура&quot;.
        /// </summary>
        internal static string ClassStructure_Description_Cat {
            get {
                return ResourceManager.GetString("ClassStructure_Description_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Возвращает или задает описание структуры&quot;.
        /// </summary>
        internal static string ClassStructure_Description_Des {
            get {
                return ResourceManager.GetString("ClassStructure_Description_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Название состава.&quot;.
        /// </summary>
        internal static string ClassStructure_Name {
            get {
                return ResourceManager.GetString("ClassStructure_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Структура&quot;.
        /// </summary>
        internal static string ClassStructure_Name_Cat {
            get {
                return ResourceManager.GetString("ClassStructure_Name_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Возвращает или устанавливает название состава&quot;.
        /// </summary>
        internal static string ClassStructure_Name_Des {
            get {
                return ResourceManager.GetString("ClassStructure_Name_Des", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Количество позиций состава.&quot;.
        /// </summary>
        internal static string ClassStructure_Qty {
            get {
                return ResourceManager.GetString("ClassStructure_Qty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Структура&quot;.
        /// </summary>
        internal static string ClassStructure_Qty_Cat {
            get {
                return ResourceManager.GetString("ClassStructure_Qty_Cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Возвращает кол. позиций состава&quot;.
        /// </summary>
        internal static string ClassStructure_Qty_Des {
            get {
                return ResourceManager.GetString("ClassStructure_Qty_Des", resourceCulture);
            }
        }
    }
}
