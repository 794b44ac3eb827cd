namespace DradaRex.Resources {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    public partial class CommonResource {
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кр. название.
        /// </summary>
        public static string PersonShortName {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PersonShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ПИ (без ОФД).
        /// </summary>
        public static string PilotWithoutOFD {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PilotWithoutOFD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смена PIN-кода.
        /// </summary>
        public static string PinChange {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PinChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод PIN-кода.
        /// </summary>
        public static string PinInput {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PinInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверка ПИН-кодов.
        /// </summary>
        public static string PinInspector {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PinInspector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Позиция.
        /// </summary>
        public static string Position {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество возвращённых ранее.
        /// </summary>
        public static string PositionReturnedEarlier {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PositionReturnedEarlier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Позиции.
        /// </summary>
        public static string Positions {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Positions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История платежей за ПОС-терминалом (сводный).
        /// </summary>
        public static string PosPaymentHistoryConsolidated {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PosPaymentHistoryConsolidated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История платежей за ПОС-терминалом (операции).
        /// </summary>
        public static string PosPaymentHistoryOperations {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PosPaymentHistoryOperations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принтер (COM-порт).
        /// </summary>
        public static string POSPrinterCOM {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("POSPrinterCOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принтер (USB).
        /// </summary>
        public static string POSPrinterUSB {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("POSPrinterUSB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цена.
        /// </summary>
        public static string Price {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Price", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данная позиция для документов данного типа запрещена, т.к. у кассы установлена некоторая скидка или надбавка.
        /// </summary>
        public static string PriceFieldDoubleFractionalAllowedMessage {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PriceFieldDoubleFractionalAllowedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на System.Byte[].
        /// </summary>
        public static byte[] PriceList_Template {
            get {
                object obj = global::DradaRex.Resources.CommonResource.ResourceManager.GetObject("PriceList_Template", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на System.Byte[].
        /// </summary>
        public static byte[] PriceList_Template_eng {
            get {
                object obj = global::DradaRex.Resources.CommonResource.ResourceManager.GetObject("PriceList_Template_eng", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на System.Byte[].
        /// </summary>
        public static byte[] PriceList_Tobacco {
            get {
                object obj = global::DradaRex.Resources.CommonResource.ResourceManager.GetObject("PriceList_Tobacco", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прайс-листы.
        /// </summary>
        public static string PriceListManage {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PriceListManage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цена за еденицу с НДС.
        /// </summary>
        public static string PricePerOneWithNds {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PricePerOneWithNds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Распечатать.
        /// </summary>
        public static string Print {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки печати чеков.
        /// </summary>
        public static string PrinterSettings {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PrinterSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка печати.
        /// </summary>
        public static string PrintingError {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PrintingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Служба печати чеков.
        /// </summary>
        public static string PrintingService {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PrintingService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать в файл.
        /// </summary>
        public static string PrintingToFile {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PrintingToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Модуль печати чеков.
        /// </summary>
        public static string PrintModule {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PrintModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Модуль печати чеков.
        /// </summary>
        public static string PrintModuleDescription {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PrintModuleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обновление модуля печати.
        /// </summary>
        public static string PrintModuleUpdate {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PrintModuleUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пробная печать.
        /// </summary>
        public static string PrintTestCheck {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PrintTestCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изделие с таким названием уже зарегистрировано.
        /// </summary>
        public static string ProductAlreadyExistsError {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProductAlreadyExistsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Св. о рег. венд. (код).
        /// </summary>
        public static string ProductCode {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProductCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Код товара.
        /// </summary>
        public static string ProductCode1 {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProductCode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изделие с таким кодом производителя уже зарегистрировано.
        /// </summary>
        public static string ProductCodeAlreadyExistsError {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProductCodeAlreadyExistsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указано название товара.
        /// </summary>
        public static string ProductEmptyNameError {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProductEmptyNameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Продукция.
        /// </summary>
        public static string ProductGroup {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProductGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кр. описание предмета расчёта.
        /// </summary>
        public static string ProductName {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Продукция.
        /// </summary>
        public static string Products {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Products", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кр. описание.
        /// </summary>
        public static string ProductShortName {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProductShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Профиль пользователя.
        /// </summary>
        public static string Profile {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактирование учётной записи.
        /// </summary>
        public static string ProfileEdit {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProfileEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Профили.
        /// </summary>
        public static string Profiles {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Profiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Программирование.
        /// </summary>
        public static string Programming {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Programming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Программирование возможно только для закрытой кассы.
        /// </summary>
        public static string ProgrammingCashboxPossibleOnlyInClosedShift {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProgrammingCashboxPossibleOnlyInClosedShift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Программирование чека.
        /// </summary>
        public static string ProgrammingCheck {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProgrammingCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для завершения процесса программирования необходимо закрыть форму программирования или перейти в другой подраздел в течении ближайшей минуты. Оставаясь в этом подразделе, обновлять страницу браузера не нужно..
        /// </summary>
        public static string ProgrammingOrReportsInstruction {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProgrammingOrReportsInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Программирование пин-кодов.
        /// </summary>
        public static string ProgrammingPin {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProgrammingPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Программирование ПИН-кодов.
        /// </summary>
        public static string ProgrammingPINManage {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProgrammingPINManage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Программирование отчётов без гашения.
        /// </summary>
        public static string ProgrammingXZReport {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ProgrammingXZReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Акция! Открой кассу по законодательству сейчас и получи приятный бонус на Яндекс.Кассу!.
        /// </summary>
        public static string Promo500kOFD {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Promo500kOFD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документы покупки.
        /// </summary>
        public static string PurchasesPlural {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PurchasesPlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внесение наличных.
        /// </summary>
        public static string PutCash {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("PutCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на QR-код размер 10.
        /// </summary>
        public static string QRLarge {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("QRLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на QR-код размер 8.
        /// </summary>
        public static string QRMedium {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("QRMedium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на QR-код размер 6.
        /// </summary>
        public static string QRSmall {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("QRSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на QR-код Торгового билета.
        /// </summary>
        public static string QRTradeTicket {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("QRTradeTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на QR-код размер 12.
        /// </summary>
        public static string QRXLarge {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("QRXLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на QR-код размер 15.
        /// </summary>
        public static string QRXXLarge {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("QRXXLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прочитано.
        /// </summary>
        public static string Readed {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Readed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отметить как прочитанное.
        /// </summary>
        public static string ReadStatusMarkedAsRead {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReadStatusMarkedAsRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отметить как непрочитанное.
        /// </summary>
        public static string ReadStatusMarkedUnread {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReadStatusMarkedUnread", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать только прочитанное.
        /// </summary>
        public static string ReadStatusRead {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReadStatusRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать только непрочитанное.
        /// </summary>
        public static string ReadStatusUnread {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReadStatusUnread", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Восстановление.
        /// </summary>
        public static string Recovering {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Recovering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Восстановление пароля.
        /// </summary>
        public static string Recovery {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Recovery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обновить.
        /// </summary>
        public static string Refresh {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регион или название населенного пункта.
        /// </summary>
        public static string RegionName {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RegionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация новой организации.
        /// </summary>
        public static string RegisterNewOrganization {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RegisterNewOrganization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация аккаунта.
        /// </summary>
        public static string RegisterService {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RegisterService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация учётной записи.
        /// </summary>
        public static string Registration {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Registration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Освобождение устройства.
        /// </summary>
        public static string ReleaseDevice {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReleaseDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не выходить из аккаунта.
        /// </summary>
        public static string Remember {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Remember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запомнить устройство.
        /// </summary>
        public static string RememberBrowser {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RememberBrowser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Напомнить пин-коды.
        /// </summary>
        public static string RemindPinCodes {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RemindPinCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить.
        /// </summary>
        public static string Remove {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить скидку.
        /// </summary>
        public static string RemoveDiscount {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RemoveDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить надбавку.
        /// </summary>
        public static string RemoveMarkup {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RemoveMarkup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаление.
        /// </summary>
        public static string Removing {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Removing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «500 Продажи».
        /// </summary>
        public static string Report500Sale {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Report500Sale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действующие кассы.
        /// </summary>
        public static string ReportActiveCashboxes {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportActiveCashboxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Остаток по операциям».
        /// </summary>
        public static string ReportBalanceOperations {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportBalanceOperations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «По операциям».
        /// </summary>
        public static string ReportByOperations {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportByOperations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Отмены платежей».
        /// </summary>
        public static string ReportCancellation {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportCancellation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реквизиты регистрации.
        /// </summary>
        public static string ReportCashboxRegistrations {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportCashboxRegistrations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Кассиры».
        /// </summary>
        public static string ReportCashiers {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportCashiers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Кассовая лента».
        /// </summary>
        public static string ReportCheckoutTape {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportCheckoutTape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печатать отчёт от видимой в браузере точки отсчета (время по часам Вашего компьютера)?.
        /// </summary>
        public static string ReportFooter {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportFooter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт сформирован в офлайн-режиме.
        /// </summary>
        public static string ReportGeneratedOffline {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportGeneratedOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Интегрированные с ПОС-терминалом».
        /// </summary>
        public static string ReportIntegratedPOS {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportIntegratedPOS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Неотменённые платежи».
        /// </summary>
        public static string ReportNonCancellation {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportNonCancellation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действующие учётные записи организаций.
        /// </summary>
        public static string ReportOrganizationRegistrations {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportOrganizationRegistrations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Приобретённая лицензия».
        /// </summary>
        public static string ReportPurchasedLicense {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportPurchasedLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Приобретённые лицензии по типам.
        /// </summary>
        public static string ReportPurchasedLicenseByTypes {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportPurchasedLicenseByTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёты.
        /// </summary>
        public static string Reports {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Только контрольная лента без гашения».
        /// </summary>
        public static string ReportSections {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Смены».
        /// </summary>
        public static string ReportShifts {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportShifts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Налоги (НДС)». 
        /// </summary>
        public static string ReportTaxes {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportTaxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просмотреть.
        /// </summary>
        public static string ReportView {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «X».
        /// </summary>
        public static string ReportX {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчёт «Z».
        /// </summary>
        public static string ReportZ {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("ReportZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос.
        /// </summary>
        public static string Request {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Request", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запроошенный код подтверждения.
        /// </summary>
        public static string RequestConfirmCode {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RequestConfirmCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос на чек от.
        /// </summary>
        public static string RequestForCheckFrom {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RequestForCheckFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрашиваемые параметры.
        /// </summary>
        public static string Requesting {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("Requesting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос не найден.
        /// </summary>
        public static string RequestNotFound {
            get {
                return global::DradaRex.Resources.CommonResource.ResourceManager.GetString("RequestNotFound", resourceCulture);
            }
        }
    }
}
