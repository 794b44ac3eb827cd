/// <summary>Кодовая таблица ESC/POS (ESC t n)</summary>
internal enum EscPosCodeTable : byte
{
    /// <summary>PC437</summary>
    vnebhq = 0,
    /// <summary>PC866, кириллица</summary>
    vnebhx = 17
}

/// <summary>Кодировки кодовых таблиц ESC/POS</summary>
internal static class EscPosCodeTableEncoding
{
    /// <summary>Кодировка таблицы</summary>
    public static System.Text.Encoding popwqr(EscPosCodeTable table)
    {
        return System.Text.Encoding.GetEncoding(table == EscPosCodeTable.vnebhx ? 866 : 437);
    }

    /// <summary>Кодировка таблицы (для записи текста в другой таблице)</summary>
    public static System.Text.Encoding app(EscPosCodeTable table)
    {
        return popwqr(table);
    }
}

/// <summary>Кодировки по номеру кодовой страницы</summary>
internal class CodePageEncodingLookup
{
    public static readonly CodePageEncodingLookup SharedInstance = new CodePageEncodingLookup();

    public System.Text.Encoding GetEncodingByCodePage(int codePage)
    {
        return System.Text.Encoding.GetEncoding(codePage);
    }
}

/// <summary>Выход денежного ящика (ESC p m)</summary>
internal enum CashDrawerPin : byte
{
    pin2 = 0,
    pin5 = 1
}

/// <summary>Отрезка (GS V m)</summary>
internal enum EscPosCutMode : byte
{
    full = 0,
    partial = 1,
    feedFull = 65,
    feedPartial = 66
}

/// <summary>Выравнивание (ESC a n)</summary>
internal enum EscPosAlignment : byte
{
    cltbgb = 0,
    cltbgc = 1,
    cltbgd = 2
}

/// <summary>Ширина символа (GS ! старшая тетрада)</summary>
internal enum EscPosCharacterWidth : byte
{
    normal = 0x00,
    x2 = 0x10
}

/// <summary>Высота символа (GS ! младшая тетрада)</summary>
internal enum EscPosCharacterHeight : byte
{
    normal = 0x00,
    x2 = 0x01
}

/// <summary>Параметр US ENQ</summary>
internal enum EscPosUsEnqParameter : byte
{
}

/// <summary>Режим растра (ESC * m)</summary>
internal enum EscPosBitImageMode : byte
{
    single8 = 0,
    double8 = 1,
    single24 = 32,
    double24 = 33
}

/// <summary>Запрос состояния в реальном времени (DLE EOT n)</summary>
internal enum EscPosRealTimeStatusRequest : byte
{
    /// <summary>Состояние принтера</summary>
    pdkihu = 1,
    /// <summary>Причина перехода в офлайн</summary>
    pdkihv = 2,
    /// <summary>Ошибки</summary>
    pdkihw = 3,
    /// <summary>Датчики рулона</summary>
    pdkihx = 4
}

/// <summary>Периферия (ESC u 0): ящик открыт, бит 1</summary>
internal class EscPosPeripheralStatus { public bool wdkngj; public bool wdkngk; }

/// <summary>Датчики бумаги (ESC v)</summary>
internal class EscPosPaperSensorStatus { public bool ujmbyd; public bool ujmbye; public bool ujmbyf; public bool ujmbyg; public bool ujmbyh; public bool ujmbyi; }

/// <summary>Ошибки (DLE EOT 3): отрезчик, неустранимая, самоустранимая</summary>
internal class EscPosErrorStatus { public bool hqgkvs; public bool hqgkvt; public bool hqgkvu; }

/// <summary>Рулон (DLE EOT 4): близок к концу, кончился</summary>
internal class EscPosRollPaperStatus { public bool arynbr; public bool arynbs; }

/// <summary>Принтер (DLE EOT 1): ящик, офлайн</summary>
internal class EscPosPrinterStatus { public bool cfvobm; public bool cfvobn; }

/// <summary>Офлайн (DLE EOT 2): крышка, подача кнопкой, конец бумаги, ошибка</summary>
internal class EscPosOfflineStatus { public bool mwbngg; public bool mwbngh; public bool mwbngi; public bool mwbngj; }

/// <summary>Ошибка принтера ESC/POS с кодом ответа</summary>
internal class EscPosPrinterException : System.Exception
{
    public EscPosPrinterException(string message) : base(message) { }

    public EscPosPrinterException(byte code, string message) : base(message) { PrinterErrorCode = code; }

    public byte PrinterErrorCode { get; private set; }
}

/// <summary>Данные штрихкода EAN-13 для GS k</summary>
internal static class BarcodeDigitEncoder
{
    /// <summary>Цифры штрихкода символами ASCII</summary>
    public static byte[] amc(byte[] data)
    {
        return System.Text.Encoding.ASCII.GetBytes(string.Concat(System.Linq.Enumerable.Select(data, b => b < 10 ? (char)('0' + b) : (char)b)));
    }
}
