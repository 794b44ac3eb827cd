using System;

/// <summary>Ошибка расчёта чека: код ответа ФР и текст</summary>
internal class dyfmnv : Exception
{
    public dyfmnv(vufrzp code) : this(code.Description, code)
    {
    }

    public dyfmnv(string message, vufrzp code) : base(message)
    {
        Code = code;
    }

    public vufrzp Code { get; private set; }
}
