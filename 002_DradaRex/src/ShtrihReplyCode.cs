/// <summary>Коды ответа ФР, которыми отвечает расчёт чека (CloudCheckOperation, CheckCalculatorBase)</summary>
internal partial class ShtrihReplyCode
{
    /// <summary>Смена превысила 24 часа</summary>
    public static readonly ShtrihReplyCode wqgivh = new ShtrihReplyCode(0x4E);

    /// <summary>Некорректная операция: сторно позиции, которой нет в чеке</summary>
    public static readonly ShtrihReplyCode IncorrectOperation = new ShtrihReplyCode(0x5E);

    /// <summary>Безналичные оплаты больше суммы чека</summary>
    public static readonly ShtrihReplyCode SubstitutedPaymentsSumExceeded = new ShtrihReplyCode(0x4D);

    /// <summary>Чек не прошёл проверку: неверные параметры</summary>
    public static readonly ShtrihReplyCode ValidationStage = new ShtrihReplyCode(0x33);

    /// <summary>Текст кода</summary>
    public string Description
    {
        get { return CodeText; }
    }
}
