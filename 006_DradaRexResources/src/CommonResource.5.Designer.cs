#pragma warning disable 1591

namespace DradaRex.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class CommonResource
    {
        public static string LoginSlogan2 => ResourceManager.GetString("LoginSlogan2", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход.
        /// </summary>
        public static string Logon => ResourceManager.GetString("Logon", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Управлять кабинетами.
        /// </summary>
        public static string ManagerCabint => ResourceManager.GetString("ManagerCabint", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Кабинеты организаций.
        /// </summary>
        public static string ManageServiceCenter => ResourceManager.GetString("ManageServiceCenter", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Руководство пользователя.
        /// </summary>
        public static string Manual => ResourceManager.GetString("Manual", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Март.
        /// </summary>
        public static string March => ResourceManager.GetString("March", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Продажи от организации.
        /// </summary>
        public static string Marketing => ResourceManager.GetString("Marketing", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Наценка.
        /// </summary>
        public static string Markup => ResourceManager.GetString("Markup", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Наценки.
        /// </summary>
        public static string Markups => ResourceManager.GetString("Markups", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Наценка.
        /// </summary>
        public static string MarkupText => ResourceManager.GetString("MarkupText", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Май.
        /// </summary>
        public static string May => ResourceManager.GetString("May", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Сообщение.
        /// </summary>
        public static string Message => ResourceManager.GetString("Message", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на минута.
        /// </summary>
        public static string Minute => ResourceManager.GetString("Minute", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Смешанная.
        /// </summary>
        public static string Mixed => ResourceManager.GetString("Mixed", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Восстановление кассы невозможно, т.к. на кассе функционирует мобильный пакет.
        /// </summary>
        public static string MobilePacketOperationRestriction => ResourceManager.GetString("MobilePacketOperationRestriction", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Состояние модулей.
        /// </summary>
        public static string ModuleStatus => ResourceManager.GetString("ModuleStatus", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на месяц.
        /// </summary>
        public static string Month => ResourceManager.GetString("Month", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Подробнее....
        /// </summary>
        public static string MoreInfo => ResourceManager.GetString("MoreInfo", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Мой профиль.
        /// </summary>
        public static string MyProfile => ResourceManager.GetString("MyProfile", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Наименование.
        /// </summary>
        public static string Name => ResourceManager.GetString("Name", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Слишком длинное наименование(более 255 символов).
        /// </summary>
        public static string NameMoreThan255CharactersError => ResourceManager.GetString("NameMoreThan255CharactersError", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на В строке {0} цена не может быть отрицательной.
        /// </summary>
        public static string NegarivePriceError => ResourceManager.GetString("NegarivePriceError", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Новые клиенты.
        /// </summary>
        public static string NewClients => ResourceManager.GetString("NewClients", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на В соответствие с требованиями к безопасности сложность пароля зависит от его длины. Вам необходимо изменить ваш пароль с учетом этих требований. Новый пароль должен отличаться от ранее использованных.
        /// </summary>
        public static string NewPasswordOldPassword => ResourceManager.GetString("NewPasswordOldPassword", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запущена выгрузка цен и остатков.
        /// </summary>
        public static string NewPriceListUploading => ResourceManager.GetString("NewPriceListUploading", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        public static string No => ResourceManager.GetString("No", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет доступа.
        /// </summary>
        public static string NoAccess => ResourceManager.GetString("NoAccess", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные отсутствуют.
        /// </summary>
        public static string NoDataAvailable => ResourceManager.GetString("NoDataAvailable", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствует информация о применении номенклатуры.
        /// </summary>
        public static string NoInformation => ResourceManager.GetString("NoInformation", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден тип интерцептора и параметры по умолчанию.
        /// </summary>
        public static string NoInterceptorType => ResourceManager.GetString("NoInterceptorType", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Номенклатура.
        /// </summary>
        public static string Nomenclature => ResourceManager.GetString("Nomenclature", resourceCulture);

        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Nomenclature_Template => ((byte[])(ResourceManager.GetObject("Nomenclature_Template", resourceCulture)));

        /// <summary>
        ///   Ищет локализованную строку, похожую на Номенклатура с кодами {0} встречается в списке несколько раз.
        /// </summary>
        public static string NomenclatureCodeDublicates => ResourceManager.GetString("NomenclatureCodeDublicates", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Управление номенклатурой.
        /// </summary>
        public static string NomenclatureManage => ResourceManager.GetString("NomenclatureManage", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Секция {0} не активна.
        /// </summary>
        public static string NomenclatureSectionNotActual => ResourceManager.GetString("NomenclatureSectionNotActual", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найдена секция {0}.
        /// </summary>
        public static string NomenclatureSectionNotFound => ResourceManager.GetString("NomenclatureSectionNotFound", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Непредвиденная ошибка при загрузке номенклатуры. Не найдена единица измерения {0}.
        /// </summary>
        public static string NomenclatureUnitNotFound => ResourceManager.GetString("NomenclatureUnitNotFound", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Номенклатура с кодом {0} уже существует.
        /// </summary>
        public static string NomenclatureWithCodeAlreadyExists => ResourceManager.GetString("NomenclatureWithCodeAlreadyExists", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Нефискальный чек.
        /// </summary>
        public static string NonFiscalCheck => ResourceManager.GetString("NonFiscalCheck", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не обнулены все суммы на начало смены.
        /// </summary>
        public static string NonZeroedSumsAtBeginningShift => ResourceManager.GetString("NonZeroedSumsAtBeginningShift", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не сформирован Z-отчет по окончанию смены.
        /// </summary>
        public static string NonZeroedSumsAtEndingShift => ResourceManager.GetString("NonZeroedSumsAtEndingShift", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на нет данных.
        /// </summary>
        public static string NoOfdPayment => ResourceManager.GetString("NoOfdPayment", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция не доступна в демо версии.
        /// </summary>
        public static string NotAvailableInDemo => ResourceManager.GetString("NotAvailableInDemo", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось очистить прайс.
        /// </summary>
        public static string NotClearPriceList => ResourceManager.GetString("NotClearPriceList", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на {Не найдена касса по идентификатору {CashboxId} организации с идентификатором {OrganizationId}.
        /// </summary>
        public static string NotFoundCashbox => ResourceManager.GetString("NotFoundCashbox", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найдена касса по идентификатору {CashboxId} организации с идентификатором {OrganizationId}.
        /// </summary>
        public static string NotFoundCashboxDetail => ResourceManager.GetString("NotFoundCashboxDetail", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найдена открытая смена по идентификатору {CashboxId} кассы с идентификатором {OrganizationId}.
        /// </summary>
        public static string NotFoundOpenShift => ResourceManager.GetString("NotFoundOpenShift", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найдено настроек для подключения к серверу.
        /// </summary>
        public static string NotFoundSettingsToAccessTheServer => ResourceManager.GetString("NotFoundSettingsToAccessTheServer", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найдена смена по идентификатору {CashboxId}.
        /// </summary>
        public static string NotFoundShift => ResourceManager.GetString("NotFoundShift", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден пользователь с имеем {Login}.
        /// </summary>
        public static string NotFountUser => ResourceManager.GetString("NotFountUser", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Желаем развитого поиска, который поможет получить информацию с уточнением фильтров.
        /// </summary>
        public static string Notificate => ResourceManager.GetString("Notificate", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на В настройках пользователя не заданы следующие уведомления: «Ключи активированы», «Файлы отчетности сформированы».
        /// </summary>
        public static string NotificateMissing => ResourceManager.GetString("NotificateMissing", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не правильное значение Guid.
        /// </summary>
        public static string NotValidGuidValue => ResourceManager.GetString("NotValidGuidValue", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ноябрь.
        /// </summary>
        public static string November => ResourceManager.GetString("November", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Октябрь.
        /// </summary>
        public static string October => ResourceManager.GetString("October", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверить работу кассы и доставку чеков в ОФД.
        /// </summary>
        public static string OfdCheckConnect => ResourceManager.GetString("OfdCheckConnect", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствует связь с ОФД. Последние данные актуальны на {0}.
        /// </summary>
        public static string OfdNotAvailable => ResourceManager.GetString("OfdNotAvailable", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствует связь со службами , где размещены компоненты онлайн касс.
        /// </summary>
        public static string OfdServicesNotAvailable => ResourceManager.GetString("OfdServicesNotAvailable", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствует связь со службами,  {cashboxCount, plural, =1{#Отсутствует связь с ОФД для 1 касса.}=0{#Отсутствует связь с ОФД для всех касс.} other{#Отсутствует связь с ОФД для # касс.}}.
        /// </summary>
        public static string OfdServicesNotAvailableForCashbox => ResourceManager.GetString("OfdServicesNotAvailableForCashbox", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Кассовые аппараты в режиме офлайн более 72 часов.
        /// </summary>
        public static string OfflineModeDurationMore72Hours => ResourceManager.GetString("OfflineModeDurationMore72Hours", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Время входа в автономный режим.
        /// </summary>
        public static string OfflineTime => ResourceManager.GetString("OfflineTime", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Из них 1С.
        /// </summary>
        public static string OfWhich1CCashboxes => ResourceManager.GetString("OfWhich1CCashboxes", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на OK.
        /// </summary>
        public static string OK => ResourceManager.GetString("OK", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Кабинеты 1С.
        /// </summary>
        public static string OneSCabinet => ResourceManager.GetString("OneSCabinet", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Чек {0} от {1}.
        /// </summary>
        public static string OnlineCheckBodyFormat => ResourceManager.GetString("OnlineCheckBodyFormat", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать.
        /// </summary>
        public static string OnlineCheckLink => ResourceManager.GetString("OnlineCheckLink", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Копия чека.
        /// </summary>
        public static string OnlineCheckSubject => ResourceManager.GetString("OnlineCheckSubject", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытые смены.
        /// </summary>
        public static string OpenShift => ResourceManager.GetString("OpenShift", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата начала.
        /// </summary>
        public static string OpenShiftDate => ResourceManager.GetString("OpenShiftDate", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция.
        /// </summary>
        public static string Operation => ResourceManager.GetString("Operation", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция не завершена, попробуйте еще раз.
        /// </summary>
        public static string OperationFailedTryAgain => ResourceManager.GetString("OperationFailedTryAgain", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Выражение выполняет функцию определения статуса чека.
        /// </summary>
        public static string OperationGoods => ResourceManager.GetString("OperationGoods", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на История операций.
        /// </summary>
        public static string OperationsHistory => ResourceManager.GetString("OperationsHistory", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на PIN-код операций.
        /// </summary>
        public static string OperationsPin => ResourceManager.GetString("OperationsPin", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение налогов в операции не равно сумме налогов по товарам.
        /// </summary>
        public static string OperationTaxes => ResourceManager.GetString("OperationTaxes", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип операции.
        /// </summary>
        public static string OperationType => ResourceManager.GetString("OperationType", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Курьер услуги.
        /// </summary>
        public static string OrdersCourier => ResourceManager.GetString("OrdersCourier", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Управление заказами.
        /// </summary>
        public static string OrdersManagement => ResourceManager.GetString("OrdersManagement", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Номера заказов.
        /// </summary>
        public static string OrderTickets => ResourceManager.GetString("OrderTickets", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Организация.
        /// </summary>
        public static string Organization => ResourceManager.GetString("Organization", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Контактное лицо в организации может быть только одно.
        /// </summary>
        public static string OrganizationCanHaveOnlyOneContact => ResourceManager.GetString("OrganizationCanHaveOnlyOneContact", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль подключения организаций.
        /// </summary>
        public static string OrganizationControl => ResourceManager.GetString("OrganizationControl", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные по организации.
        /// </summary>
        public static string OrganizationData => ResourceManager.GetString("OrganizationData", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Операции зарегистрированы в режиме мобильного пакета. Восстановление кассы невозможно. Вам необходимо направить все мобильные операции в ФНС через свое 1С-приложение.
        /// </summary>
        public static string OrganizationHasMobilePacket => ResourceManager.GetString("OrganizationHasMobilePacket", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Фактический адрес совпадает с юридическим.
        /// </summary>
        public static string OrganizationIsSameAddress => ResourceManager.GetString("OrganizationIsSameAddress", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Организации.
        /// </summary>
        public static string OrganizationList => ResourceManager.GetString("OrganizationList", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Профиль организации.
        /// </summary>
        public static string OrganizationProfile => ResourceManager.GetString("OrganizationProfile", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение данных организации.
        /// </summary>
        public static string OrganizationProfileEdit => ResourceManager.GetString("OrganizationProfileEdit", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Новая организация.
        /// </summary>
        public static string OrganizationRegistration => ResourceManager.GetString("OrganizationRegistration", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Выручка от организации .
        /// </summary>
        public static string OrganizationRevenue => ResourceManager.GetString("OrganizationRevenue", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Предприятия.
        /// </summary>
        public static string Organizations => ResourceManager.GetString("Organizations", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Прочее.
        /// </summary>
        public static string Other => ResourceManager.GetString("Other", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Прочие организации.
        /// </summary>
        public static string OtherOrganizations => ResourceManager.GetString("OtherOrganizations", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Доступно столько пакетов для нового кассового аппарата (недостаточно по лицензии). Нужно сформировать и отправить в ФНС отчет о закрытии фискального накопителя.
        /// </summary>
        public static string PacketsLeftToNewCto => ResourceManager.GetString("PacketsLeftToNewCto", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Страница.
        /// </summary>
        public static string Page => ResourceManager.GetString("Page", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Партнеры.
        /// </summary>
        public static string Partners => ResourceManager.GetString("Partners", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно изменить пароль. Попробуйте ещё раз.
        /// </summary>
        public static string PasswordChangeError => ResourceManager.GetString("PasswordChangeError", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на срок действия пароля истек.
        /// </summary>
        public static string PasswordExpired => ResourceManager.GetString("PasswordExpired", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль должен соответствовать следующим требованиям:{}Заданный Вами пароль может быть изменен не ранее чем через 5 дней после установки.{}Длина пароля не менее семи символов.{}Пароль должен содержать по меньшей мере один символ верхнего регистра (A-Z).{}Пароль должен содержать по меньшей мере один символ нижнего регистра (a-z).{}Пароль должен содержать по меньшей мере одну цифру (0-9).{}В истории пароля хранятся Ваши семь паролей.{}Пароль должен содержать не менее двух пользовательских символов.{}Пароль обязательно должен содержать два из следующих четырех: символ верхнего регис [остальной текст усечен].
        /// </summary>
        public static string PasswordMustContain => ResourceManager.GetString("PasswordMustContain", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Счет на оплату.
        /// </summary>
        public static string PaymentBill => ResourceManager.GetString("PaymentBill", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на ФИО.
        /// </summary>
        public static string PersonFullName => ResourceManager.GetString("PersonFullName", resourceCulture);
    }
}

#pragma warning restore 1591
