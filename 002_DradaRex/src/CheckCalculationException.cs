using System;

/// <summary>Ошибка расчёта чека: код ответа ФР и текст</summary>
internal class CheckCalculationException : Exception
{
    public CheckCalculationException(ShtrihReplyCode code) : this(code.Description, code)
    {
    }

    public CheckCalculationException(string message, ShtrihReplyCode code) : base(message)
    {
        Code = code;
    }

    public ShtrihReplyCode Code { get; private set; }
}
