/// <summary>Коды ответа ФР, которыми отвечает расчёт чека (dyfmnb, dyfmnn)</summary>
internal partial class vufrzp
{
    /// <summary>Смена превысила 24 часа</summary>
    public static readonly vufrzp wqgivh = new vufrzp(0x4E);

    /// <summary>Некорректная операция: сторно позиции, которой нет в чеке</summary>
    public static readonly vufrzp wqgivb = new vufrzp(0x5E);

    /// <summary>Безналичные оплаты больше суммы чека</summary>
    public static readonly vufrzp SubstitutedPaymentsSumExceeded = new vufrzp(0x4D);

    /// <summary>Чек не прошёл проверку: неверные параметры</summary>
    public static readonly vufrzp ValidationStage = new vufrzp(0x33);

    /// <summary>Текст кода</summary>
    public string Description
    {
        get { return yyfrqu; }
    }
}
