/// <summary>Сообщения журнала обмена с принтером ESC/POS</summary>
internal static class StringsResources
{
    /// <summary>Запись в порт: {0} — байты</summary>
    public static string HcSerialWrite() { return "COM → {0}"; }

    /// <summary>Разделитель байтов в журнале</summary>
    public static string Conjuction() { return " "; }

    /// <summary>Контрольная сумма: принята {0}, ожидалась {1}</summary>
    public static string HcChechsumBoth() { return "Контрольная сумма {0:X2}, ожидалась {1:X2}"; }
}
