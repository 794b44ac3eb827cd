/// <summary>Сообщения журнала обмена с принтером ESC/POS</summary>
internal static class StringsResources
{
    /// <summary>Запись в порт: {0} — байты</summary>
    public static string HcSerialWrite() { return "COM → {0}"; }

    /// <summary>Разделитель байтов в журнале</summary>
    public static string Conjuction() { return " "; }

    /// <summary>Контрольная сумма: принята {0}, ожидалась {1}</summary>
    public static string HcChechsumBoth() { return "Контрольная сумма {0:X2}, ожидалась {1:X2}"; }

    /// <summary>Версия прошивки принтера: {0}</summary>
    public static string FhHwVersion() { return "Прошивка принтера: {0}"; }

    /// <summary>Версия прошивки не прочитана</summary>
    public static string FaFwVersionUnexpected() { return "не прочитана"; }

    /// <summary>Версия прошивки из ответа: дата {0} и номер {1}</summary>
    public static string UcdOpMarkingInformation_UnexpectedFormat() { return "{0} {1}"; }

    /// <summary>Принтер не ответил</summary>
    public static string HcteTimeout() { return "Принтер не ответил"; }

    /// <summary>Ответ принтера — ошибка {0}</summary>
    public static string HcteDataCorrupted() { return "Ошибка принтера {0:X2}"; }
}
