using DradaRex.PrintModule.Devices.Drivers.Printers;

/// <summary>Порт принтера, с которым работают команды принтера ESC/POS</summary>
internal class EscPosPortCommands
{
    public EscPosPortCommands(PrinterPortBase port)
    {
        EscPosPort = port;
    }

    /// <summary>Порт принтера</summary>
    public PrinterPortBase EscPosPort { get; private set; }
}

/// <summary>Команды принтера ESC/POS над его последовательным портом (SerialPrinterPort)</summary>
internal class SerialPortEscPosCommands : EscPosPortCommands
{
    public SerialPortEscPosCommands(SerialPrinterPort port)
        : base(port)
    {
    }
}

/// <summary>Принтер ESC/POS: инициализация при создании и печать строки командами EscPosCommandSet</summary>
internal class EscPosLinePrinter
{
    public EscPosLinePrinter(EscPosPortCommands commands)
    {
        EscPosPrinterCommands = new EscPosCommandSet(commands.EscPosPort);
        xnpusr();
    }

    /// <summary>Команды ESC/POS</summary>
    protected EscPosCommandSet EscPosPrinterCommands { get; private set; }

    /// <summary>Инициализация принтера (ESC @)</summary>
    protected virtual void xnpusr()
    {
        EscPosPrinterCommands.Initialize();
    }

    /// <summary>Строка текста</summary>
    public virtual void xnpusd(PrinterFont font, string text)
    {
        EscPosPrinterCommands.Write(text);
        EscPosPrinterCommands.LineFeed();
    }
}

/// <summary>Принтер с прошивкой «Jul 24 2008 V 3.62.2»</summary>
internal class EscPosPrinterV362 : EscPosLinePrinter
{
    public EscPosPrinterV362(EscPosPortCommands commands)
        : base(commands)
    {
    }
}

/// <summary>Принтер с прошивкой «Oct  3 2014 V 4.12.0»</summary>
internal class EscPosPrinterV412 : EscPosLinePrinter
{
    public EscPosPrinterV412(EscPosPortCommands commands)
        : base(commands)
    {
    }
}
